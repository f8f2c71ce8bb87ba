using System.Windows;
using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Hosts a combo box at half of a group's height.
    /// </summary>
    public class RibbonHalfComboBox : RibbonControlBase, IRibbonHalfControl
    {
        public void setComboBox(ComboBox comboBox)
        {
            comboBox.Height = RowHeight / 2 - 8;
            comboBox.Margin = new Thickness(2);
            comboBox.VerticalAlignment = VerticalAlignment.Center;
            Content = comboBox;
        }
    }
}
