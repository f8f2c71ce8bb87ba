using System;
using System.Windows;

namespace MelbeLio.WPF.Clocks
{
    /// <summary>
    /// A window holding one DigitalClockControl in its default colours.
    /// </summary>
    public class DigitalClockWindow : Window
    {
        public DigitalClockWindow()
        {
            DigitalClockControl clock = new DigitalClockControl();
            this.Title = "Digital Clock";
            this.Width = 300;
            this.Height = 120;
            this.Content = clock;
            // Stops the clock's timer, so that a closed window no longer ticks.
            this.Closed += delegate(object sender, EventArgs e) { clock.AutoUpdate = false; };
        }
    }
}
