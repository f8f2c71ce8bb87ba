using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// The round button at the top left of a RibbonWindow; the window opens its application menu
    /// under it when it is clicked.
    /// </summary>
    public class ApplicationButton : UserControl
    {
        private Image image = new Image();
        private Border border = new Border();

        public ApplicationButton()
        {
            image.Width = 24;
            image.Height = 24;
            border.Child = image;
            border.Width = 30;
            border.Height = 30;
            border.Margin = new Thickness(2);
            border.BorderThickness = new Thickness(1);
            border.CornerRadius = new CornerRadius(15);
            Content = border;
            updateLook();
            RibbonStyleHandler.StyleChanged += delegate(RibbonStyleHandler.StyleChangedEventArgs args) { updateLook(); };
        }

        public ImageSource Image
        {
            get { return image.Source; }
            set { image.Source = value; }
        }

        private void updateLook()
        {
            border.Background = RibbonStyleHandler.RibbonBarBackground;
            border.BorderBrush = RibbonStyleHandler.GroupBorder;
        }
    }
}
