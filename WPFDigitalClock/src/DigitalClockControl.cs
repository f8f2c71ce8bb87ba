/*
 * Displays the local time as three two-digit text blocks separated by two colon blocks, laid out
 * in a row inside a Viewbox so the text scales with the control. A DispatcherTimer ticking once a
 * second calls refresh, which writes hours, minutes and seconds from DateTime.Now, and AutoUpdate
 * only starts or stops that timer. The brush properties recolour the blocks already built.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace MelbeLio.WPF.Clocks
{
    /// <summary>
    /// Shows the current time as hours, minutes and seconds, each pair of digits split by a dot.
    /// </summary>
    public class DigitalClockControl : UserControl
    {
        /// <summary>
        /// Hours, minutes and seconds; dots holds the separators, one fewer than digits.
        /// </summary>
        private TextBlock[] digits = new TextBlock[3];
        private TextBlock[] dots = new TextBlock[2];
        private DispatcherTimer timer = new DispatcherTimer();
        private Brush digitBrush;
        private Brush dotBrush;

        /// <summary>
        /// Builds the display in its default colours and starts ticking at once.
        /// </summary>
        public DigitalClockControl()
        {
            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;
            for (int i = 0; i < digits.Length; i++)
            {
                // A separator goes before every block but the first: i = 1 fills dots[0] and i = 2
                // fills dots[1], giving HH:mm:ss.
                if (i > 0)
                {
                    dots[i - 1] = makeText(":");
                    panel.Children.Add(dots[i - 1]);
                }
                digits[i] = makeText("");
                panel.Children.Add(digits[i]);
            }
            // The Viewbox stretches the row to fit, so no font size is set and the digits grow
            // with the window.
            Viewbox box = new Viewbox();
            box.Child = panel;
            this.Content = box;

            // Set through the properties after every block exists, so the setters' loops reach
            // them all.
            DigitBrush = Brushes.Lime;
            DotBrush = Brushes.Green;
            ClockBackground = Brushes.Black;

            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += new EventHandler(timer_Tick);
            // Fills the digits now, so the time shows at once rather than after the first
            // one-second tick.
            refresh();
            AutoUpdate = true;
        }

        public Brush DigitBrush
        {
            get { return digitBrush; }
            set
            {
                digitBrush = value;
                foreach (TextBlock t in digits)
                    t.Foreground = value;
            }
        }

        public Brush DotBrush
        {
            get { return dotBrush; }
            set
            {
                dotBrush = value;
                foreach (TextBlock t in dots)
                    t.Foreground = value;
            }
        }

        public Brush ClockBackground
        {
            get { return this.Background; }
            set { this.Background = value; }
        }

        /// <summary>
        /// While true the display is refreshed every second; false stops the timer.
        /// </summary>
        public bool AutoUpdate
        {
            get { return timer.IsEnabled; }
            set { timer.IsEnabled = value; }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            refresh();
        }

        private void refresh()
        {
            DateTime now = DateTime.Now;
            // HH is 24-hour and zero-padded: 9:05:07 pm shows 21, 05 and 07.
            digits[0].Text = now.ToString("HH");
            digits[1].Text = now.ToString("mm");
            digits[2].Text = now.ToString("ss");
        }

        private static TextBlock makeText(string text)
        {
            TextBlock t = new TextBlock();
            t.Text = text;
            // Consolas is monospaced, so each digit keeps the same width as the time changes.
            t.FontFamily = new FontFamily("Consolas");
            t.FontWeight = FontWeights.Bold;
            t.Margin = new Thickness(2);
            return t;
        }
    }
}
