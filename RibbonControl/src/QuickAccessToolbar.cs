using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Small buttons for ribbon controls: each shows its control's image, with the control's text
    /// as tool tip, and a click on it acts as a click on the control. The drop-down beside them
    /// lists the menu controls as checkable items that add and remove them.
    /// </summary>
    public class QuickAccessToolbar : UserControl
    {
        private List<RibbonControlBase> buttons = new List<RibbonControlBase>();
        private StackPanel panel = new StackPanel();
        private TextBlock dropDown = new TextBlock();
        private ContextMenu menu = new ContextMenu();

        public QuickAccessToolbar()
        {
            panel.Orientation = Orientation.Horizontal;
            dropDown.Text = "\u25BE";
            dropDown.Margin = new Thickness(4, 0, 4, 0);
            dropDown.VerticalAlignment = VerticalAlignment.Center;
            dropDown.MouseLeftButtonUp += new MouseButtonEventHandler(dropDown_MouseLeftButtonUp);
            StackPanel row = new StackPanel();
            row.Orientation = Orientation.Horizontal;
            row.Children.Add(panel);
            row.Children.Add(dropDown);
            Content = row;
            updateLook();
            RibbonStyleHandler.StyleChanged += delegate(RibbonStyleHandler.StyleChangedEventArgs args) { updateLook(); };
        }

        /// <summary>
        /// The toolbar takes the controller's controls flagged IsDefaultQuickAccessButton, and
        /// the drop-down those flagged IsDefaultQuickAccessMenuButton.
        /// </summary>
        public void resetToDefault(RibbonController controller)
        {
            buttons.Clear();
            menu.Items.Clear();
            foreach (RibbonControlBase control in controller.getControls())
            {
                if (control.IsDefaultQuickAccessButton)
                    buttons.Add(control);
                if (control.IsDefaultQuickAccessMenuButton)
                {
                    MenuItem item = new MenuItem();
                    item.Header = control.Text;
                    item.Tag = control;
                    item.IsCheckable = true;
                    item.Click += new RoutedEventHandler(item_Click);
                    menu.Items.Add(item);
                }
            }
            showButtons();
        }

        /// <summary>
        /// The ControlIDs of the toolbar's controls, in order.
        /// </summary>
        public List<Guid> getCurrentButtonControlIDs()
        {
            List<Guid> ids = new List<Guid>();
            foreach (RibbonControlBase control in buttons)
                ids.Add(control.ControlID);
            return ids;
        }

        /// <summary>
        /// The toolbar takes the controller's controls with the given IDs, in that order. An ID
        /// that no control carries, or Guid.Empty, is skipped.
        /// </summary>
        public void loadButtons(List<Guid> ids, RibbonController controller)
        {
            List<RibbonControlBase> controls = controller.getControls();
            buttons.Clear();
            foreach (Guid id in ids)
            {
                RibbonControlBase control = controls.Find(delegate(RibbonControlBase c) { return id != Guid.Empty && c.ControlID == id; });
                if (control != null)
                    buttons.Add(control);
            }
            showButtons();
        }

        /// <summary>
        /// Rebuilds the small buttons from the list, and checks the drop-down's items whose
        /// control is in it.
        /// </summary>
        private void showButtons()
        {
            panel.Children.Clear();
            foreach (RibbonControlBase control in buttons)
            {
                Image image = new Image();
                image.Source = control.NormalImage;
                image.Width = 16;
                image.Height = 16;
                Border button = new Border();
                button.Child = image;
                button.Tag = control;
                button.Margin = new Thickness(2);
                button.Background = Brushes.Transparent;
                button.ToolTip = control.Text;
                button.MouseLeftButtonUp += new MouseButtonEventHandler(button_MouseLeftButtonUp);
                panel.Children.Add(button);
            }
            foreach (MenuItem item in menu.Items)
                item.IsChecked = buttons.Contains((RibbonControlBase)item.Tag);
        }

        private void button_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ((RibbonControlBase)((Border)sender).Tag).performClick(e);
        }

        private void dropDown_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            menu.PlacementTarget = dropDown;
            menu.Placement = PlacementMode.Bottom;
            menu.IsOpen = true;
        }

        /// <summary>
        /// The click has already toggled the item's check: checked adds its control to the
        /// toolbar, unchecked removes it.
        /// </summary>
        private void item_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            RibbonControlBase control = (RibbonControlBase)item.Tag;
            buttons.Remove(control);
            if (item.IsChecked)
                buttons.Add(control);
            showButtons();
        }

        private void updateLook()
        {
            dropDown.Foreground = RibbonStyleHandler.TitleText;
        }
    }
}
