using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using MelbeLio.WPF.RibbonControl;

namespace RibbonDesigner {
    public partial class RibbonThreeRowsLayoutOptions : UserControl {

        private Window1 parentWindow;
        private RibbonThreeRowsLayout b;
        private String varName;

        /// <summary>
        /// Builds the panel for a three-row layout. It makes one list entry per child of tvItem
        /// from that child's header and preselects the first entry.
        /// </summary>
        public RibbonThreeRowsLayoutOptions(Window1 parentWindow, RibbonThreeRowsLayout b, String varName, TreeViewItem tvItem) {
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
           
            // Handlers are attached only after the fields are filled, so the initial text does not
            // rename the variable; the radio buttons are then set once for the preselected child.
            varTextBox.TextChanged += new TextChangedEventHandler(varTextBox_TextChanged);
            childrenElements.SelectionChanged += new SelectionChangedEventHandler(childrenElements_SelectionChanged);
            childrenElements_SelectionChanged(childrenElements, null);
        }

        private void childrenElements_SelectionChanged(object sender, SelectionChangedEventArgs e) {

            if (childrenElements.SelectedItem != null) {
                // All three are cleared first, so a child found in no row leaves none checked.
                // Setting one to true also runs its Checked handler, which leaves a child that is
                // already in that row where it is.
                topRadioButton.IsChecked = false;
                middleRadioButton.IsChecked = false;
                bottomRadioButton.IsChecked = false;
                // The child is looked up by the entry's text, so entries must match names that
                // getElement knows.
                RibbonThreeRowsLayout.Position pos = b.getPosition(parentWindow.getElement(((ListBoxItem)childrenElements.SelectedItem).Content.ToString()));
                if (pos == RibbonThreeRowsLayout.Position.top) {
                    topRadioButton.IsChecked = true;
                }
                else if (pos == RibbonThreeRowsLayout.Position.middle) {
                    middleRadioButton.IsChecked = true;
                }
                else if (pos == RibbonThreeRowsLayout.Position.bottom) {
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
        /// varName changes only after renameVariable succeeds. Any exception is treated as a name
        /// clash, and restoring the text re-enters this handler with the old name.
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
            // With no child selected nothing moves, and a child already in this row (checked here
            // only to show its row) keeps its place. Removing the child from all three rows first
            // keeps it in exactly one row. Only RibbonThirdLabel children can be placed; any other
            // type fails the cast.
            if (childrenElements.SelectedItem == null) {
                return;
            }
            RibbonControlBase rcb = (RibbonControlBase)parentWindow.getElement(((ListBoxItem)childrenElements.SelectedItem).Content.ToString());
            if (b.getPosition(rcb) == RibbonThreeRowsLayout.Position.top) {
                return;
            }
            b.TopChildren.Remove((RibbonThirdLabel)rcb);
            b.MiddleChildren.Remove((RibbonThirdLabel)rcb);
            b.BottomChildren.Remove((RibbonThirdLabel)rcb);
            b.TopChildren.Add((RibbonThirdLabel)rcb);
        }

        private void middleRadioButton_Checked(object sender, RoutedEventArgs e) {
            if (childrenElements.SelectedItem == null) {
                return;
            }
            RibbonControlBase rcb = (RibbonControlBase)parentWindow.getElement(((ListBoxItem)childrenElements.SelectedItem).Content.ToString());
            if (b.getPosition(rcb) == RibbonThreeRowsLayout.Position.middle) {
                return;
            }
            b.TopChildren.Remove((RibbonThirdLabel)rcb);
            b.MiddleChildren.Remove((RibbonThirdLabel)rcb);
            b.BottomChildren.Remove((RibbonThirdLabel)rcb);
            b.MiddleChildren.Add((RibbonThirdLabel)rcb);
        }

        private void bottomRadioButton_Checked(object sender, RoutedEventArgs e) {
            if (childrenElements.SelectedItem == null) {
                return;
            }
            RibbonControlBase rcb = (RibbonControlBase)parentWindow.getElement(((ListBoxItem)childrenElements.SelectedItem).Content.ToString());
            if (b.getPosition(rcb) == RibbonThreeRowsLayout.Position.bottom) {
                return;
            }
            b.TopChildren.Remove((RibbonThirdLabel)rcb);
            b.MiddleChildren.Remove((RibbonThirdLabel)rcb);
            b.BottomChildren.Remove((RibbonThirdLabel)rcb);
            b.BottomChildren.Add((RibbonThirdLabel)rcb);
        }



    }
}
