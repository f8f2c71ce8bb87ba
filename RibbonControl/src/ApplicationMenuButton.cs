using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// A button in the left column of the application menu: an image beside its text, with a
    /// divider under it and a popup arrow at its right where they are set. The menu shows its
    /// PopupMenu in the right column when the pointer comes onto it. Its text takes the menu's
    /// colours.
    /// </summary>
    public class ApplicationMenuButton : UserControl
    {
        private Image image = new Image();
        private TextBlock text = new TextBlock();
        private TextBlock arrow = new TextBlock();
        private Border divider = new Border();

        public ApplicationMenuButtonPopup PopupMenu { get; set; }

        public ApplicationMenuButton()
        {
            image.Width = 32;
            image.Height = 32;
            image.Margin = new Thickness(4);
            text.VerticalAlignment = VerticalAlignment.Center;
            arrow.Text = "\u25B8";
            arrow.Margin = new Thickness(4);
            arrow.VerticalAlignment = VerticalAlignment.Center;
            arrow.Visibility = Visibility.Collapsed;
            divider.Height = 1;
            divider.Visibility = Visibility.Collapsed;
            DockPanel.SetDock(divider, Dock.Bottom);
            DockPanel.SetDock(image, Dock.Left);
            DockPanel.SetDock(arrow, Dock.Right);
            DockPanel panel = new DockPanel();
            panel.Children.Add(divider);
            panel.Children.Add(image);
            panel.Children.Add(arrow);
            panel.Children.Add(text);
            // Transparent rather than none, so that the pointer is seen over the whole button.
            panel.Background = Brushes.Transparent;
            Content = panel;
            updateLook();
            RibbonStyleHandler.StyleChanged += delegate(RibbonStyleHandler.StyleChangedEventArgs args) { updateLook(); };
        }

        public string Text
        {
            get { return text.Text; }
            set { text.Text = value; }
        }

        public ImageSource Image
        {
            get { return image.Source; }
            set { image.Source = value; }
        }

        public bool ShowDivider
        {
            get { return divider.Visibility == Visibility.Visible; }
            set { divider.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool ShowPopupArrow
        {
            get { return arrow.Visibility == Visibility.Visible; }
            set { arrow.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        private void updateLook()
        {
            divider.Background = RibbonStyleHandler.GroupBorder;
        }
    }
}
