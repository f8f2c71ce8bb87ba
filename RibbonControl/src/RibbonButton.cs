using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// A large button: its image above its text, as tall as the group.
    /// </summary>
    public class RibbonButton : RibbonControlBase
    {
        public RibbonButton()
        {
            buildFace(Orientation.Vertical, 32, RowHeight);
        }
    }
}
