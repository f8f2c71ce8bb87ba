/*
 * Keeps a digital clock control coloured like the current ribbon style. It reads the shared style
 * colours when it is built and again each time the static style-changed event fires, and runs
 * every update on the control's own dispatcher thread.
 */
namespace WPFRibbonDigitalClock
{
    /// <summary>
    /// Control for digital clock
    /// </summary>
    public class RibbonClockControl : MelbeLio.WPF.Clocks.DigitalClockControl
    {
        public RibbonClockControl()
            : base()
        {
            MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChanged += new MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChangedHandler(RibbonStyleHandler_StyleChanged);
            // Applies the current colours at once, so the control is coloured before any style
            // change is raised; the handler ignores its argument, so null is passed.
            RibbonStyleHandler_StyleChanged(null);
            // The static event would keep an unloaded control alive and restyled, so it lets go
            // when unloaded and subscribes once more, with the current colours, when loaded again.
            Unloaded += delegate
            {
                MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChanged -= new MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChangedHandler(RibbonStyleHandler_StyleChanged);
            };
            Loaded += delegate
            {
                // Removing first keeps a single subscription even if Loaded fires again with no
                // Unloaded in between, because removing a delegate that is not subscribed does
                // nothing.
                MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChanged -= new MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChangedHandler(RibbonStyleHandler_StyleChanged);
                MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChanged += new MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChangedHandler(RibbonStyleHandler_StyleChanged);
                RibbonStyleHandler_StyleChanged(null);
            };
        }

        private void RibbonStyleHandler_StyleChanged(MelbeLio.WPF.RibbonControl.RibbonStyleHandler.StyleChangedEventArgs args)
        {
            // Invoke runs the assignments on the control's own thread, whichever thread raises the
            // event, and waits until they finish.
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (RefreshDelegate)delegate()
            {
                this.DigitBrush = MelbeLio.WPF.RibbonControl.RibbonStyleHandler.ButtonNormalText;
                this.DotBrush = MelbeLio.WPF.RibbonControl.RibbonStyleHandler.GroupText;

                this.ClockBackground = MelbeLio.WPF.RibbonControl.RibbonStyleHandler.RibbonBarBackground;
            });
        }

        /// <summary>
        /// Gives the anonymous method a concrete delegate type, which the cast for
        /// Dispatcher.Invoke needs.
        /// </summary>
        private delegate void RefreshDelegate();
    }
}
