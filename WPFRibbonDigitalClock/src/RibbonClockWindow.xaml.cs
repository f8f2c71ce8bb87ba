/*
 * Hosts a clock control named clock and keeps its colours in step with the ribbon style, through
 * the same static style-changed event that the ribbon clock control uses. Pressing the left button
 * drags the window, and closing the window stops the clock's updating and unsubscribes from the
 * event.
 */
using System.Windows;
using System.Windows.Threading;

namespace WPFRibbonDigitalClock
{
    public partial class RibbonClockWindow : Window
    {
        public RibbonClockWindow()
        {
            InitializeComponent();
            MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChanged += new MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChangedHandler(RibbonStyleHandler_StyleChanged);
            // Colours the clock at once; InitializeComponent must run first so that the clock
            // field is set.
            RibbonStyleHandler_StyleChanged(null);
        }

        private void RibbonStyleHandler_StyleChanged(MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChangedEventArgs args)
        {
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (RefreshDelegate)delegate()
            {
                this.clock.DigitBrush = MelbeLio.WPF.RibbonControl.RibbonStyleHandler.ButtonNormalText;
                this.clock.DotBrush = MelbeLio.WPF.RibbonControl.RibbonStyleHandler.GroupText;

                this.clock.ClockBackground = MelbeLio.WPF.RibbonControl.RibbonStyleHandler.RibbonBarBackground;
            });
        }

        private delegate void RefreshDelegate();

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove is only valid while the left button is down, which this handler's event
            // guarantees.
            this.DragMove();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stops the clock's own updating when the window closes, and lets go of the static
            // style event, which would otherwise keep the closed window alive and restyled.
            this.clock.AutoUpdate = false;
            MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChanged -= new MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChangedHandler(RibbonStyleHandler_StyleChanged);
        }
    }
}
