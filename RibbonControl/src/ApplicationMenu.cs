/*
 * Lays out the application menu in a DockPanel and keeps three collections mirrored into panels:
 * menu buttons into the left column, documents into a stack in the right column, and master
 * buttons into a bottom row. Each menu button added to MenuButtons gets a MouseEnter handler. That
 * handler puts the button's popup into the right column, or the documents back when the button has
 * none. Style changes repaint the border and the text colour.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// The menu under the application button: the menu buttons in a column on the left, the
    /// documents on the right, and the master buttons in a row along the bottom. While the
    /// pointer is on a menu button with a popup menu, that menu takes the documents' place,
    /// until the pointer comes onto another menu button or the menu opens again.
    /// </summary>
    public class ApplicationMenu : UserControl
    {
        /// <summary>
        /// Kept as a field so that showDocuments can put the same panel back after a popup has
        /// taken the right column.
        /// </summary>
        private StackPanel documents = new StackPanel();
        private ContentControl rightColumn = new ContentControl();
        private Border border = new Border();

        public ObservableCollection<ApplicationMenuButton> MenuButtons { get; private set; }
        public ObservableCollection<ApplicationDocument> DocumentButtons { get; private set; }
        public ObservableCollection<ApplicationMasterButton> MasterApplicationButtons { get; private set; }

        public ApplicationMenu()
        {
            StackPanel menuButtons = new StackPanel();
            menuButtons.Width = 180;
            MenuButtons = new ObservableCollection<ApplicationMenuButton>();
            RibbonControlBase.mirror(MenuButtons, menuButtons);
            // Added after mirror, so on an add the left column is rebuilt before the new buttons
            // get their MouseEnter handler.
            MenuButtons.CollectionChanged += new NotifyCollectionChangedEventHandler(MenuButtons_CollectionChanged);
            DocumentButtons = new ObservableCollection<ApplicationDocument>();
            RibbonControlBase.mirror(DocumentButtons, documents);
            StackPanel masterButtons = new StackPanel();
            masterButtons.Orientation = Orientation.Horizontal;
            masterButtons.HorizontalAlignment = HorizontalAlignment.Right;
            MasterApplicationButtons = new ObservableCollection<ApplicationMasterButton>();
            RibbonControlBase.mirror(MasterApplicationButtons, masterButtons);

            // The right column has a fixed size, so swapping between the documents and a popup
            // does not change the menu's size.
            rightColumn.Width = 300;
            rightColumn.Height = 300;
            rightColumn.Margin = new Thickness(4, 0, 0, 0);
            // Children dock in the order they are added: the master buttons take the full width
            // along the bottom, the menu buttons then take the left of the remaining height, and
            // the right column, as the last child, fills the rest.
            DockPanel.SetDock(masterButtons, Dock.Bottom);
            DockPanel.SetDock(menuButtons, Dock.Left);
            DockPanel panel = new DockPanel();
            panel.Children.Add(masterButtons);
            panel.Children.Add(menuButtons);
            panel.Children.Add(rightColumn);
            border.Child = panel;
            border.Padding = new Thickness(4);
            border.BorderThickness = new Thickness(1);
            Content = border;
            // Makes the documents the right column's starting content.
            showDocuments();
            updateLook();
            RibbonStyleHandler.StyleChanged += delegate(RibbonStyleHandler.StyleChangedEventArgs args) { updateLook(); };
        }

        internal void showDocuments()
        {
            rightColumn.Content = documents;
        }

        private void MenuButtons_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems is null on a remove, a move or a reset, so only added or replacing buttons
            // get a handler.
            if (e.NewItems != null)
            {
                foreach (ApplicationMenuButton button in e.NewItems)
                    button.MouseEnter += new MouseEventHandler(button_MouseEnter);
            }
        }

        private void button_MouseEnter(object sender, MouseEventArgs e)
        {
            // The cast holds because this handler is only attached to ApplicationMenuButton items
            // of MenuButtons.
            ApplicationMenuButtonPopup popupMenu = ((ApplicationMenuButton)sender).PopupMenu;
            if (popupMenu != null)
                rightColumn.Content = popupMenu;
            else
                showDocuments();
        }

        private void updateLook()
        {
            border.Background = RibbonStyleHandler.RibbonBarBackground;
            border.BorderBrush = RibbonStyleHandler.GroupBorder;
            // Foreground set on the menu itself is inherited by the text inside it, which is how
            // the menu buttons' text takes the menu's colours.
            Foreground = RibbonStyleHandler.ButtonNormalText;
        }
    }
}
