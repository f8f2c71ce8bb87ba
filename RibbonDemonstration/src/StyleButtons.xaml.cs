/*
 * Four click handlers each switch the ribbon's colour scheme by passing one
 * RibbonStyleHandler.Style value to the static reStyle method. The control itself holds no state.
 */
using System.Windows;
using System.Windows.Controls;
using MelbeLio.WPF.RibbonControl;

namespace RibbonDemonstration
{
    /// <summary>
    /// Interaction logic for StyleButtons.xaml
    /// </summary>
    public partial class StyleButtons : UserControl
    {
        public StyleButtons()
        {
            InitializeComponent();
        }

        private void blueButton_Click(object sender, RoutedEventArgs e)
        {
            // reStyle is called on the class rather than on an instance, so the change is not tied
            // to this control.
            RibbonStyleHandler.reStyle(RibbonStyleHandler.Style.LightBlue);
        }

        private void grayButton_Click(object sender, RoutedEventArgs e)
        {
            RibbonStyleHandler.reStyle(RibbonStyleHandler.Style.Gray);
        }

        private void blackButton_Click(object sender, RoutedEventArgs e)
        {
            RibbonStyleHandler.reStyle(RibbonStyleHandler.Style.Black);
        }

        private void greenButton_Click(object sender, RoutedEventArgs e)
        {
            RibbonStyleHandler.reStyle(RibbonStyleHandler.Style.Green);
        }
    }
}
