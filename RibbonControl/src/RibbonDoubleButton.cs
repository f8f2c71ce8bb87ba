using System.Windows;
using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// A large button whose text may take two lines, with the sub-menu arrow on a line of its own
    /// below them.
    /// </summary>
    public class RibbonDoubleButton : RibbonControlBase
    {
        public RibbonDoubleButton()
        {
            TextBlock label = buildFace(Orientation.Vertical, 32, RowHeight);
            label.TextWrapping = TextWrapping.Wrap;
            label.MaxWidth = 60;
        }
    }
}
