/*
 * Lets the user open either the plain digital clock window or the ribbon-styled clock window; each
 * click creates and shows a new, separate window.
 */
namespace WPFRibbonDigitalClock
{
    public partial class EntryWindow : System.Windows.Window
    {
        public EntryWindow()
        {
            InitializeComponent();
        }

        private void startNormal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            (new MelbeLio.WPF.Clocks.DigitalClockWindow()).Show();
        }

        private void startRibbon_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            (new RibbonClockWindow()).Show();
        }
    }
}
