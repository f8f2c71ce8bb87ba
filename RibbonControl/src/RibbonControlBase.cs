using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Base of every control that a group box, a layout row or a half button group holds. Controls
    /// that show an image and text build their face with buildFace; containers set their own
    /// Content and keep Text and Image for the quick access toolbar.
    /// </summary>
    public class RibbonControlBase : UserControl, IRibbonControl, IRibbonResizing
    {
        /// <summary>
        /// Height of the controls in a group box, above its caption.
        /// </summary>
        internal const double RowHeight = 66;

        private string text = "";
        private ImageSource normalImage;
        private ImageSource disabledImage;
        private bool isSelected;
        private TextOnlyTip normalTip;
        private ContextMenu subMenu;

        private Border face;
        private Image image;
        private TextBlock label;
        private TextBlock arrow;

        public Guid ControlID { get; set; }
        public bool IsDefaultQuickAccessButton { get; set; }
        public bool IsDefaultQuickAccessMenuButton { get; set; }
        public RibbonKeyboardAccessKeyCombination KeyboardAccessCombination { get; set; }

        public event MouseButtonEventHandler Clicked;

        /// <summary>
        /// Raised when IsSelected is set to true, so that a group can clear the others.
        /// </summary>
        internal event EventHandler Selected;

        public RibbonControlBase()
        {
            IsEnabledChanged += delegate(object sender, DependencyPropertyChangedEventArgs e) { updateLook(); };
            RibbonStyleHandler.StyleChanged += delegate(RibbonStyleHandler.StyleChangedEventArgs args) { updateLook(); };
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                updateLook();
            }
        }

        public ImageSource NormalImage
        {
            get { return normalImage; }
            set
            {
                normalImage = value;
                updateLook();
            }
        }

        public ImageSource DisabledImage
        {
            get { return disabledImage; }
            set
            {
                disabledImage = value;
                updateLook();
            }
        }

        /// <summary>
        /// The designer's name for NormalImage.
        /// </summary>
        public ImageSource Image
        {
            get { return NormalImage; }
            set { NormalImage = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                updateLook();
                if (value && Selected != null)
                {
                    Selected(this, EventArgs.Empty);
                }
            }
        }

        public TextOnlyTip NormalTip
        {
            get { return normalTip; }
            set
            {
                normalTip = value;
                ToolTip = value;
            }
        }

        /// <summary>
        /// A control with a sub-menu shows a drop-down arrow, and a click opens the menu below it.
        /// </summary>
        public ContextMenu SubMenu
        {
            get { return subMenu; }
            set
            {
                subMenu = value;
                updateLook();
            }
        }

        /// <summary>
        /// Builds the face: the image, the text and the sub-menu arrow in a row or a column, in a
        /// border that shows the selection and takes the clicks. Returns the text, for controls
        /// that lay it out further.
        /// </summary>
        protected TextBlock buildFace(Orientation orientation, double imageSize, double height)
        {
            image = new Image();
            image.Width = imageSize;
            image.Height = imageSize;
            image.Margin = new Thickness(2);
            label = new TextBlock();
            label.TextAlignment = TextAlignment.Center;
            label.VerticalAlignment = VerticalAlignment.Center;
            label.Margin = new Thickness(2, 0, 2, 0);
            arrow = new TextBlock();
            arrow.Text = "\u25BE";
            arrow.HorizontalAlignment = HorizontalAlignment.Center;
            arrow.VerticalAlignment = VerticalAlignment.Center;

            StackPanel panel = new StackPanel();
            panel.Orientation = orientation;
            panel.VerticalAlignment = VerticalAlignment.Center;
            panel.Children.Add(image);
            panel.Children.Add(label);
            panel.Children.Add(arrow);

            face = new Border();
            face.Height = height;
            face.Margin = new Thickness(1);
            face.Padding = new Thickness(1);
            face.CornerRadius = new CornerRadius(3);
            face.Child = panel;
            face.MouseLeftButtonUp += new MouseButtonEventHandler(face_MouseLeftButtonUp);
            Content = face;
            updateLook();
            return label;
        }

        /// <summary>
        /// Paints the face from the current style: the selection, the image for the enabled state
        /// and the text, greyed when disabled.
        /// </summary>
        protected virtual void updateLook()
        {
            if (face == null)
            {
                return;
            }
            face.Background = isSelected ? RibbonStyleHandler.ButtonSelectedBackground : Brushes.Transparent;
            image.Source = (!IsEnabled && disabledImage != null) ? disabledImage : normalImage;
            label.Text = text;
            label.Visibility = String.IsNullOrEmpty(text) ? Visibility.Collapsed : Visibility.Visible;
            label.Foreground = IsEnabled ? RibbonStyleHandler.ButtonNormalText : RibbonStyleHandler.ButtonDisabledText;
            arrow.Foreground = label.Foreground;
            arrow.Visibility = subMenu != null ? Visibility.Visible : Visibility.Collapsed;
        }

        private void face_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            performClick(e);
        }

        /// <summary>
        /// What a click does, whether it comes from the mouse, the quick access toolbar or a key
        /// tip: a disabled control does nothing; otherwise the sub-menu opens below the control
        /// and Clicked is raised.
        /// </summary>
        internal void performClick(MouseButtonEventArgs e)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (subMenu != null)
            {
                subMenu.PlacementTarget = this;
                subMenu.Placement = PlacementMode.Bottom;
                subMenu.IsOpen = true;
            }
            if (Clicked != null)
            {
                Clicked(this, e);
            }
        }

        /// <summary>
        /// Keeps a panel's children in the order of a collection, so that adding, removing and
        /// moving items in the collection shows at once.
        /// </summary>
        internal static void mirror<T>(ObservableCollection<T> items, Panel panel) where T : UIElement
        {
            items.CollectionChanged += delegate(object sender, NotifyCollectionChangedEventArgs e)
            {
                panel.Children.Clear();
                foreach (T item in items)
                {
                    panel.Children.Add(item);
                }
            };
        }

        /// <summary>
        /// Adds a row of the given height to a layout's rows, and returns the collection that it
        /// shows.
        /// </summary>
        internal static ObservableCollection<T> addRow<T>(StackPanel rows, double height) where T : UIElement
        {
            StackPanel row = new StackPanel();
            row.Orientation = Orientation.Horizontal;
            row.Height = height;
            rows.Children.Add(row);
            ObservableCollection<T> children = new ObservableCollection<T>();
            mirror(children, row);
            return children;
        }
    }
}
