/*
 * Shows one popup item as a 32-pixel image on the left and, beside it, a bold title stacked over a
 * wrapping description. The three properties only pass values through to these elements.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// An item of an application menu button's popup: an image beside a bold title over its
    /// description.
    /// </summary>
    public class ApplicationMenuButtonPopupItem : UserControl
    {
        private Image image = new Image();
        private TextBlock title = new TextBlock();
        private TextBlock description = new TextBlock();

        public ApplicationMenuButtonPopupItem()
        {
            image.Width = 32;
            image.Height = 32;
            image.Margin = new Thickness(4);
            // Top alignment keeps the image beside the title when the description wraps onto
            // several lines.
            image.VerticalAlignment = VerticalAlignment.Top;
            title.FontWeight = FontWeights.Bold;
            // Long descriptions wrap to the width the item is given instead of widening it.
            description.TextWrapping = TextWrapping.Wrap;
            StackPanel texts = new StackPanel();
            texts.Children.Add(title);
            texts.Children.Add(description);
            // The image docks left; the texts, added last, fill the remaining width, which is what
            // the description wraps within.
            DockPanel.SetDock(image, Dock.Left);
            DockPanel panel = new DockPanel();
            panel.Margin = new Thickness(2);
            panel.Children.Add(image);
            panel.Children.Add(texts);
            Content = panel;
        }

        public string TitleText
        {
            get { return title.Text; }
            set { title.Text = value; }
        }

        public string DescriptionText
        {
            get { return description.Text; }
            set { description.Text = value; }
        }

        public ImageSource Image
        {
            get { return image.Source; }
            set { image.Source = value; }
        }
    }
}
