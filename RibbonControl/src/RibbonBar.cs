using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// One tab: its group boxes side by side, and the header that the controller shows for it.
    /// </summary>
    public class RibbonBar : UserControl
    {
        private TextBlock headerText = new TextBlock();
        private bool isSelectedTab;

        public ObservableCollection<RibbonGroupBox> Children { get; private set; }
        public RibbonKeyboardAccessKeyCombination KeyboardAccessCombination { get; set; }

        /// <summary>
        /// The tab header, shown by the controller in its title hook.
        /// </summary>
        internal Border Header { get; private set; }

        public RibbonBar()
        {
            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;
            Children = new ObservableCollection<RibbonGroupBox>();
            RibbonControlBase.mirror(Children, panel);
            Content = panel;

            headerText.Margin = new Thickness(10, 3, 10, 3);
            Header = new Border();
            Header.Child = headerText;
            Header.CornerRadius = new CornerRadius(3, 3, 0, 0);
            updateLook();
            RibbonStyleHandler.StyleChanged += delegate(RibbonStyleHandler.StyleChangedEventArgs args) { updateLook(); };
        }

        public string Text
        {
            get { return headerText.Text; }
            set { headerText.Text = value; }
        }

        public void addRibbonGroupBox(RibbonGroupBox box)
        {
            Children.Add(box);
        }

        /// <summary>
        /// The selected tab's header takes the bar's colours, so that it joins the bar below it.
        /// </summary>
        internal bool IsSelectedTab
        {
            get { return isSelectedTab; }
            set
            {
                isSelectedTab = value;
                updateLook();
            }
        }

        private void updateLook()
        {
            Background = RibbonStyleHandler.RibbonBarBackground;
            // Transparent rather than none, so that a click anywhere on the header selects it.
            Header.Background = isSelectedTab ? RibbonStyleHandler.RibbonBarBackground : System.Windows.Media.Brushes.Transparent;
            headerText.Foreground = isSelectedTab ? RibbonStyleHandler.ButtonNormalText : RibbonStyleHandler.TitleText;
        }
    }
}
