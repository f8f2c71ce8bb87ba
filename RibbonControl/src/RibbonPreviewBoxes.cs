/*
 * Lays out preview tiles in a row. Children is handed, with the panel, to the base class's mirror,
 * and the panel becomes the control's content.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Preview tiles in a row.
    /// </summary>
    public class RibbonPreviewBoxes : RibbonControlBase
    {
        public ObservableCollection<RibbonPreviewBox> Children { get; private set; }

        public RibbonPreviewBoxes()
        {
            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;
            Children = new ObservableCollection<RibbonPreviewBox>();
            mirror(Children, panel);
            Content = panel;
        }

        public void addRibbonPreviewBox(RibbonPreviewBox box)
        {
            // Only RibbonPreviewBox instances can be added, because the parameter and the
            // collection are typed.
            Children.Add(box);
        }
    }
}
