/*
 * Shows one recent document as its text with a pin image docked at its right. A left click on the
 * pin flips the pinned flag, and showPin then puts the matching image into the pin. Both image
 * setters also call showPin, so whichever image matches the current state shows as soon as it is
 * set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// A recent document in the application menu: its text and a pin that a click toggles
    /// between the unpinned and the pinned image.
    /// </summary>
    public class ApplicationDocument : UserControl
    {
        private TextBlock text = new TextBlock();
        private Image pin = new Image();
        private ImageSource pinnedImage;
        private ImageSource unPinnedImage;
        /// <summary>
        /// Starts false, so the unpinned image is the one shown until the pin is first clicked.
        /// </summary>
        private bool pinned;

        public ApplicationDocument()
        {
            pin.Width = 16;
            pin.Height = 16;
            pin.Margin = new Thickness(4);
            pin.MouseLeftButtonUp += new MouseButtonEventHandler(pin_MouseLeftButtonUp);
            text.VerticalAlignment = VerticalAlignment.Center;
            text.Margin = new Thickness(4, 0, 4, 0);
            // The pin is docked right and added first, so the text, as the last child, fills the
            // space left of it.
            DockPanel.SetDock(pin, Dock.Right);
            DockPanel panel = new DockPanel();
            panel.Children.Add(pin);
            panel.Children.Add(text);
            Content = panel;
        }

        public string Text
        {
            get { return text.Text; }
            set { text.Text = value; }
        }

        public ImageSource PinnedImage
        {
            get { return pinnedImage; }
            set
            {
                pinnedImage = value;
                // Setting the pinned image while the document is unpinned changes nothing on
                // screen until the next click.
                showPin();
            }
        }

        public ImageSource UnPinnedImage
        {
            get { return unPinnedImage; }
            set
            {
                unPinnedImage = value;
                showPin();
            }
        }

        private void pin_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            pinned = !pinned;
            showPin();
        }

        private void showPin()
        {
            // If the image for the current state has not been set, the source is null and the pin
            // shows nothing.
            pin.Source = pinned ? pinnedImage : unPinnedImage;
        }
    }
}
