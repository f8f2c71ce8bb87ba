/*
 * Lays out half-height controls in a horizontal row inside one bordered box. Children is handed,
 * with the panel, to the base class's mirror. A CollectionChanged handler also subscribes each
 * added child's Selected event and unsubscribes each removed one's. When a child raises Selected
 * and EnforceSelectOne is true, every other child's IsSelected is cleared, so the group acts like
 * a set of radio buttons.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Half-height controls side by side in one border. With EnforceSelectOne, selecting one
    /// clears the others.
    /// </summary>
    public class RibbonHalfButtonGroup : RibbonControlBase
    {
        private Border border = new Border();

        public ObservableCollection<RibbonControlBase> Children { get; private set; }
        public bool EnforceSelectOne { get; set; }

        public RibbonHalfButtonGroup()
        {
            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Horizontal;
            Children = new ObservableCollection<RibbonControlBase>();
            mirror(Children, panel);
            // Keeps one Selected handler per child in Children.
            Children.CollectionChanged += new NotifyCollectionChangedEventHandler(Children_CollectionChanged);
            border.Child = panel;
            border.BorderThickness = new Thickness(1);
            border.CornerRadius = new CornerRadius(2);
            border.Margin = new Thickness(2, 1, 2, 1);
            // The box hugs its buttons instead of stretching across the row.
            border.HorizontalAlignment = HorizontalAlignment.Left;
            Content = border;
            updateLook();
        }

        public void addComponent(IRibbonHalfControl component)
        {
            // The cast throws InvalidCastException unless the component is a RibbonControlBase.
            Children.Add((RibbonControlBase)component);
        }

        protected override void updateLook()
        {
            // The base repaints the shared parts first; only the border is specific to this
            // control.
            base.updateLook();
            border.BorderBrush = RibbonStyleHandler.GroupBorder;
        }

        private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Unsubscribing uses a new delegate for the same method, which removes the one added
            // earlier.
            if (e.OldItems != null)
            {
                foreach (RibbonControlBase child in e.OldItems)
                    child.Selected -= new EventHandler(child_Selected);
            }
            if (e.NewItems != null)
            {
                foreach (RibbonControlBase child in e.NewItems)
                    child.Selected += new EventHandler(child_Selected);
            }
        }

        private void child_Selected(object sender, EventArgs e)
        {
            // With EnforceSelectOne false, a selection leaves the other children alone.
            if (EnforceSelectOne)
            {
                foreach (RibbonControlBase child in Children)
                {
                    // Compares references: the child that raised Selected keeps its state.
                    if (child != sender)
                        child.IsSelected = false;
                }
            }
        }
    }
}
