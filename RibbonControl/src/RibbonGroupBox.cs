/*
 * Builds a ribbon group: its controls sit in a horizontal panel over a caption row, all inside a
 * rounded frame, and a second view holds a single button with a popup beneath it. Controls added
 * to Children are handed, with the panel, to the base class's mirror. IsCollapsed swaps the
 * group's content between the frame and the button view, and moves the frame itself into the popup
 * so the same controls show there. Colours come from RibbonStyleHandler and are read again each
 * time StyleChanged is raised.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// A group of controls side by side over its caption. The controller can collapse it into one
    /// button with its caption, which drops the controls down in a popup.
    /// </summary>
    public class RibbonGroupBox : UserControl
    {
        /// <summary>
        /// The controls' row plus room for the caption row. The frame and the collapsed view share
        /// this height, so collapsing does not change the bar's height.
        /// </summary>
        private const double GroupHeight = RibbonControlBase.RowHeight + 24;

        /// <summary>
        /// The expanded view. It is either the group's content or the popup border's child, never
        /// both at once.
        /// </summary>
        private Border frame = new Border();
        private TextBlock caption = new TextBlock();
        /// <summary>
        /// A glyph at the caption's right, hidden until ShowLabelButton is set.
        /// </summary>
        private TextBlock labelButton = new TextBlock();
        private Border collapsedView = new Border();
        /// <summary>
        /// Shows the group's caption while collapsed, and opens the popup when clicked.
        /// </summary>
        private RibbonButton collapsedButton = new RibbonButton();
        private Popup popup = new Popup();
        private Border popupBorder = new Border();

        public ObservableCollection<RibbonControlBase> Children { get; private set; }

        public RibbonGroupBox()
        {
            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;
            panel.Height = RibbonControlBase.RowHeight;
            Children = new ObservableCollection<RibbonControlBase>();
            RibbonControlBase.mirror(Children, panel);

            labelButton.Text = "\u2198";
            labelButton.Margin = new Thickness(4, 0, 0, 0);
            labelButton.Visibility = Visibility.Collapsed;
            // In a DockPanel the last child fills what is left, so the glyph is docked right first
            // and the caption takes the rest of the row.
            DockPanel.SetDock(labelButton, Dock.Right);
            caption.TextAlignment = TextAlignment.Center;
            DockPanel captionRow = new DockPanel();
            captionRow.Children.Add(labelButton);
            captionRow.Children.Add(caption);
            // The caption row is added before the panel so it docks at the bottom, and the panel
            // fills the space above it.
            DockPanel.SetDock(captionRow, Dock.Bottom);
            DockPanel layout = new DockPanel();
            layout.Children.Add(captionRow);
            layout.Children.Add(panel);

            frame.Child = layout;
            frame.Height = GroupHeight;
            frame.Padding = new Thickness(2);
            frame.Margin = new Thickness(2);
            frame.BorderThickness = new Thickness(1);
            frame.CornerRadius = new CornerRadius(3);

            popup.Child = popupBorder;
            // Opens below the collapsed button. With StaysOpen false it closes when the user
            // clicks outside it.
            popup.PlacementTarget = collapsedButton;
            popup.Placement = PlacementMode.Bottom;
            popup.StaysOpen = false;
            collapsedButton.Clicked += new MouseButtonEventHandler(collapsedButton_Clicked);
            Grid collapsedGrid = new Grid();
            collapsedGrid.Children.Add(collapsedButton);
            // The popup sits in the grid next to the button; a popup's content is shown in its own
            // window, so it takes no room in the grid.
            collapsedGrid.Children.Add(popup);
            collapsedView.Child = collapsedGrid;
            collapsedView.Height = GroupHeight;
            // Copies the frame's margin, border and corners so the collapsed view lines up with
            // expanded groups.
            collapsedView.Margin = frame.Margin;
            collapsedView.BorderThickness = frame.BorderThickness;
            collapsedView.CornerRadius = frame.CornerRadius;

            Content = frame;
            updateLook();
            RibbonStyleHandler.StyleChanged += delegate(RibbonStyleHandler.StyleChangedEventArgs args) { updateLook(); };
        }

        public string Text
        {
            get { return caption.Text; }
            set
            {
                caption.Text = value;
                // Both views show the same caption, so the text survives a collapse.
                collapsedButton.Text = value;
            }
        }

        public bool ShowLabelButton
        {
            get { return labelButton.Visibility == Visibility.Visible; }
            set { labelButton.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public void addRibbonComponent(IRibbonResizing component)
        {
            // The cast throws InvalidCastException for any component that is not a
            // RibbonControlBase.
            Children.Add((RibbonControlBase)component);
        }

        /// <summary>
        /// Collapsed, the group shows its button and its controls move into the popup.
        /// </summary>
        internal bool IsCollapsed
        {
            get { return Content == collapsedView; }
            set
            {
                // Setting the current state again returns early and does not remeasure.
                if (value == IsCollapsed)
                    return;
                if (value)
                {
                    // The frame leaves the group's content before the popup border takes it,
                    // because an element can have only one parent.
                    Content = collapsedView;
                    popupBorder.Child = frame;
                }
                else
                {
                    // Reverse order: close the popup, detach the frame from it, and only then make
                    // the frame the group's content again.
                    popup.IsOpen = false;
                    popupBorder.Child = null;
                    Content = frame;
                }
                // The controller measures the bar again at once: each element up to the window is
                // marked, so that none answers with the size it measured before.
                for (DependencyObject element = this; element is UIElement; element = VisualTreeHelper.GetParent(element))
                    ((UIElement)element).InvalidateMeasure();
            }
        }

        private void collapsedButton_Clicked(object sender, MouseButtonEventArgs e)
        {
            // Nothing else here opens the popup. It closes on an outside click or when the group
            // expands.
            popup.IsOpen = true;
        }

        private void updateLook()
        {
            frame.BorderBrush = RibbonStyleHandler.GroupBorder;
            collapsedView.BorderBrush = RibbonStyleHandler.GroupBorder;
            // The popped-out controls sit on the bar's own background colour.
            popupBorder.Background = RibbonStyleHandler.RibbonBarBackground;
            caption.Foreground = RibbonStyleHandler.GroupText;
            labelButton.Foreground = RibbonStyleHandler.GroupText;
        }
    }
}
