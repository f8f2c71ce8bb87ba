/*
 * Turns the text-only tip into one whose text sits beside a 48-pixel image, by moving the
 * inherited text element into a new horizontal row.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// A screen tip with an image beside its text, under the title.
    /// </summary>
    public class ImageAndTextTip : TextOnlyTip
    {
        private Image image = new Image();

        public ImageAndTextTip()
        {
            image.Width = 48;
            image.Height = 48;
            image.Margin = new Thickness(0, 0, 6, 0);
            image.VerticalAlignment = VerticalAlignment.Top;
            StackPanel row = new StackPanel();
            row.Orientation = Orientation.Horizontal;
            // An element can have only one parent, so the text must leave the base panel before
            // the row can take it.
            panel.Children.Remove(text);
            row.Children.Add(image);
            row.Children.Add(text);
            // The row is appended at the end of the base panel's children, in the place the text
            // left.
            panel.Children.Add(row);
        }

        public ImageSource Image
        {
            get { return image.Source; }
            set { image.Source = value; }
        }
    }
}
