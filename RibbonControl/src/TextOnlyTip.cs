/*
 * Builds a screen tip in code: a panel stacks a bold title above a text block that wraps, and
 * Title and Text read and write those two blocks directly. Its background and foreground come from
 * RibbonStyleHandler, applied once at construction and again whenever that handler raises
 * StyleChanged.
 */
using System.Windows;
using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// A screen tip: a bold title over wrapped text.
    /// </summary>
    public class TextOnlyTip : UserControl
    {
        private TextBlock title = new TextBlock();
        protected StackPanel panel = new StackPanel();
        protected TextBlock text = new TextBlock();

        public TextOnlyTip()
        {
            title.FontWeight = FontWeights.Bold;
            // The bottom margin of 4 is the only gap between the title and the text below it.
            title.Margin = new Thickness(0, 0, 0, 4);
            text.TextWrapping = TextWrapping.Wrap;
            // With wrapping on, this cap breaks long text into lines no wider than 250 instead of
            // widening the tip.
            text.MaxWidth = 250;
            panel.Margin = new Thickness(4);
            panel.Children.Add(title);
            panel.Children.Add(text);
            Content = panel;
            updateLook();
            // Reapplies the colours on each style change, so a tip already built follows the
            // current style.
            RibbonStyleHandler.StyleChanged += delegate(RibbonStyleHandler.StyleChangedEventArgs args) { updateLook(); };
        }

        public string Title
        {
            get { return title.Text; }
            set { title.Text = value; }
        }

        public string Text
        {
            get { return text.Text; }
            set { text.Text = value; }
        }

        private void updateLook()
        {
            Background = RibbonStyleHandler.RibbonBarBackground;
            Foreground = RibbonStyleHandler.ButtonNormalText;
        }
    }
}
