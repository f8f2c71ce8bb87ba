using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Two rows of half button groups, one above the other.
    /// </summary>
    public class RibbonTwoRowsLayout : RibbonControlBase
    {
        public enum Position { top, bottom, unset }

        public ObservableCollection<RibbonHalfButtonGroup> TopChildren { get; private set; }
        public ObservableCollection<RibbonHalfButtonGroup> BottomChildren { get; private set; }

        public RibbonTwoRowsLayout()
        {
            StackPanel rows = new StackPanel();
            TopChildren = addRow(rows);
            BottomChildren = addRow(rows);
            Content = rows;
        }

        /// <summary>
        /// The row that holds the element, unset where none does.
        /// </summary>
        public Position getPosition(UIElement element)
        {
            RibbonHalfButtonGroup group = element as RibbonHalfButtonGroup;
            if (TopChildren.Contains(group))
                return Position.top;
            if (BottomChildren.Contains(group))
                return Position.bottom;
            return Position.unset;
        }

        /// <summary>
        /// Adds the group to the given row; with unset it joins none.
        /// </summary>
        public void addRibbonComponent(Position position, IRibbonResizing component)
        {
            RibbonHalfButtonGroup group = (RibbonHalfButtonGroup)component;
            if (position == Position.top)
                TopChildren.Add(group);
            else if (position == Position.bottom)
                BottomChildren.Add(group);
        }

        private static ObservableCollection<RibbonHalfButtonGroup> addRow(StackPanel rows)
        {
            StackPanel row = new StackPanel();
            row.Orientation = Orientation.Horizontal;
            row.Height = RowHeight / 2;
            rows.Children.Add(row);
            ObservableCollection<RibbonHalfButtonGroup> children = new ObservableCollection<RibbonHalfButtonGroup>();
            mirror(children, row);
            return children;
        }
    }
}
