using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Half of a group's height: a small image, and its text where one is set.
    /// </summary>
    public class RibbonHalfButton : RibbonControlBase, IRibbonHalfControl
    {
        public RibbonHalfButton()
        {
            buildFace(Orientation.Horizontal, 16, RowHeight / 2 - 4);
        }
    }
}
