using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// One third of a group's height: a small image beside its text.
    /// </summary>
    public class RibbonThirdLabel : RibbonControlBase
    {
        public RibbonThirdLabel()
        {
            buildFace(Orientation.Horizontal, 16, RowHeight / 3);
        }
    }
}
