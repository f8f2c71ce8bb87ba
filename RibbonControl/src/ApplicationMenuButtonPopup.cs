using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// What an application menu button shows in the right column: a heading over its items, in a
    /// list that scrolls when they do not fit.
    /// </summary>
    public class ApplicationMenuButtonPopup : UserControl
    {
        private TextBlock heading = new TextBlock();

        public ObservableCollection<ApplicationMenuButtonPopupItem> Items { get; private set; }

        public ApplicationMenuButtonPopup()
        {
            StackPanel list = new StackPanel();
            Items = new ObservableCollection<ApplicationMenuButtonPopupItem>();
            RibbonControlBase.mirror(Items, list);
            ScrollViewer scroller = new ScrollViewer();
            scroller.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            scroller.Content = list;
            heading.FontWeight = FontWeights.Bold;
            heading.Margin = new Thickness(4);
            DockPanel.SetDock(heading, Dock.Top);
            DockPanel panel = new DockPanel();
            panel.Children.Add(heading);
            panel.Children.Add(scroller);
            Content = panel;
        }

        public string Text
        {
            get { return heading.Text; }
            set { heading.Text = value; }
        }
    }
}
