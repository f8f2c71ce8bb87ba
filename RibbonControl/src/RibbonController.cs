using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MelbeLio.WPF.RibbonControl
{
    /// <summary>
    /// Shows a header for each bar of Ribbons in the title hook and the selected bar in the ribbon
    /// hook, and collapses or expands the selected bar's groups to follow the window's width.
    /// </summary>
    public class RibbonController
    {
        private Grid ribbonHook;
        private Window window;
        private StackPanel headers = new StackPanel();
        private RibbonBar selected;

        public ObservableCollection<RibbonBar> Ribbons { get; private set; }

        public RibbonController(Grid ribbonHook, Grid titleHook, Window window)
        {
            this.ribbonHook = ribbonHook;
            this.window = window;
            headers.Orientation = Orientation.Horizontal;
            titleHook.Children.Add(headers);
            Ribbons = new ObservableCollection<RibbonBar>();
            Ribbons.CollectionChanged += new NotifyCollectionChangedEventHandler(Ribbons_CollectionChanged);
            window.SizeChanged += new SizeChangedEventHandler(window_SizeChanged);
        }

        public void addRibbonBar(RibbonBar bar)
        {
            Ribbons.Add(bar);
        }

        /// <summary>
        /// Collapses the selected bar's groups, rightmost first, until the bar fits the width or
        /// every group is collapsed.
        /// </summary>
        public void forceResizeSmallerUpdate(double width)
        {
            if (selected == null)
                return;
            for (int i = selected.Children.Count - 1; i >= 0 && barWidth() > width; i--)
            {
                selected.Children[i].IsCollapsed = true;
            }
        }

        /// <summary>
        /// Expands the selected bar's collapsed groups, leftmost first, while the bar still fits
        /// the width.
        /// </summary>
        public void forceResizeBiggerUpdate(double width)
        {
            if (selected == null)
                return;
            foreach (RibbonGroupBox box in selected.Children)
            {
                if (box.IsCollapsed)
                {
                    box.IsCollapsed = false;
                    if (barWidth() > width)
                    {
                        box.IsCollapsed = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the bar in the ribbon hook and marks its header; null empties the hook.
        /// </summary>
        internal void selectBar(RibbonBar bar)
        {
            if (selected != null)
                selected.IsSelectedTab = false;
            ribbonHook.Children.Clear();
            selected = bar;
            if (bar == null)
                return;
            bar.IsSelectedTab = true;
            ribbonHook.Children.Add(bar);
            if (window.IsLoaded)
                fit(window.ActualWidth);
        }

        internal RibbonBar SelectedBar
        {
            get { return selected; }
        }

        /// <summary>
        /// Every control of every bar, collapsed groups included.
        /// </summary>
        internal List<RibbonControlBase> getControls()
        {
            List<RibbonControlBase> found = new List<RibbonControlBase>();
            foreach (RibbonBar bar in Ribbons)
                findControls(bar, found);
            return found;
        }

        /// <summary>
        /// Walks the logical tree, which reaches bars that are not shown and the controls of a
        /// collapsed group in its popup.
        /// </summary>
        internal static void findControls(object node, List<RibbonControlBase> found)
        {
            DependencyObject element = node as DependencyObject;
            if (element == null)
                return;
            if (element is RibbonControlBase)
                found.Add((RibbonControlBase)element);
            foreach (object child in LogicalTreeHelper.GetChildren(element))
                findControls(child, found);
        }

        private void fit(double width)
        {
            forceResizeSmallerUpdate(width);
            forceResizeBiggerUpdate(width);
        }

        private double barWidth()
        {
            selected.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
            return selected.DesiredSize.Width;
        }

        /// <summary>
        /// Rebuilds the headers in the order of Ribbons. The first bar added is selected, and so
        /// is the first left when the selected bar is removed.
        /// </summary>
        private void Ribbons_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (RibbonBar bar in e.OldItems)
                    bar.Header.MouseLeftButtonUp -= new MouseButtonEventHandler(Header_MouseLeftButtonUp);
            }
            if (e.NewItems != null)
            {
                foreach (RibbonBar bar in e.NewItems)
                    bar.Header.MouseLeftButtonUp += new MouseButtonEventHandler(Header_MouseLeftButtonUp);
            }
            headers.Children.Clear();
            foreach (RibbonBar bar in Ribbons)
                headers.Children.Add(bar.Header);
            if (!Ribbons.Contains(selected))
                selectBar(Ribbons.Count > 0 ? Ribbons[0] : null);
        }

        private void Header_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            foreach (RibbonBar bar in Ribbons)
            {
                if (bar.Header == sender)
                    selectBar(bar);
            }
        }

        private void window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            fit(e.NewSize.Width);
        }
    }
}
