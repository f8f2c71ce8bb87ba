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
            TopChildren = addRow<RibbonHalfButtonGroup>(rows, RowHeight / 2);
            BottomChildren = addRow<RibbonHalfButtonGroup>(rows, RowHeight / 2);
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
    }
}
