using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using MelbeLio.WPF.RibbonControl;

namespace RibbonDesigner {
    public partial class RibbonTwoRowsLayoutOptions : UserControl {

        private Window1 parentWindow;
        private RibbonTwoRowsLayout b;
        private String varName;

        /// <summary>
        /// The setup matches the three-row panel: one entry per child header, the first
        /// preselected, and handlers attached afterwards so that filling triggers nothing. The
        /// radio buttons are then set once for the preselected child.
        /// </summary>
        public RibbonTwoRowsLayoutOptions(Window1 parentWindow, RibbonTwoRowsLayout b, String varName, TreeViewItem tvItem) {
            InitializeComponent();
            this.parentWindow = parentWindow;
            this.b = b;
            this.varName = varName;

            varTextBox.Text = varName;
 
            for (int i = 0; i < tvItem.Items.Count; i++) {
                TreeViewItem childItem = (TreeViewItem)tvItem.Items[i];
                ListBoxItem item = new ListBoxItem();
                item.Content = childItem.Header;
                childrenElements.Items.Add(item);
                if (i == 0) {
                    childrenElements.SelectedItem = item;
                }
            }
           
            varTextBox.TextChanged += new TextChangedEventHandler(varTextBox_TextChanged);
            childrenElements.SelectionChanged += new SelectionChangedEventHandler(childrenElements_SelectionChanged);
            childrenElements_SelectionChanged(childrenElements, null);
        }

        private void childrenElements_SelectionChanged(object sender, SelectionChangedEventArgs e) {

            if (childrenElements.SelectedItem != null) {
                // Both are cleared, so a child in neither row shows no choice.
                topRadioButton.IsChecked = false;
                bottomRadioButton.IsChecked = false;
                RibbonTwoRowsLayout.Position pos = b.getPosition(parentWindow.getElement(((ListBoxItem)childrenElements.SelectedItem).Content.ToString()));
                if (pos == RibbonTwoRowsLayout.Position.top) {
                    topRadioButton.IsChecked = true;
                }
                else if (pos == RibbonTwoRowsLayout.Position.bottom) {
                    bottomRadioButton.IsChecked = true;
                }
            }
        }

        public void addChild(TreeViewItem tv) {
            ListBoxItem item = new ListBoxItem();
            item.Content = tv.Header;
            childrenElements.Items.Add(item);
        }

        /// <summary>
        /// varName is updated only on success. On any exception the old name is shown again, which
        /// re-enters this handler.
        /// </summary>
        private void varTextBox_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                parentWindow.renameVariable(varName, varTextBox.Text);
                varName = varTextBox.Text;
            }
            catch (Exception ex) {
                MessageBox.Show(parentWindow, "Variable name already exists", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                varTextBox.Text = varName;
            }
        }

        private void topRadioButton_Checked(object sender, RoutedEventArgs e) {
            // The child must be a RibbonHalfButtonGroup or the cast throws. With no child selected
            // nothing moves, and a child already in the top row (checked here only to show its
            // row) keeps its place. Otherwise it leaves the bottom row and joins the top.
            if (childrenElements.SelectedItem == null) {
                return;
            }
            RibbonHalfButtonGroup rhbg = (RibbonHalfButtonGroup)parentWindow.getElement(((ListBoxItem)childrenElements.SelectedItem).Content.ToString());
            if (b.getPosition(rhbg) == RibbonTwoRowsLayout.Position.top) {
                return;
            }
            b.BottomChildren.Remove(rhbg);
            b.TopChildren.Add(rhbg);
        }

        private void bottomRadioButton_Checked(object sender, RoutedEventArgs e) {
            // This mirrors the top case: the child leaves the top row and joins the bottom.
            if (childrenElements.SelectedItem == null) {
                return;
            }
            RibbonHalfButtonGroup rhbg = (RibbonHalfButtonGroup)parentWindow.getElement(((ListBoxItem)childrenElements.SelectedItem).Content.ToString());
            if (b.getPosition(rhbg) == RibbonTwoRowsLayout.Position.bottom) {
                return;
            }
            b.TopChildren.Remove(rhbg);
            b.BottomChildren.Add(rhbg);
        }
    }
}
