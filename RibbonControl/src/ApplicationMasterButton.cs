using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// A button along the bottom of the application menu, such as "Exit Application": a small
    /// image beside its text, raising Clicked when clicked.
    /// </summary>
    public class ApplicationMasterButton : RibbonControlBase
    {
        public ApplicationMasterButton()
        {
            buildFace(Orientation.Horizontal, 16, 26);
        }
    }
}
