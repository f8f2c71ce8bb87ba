/*
 * Stacks three rows of third labels, each a third of RowHeight tall, built by the base's addRow.
 * getPosition reports which row holds a label, and addRibbonComponent places one.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Three rows of third labels, one above the other.
    /// </summary>
    public class RibbonThreeRowsLayout : RibbonControlBase
    {
        public enum Position { top, middle, bottom, unset }

        public ObservableCollection<RibbonThirdLabel> TopChildren { get; private set; }
        public ObservableCollection<RibbonThirdLabel> MiddleChildren { get; private set; }
        public ObservableCollection<RibbonThirdLabel> BottomChildren { get; private set; }

        public RibbonThreeRowsLayout()
        {
            StackPanel rows = new StackPanel();
            TopChildren = addRow<RibbonThirdLabel>(rows, RowHeight / 3);
            MiddleChildren = addRow<RibbonThirdLabel>(rows, RowHeight / 3);
            BottomChildren = addRow<RibbonThirdLabel>(rows, RowHeight / 3);
            Content = rows;
        }

        /// <summary>
        /// The row that holds the element, unset where none does.
        /// </summary>
        public Position getPosition(UIElement element)
        {
            // The as cast gives null for an element of any other type, and null is then not found
            // in any row.
            RibbonThirdLabel label = element as RibbonThirdLabel;
            if (TopChildren.Contains(label))
                return Position.top;
            if (MiddleChildren.Contains(label))
                return Position.middle;
            if (BottomChildren.Contains(label))
                return Position.bottom;
            return Position.unset;
        }

        /// <summary>
        /// Adds the label to the given row; with unset it joins none.
        /// </summary>
        public void addRibbonComponent(Position position, IRibbonResizing component)
        {
            // The cast throws InvalidCastException for components that are not RibbonThirdLabel,
            // even when position is unset.
            RibbonThirdLabel label = (RibbonThirdLabel)component;
            if (position == Position.top)
                TopChildren.Add(label);
            else if (position == Position.middle)
                MiddleChildren.Add(label);
            else if (position == Position.bottom)
                BottomChildren.Add(label);
        }
    }
}
