using System.Windows;
using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// A tile: its image above its text, in a border.
    /// </summary>
    public class RibbonPreviewBox : RibbonControlBase
    {
        private Border tile = new Border();

        public RibbonPreviewBox()
        {
            buildFace(Orientation.Vertical, 32, RowHeight - 6);
            UIElement face = (UIElement)Content;
            tile.BorderThickness = new Thickness(1);
            tile.Margin = new Thickness(1);
            // The face leaves the control before the tile takes it: an element has one parent.
            Content = tile;
            tile.Child = face;
        }

        protected override void updateLook()
        {
            base.updateLook();
            tile.BorderBrush = RibbonStyleHandler.GroupBorder;
        }
    }
}
