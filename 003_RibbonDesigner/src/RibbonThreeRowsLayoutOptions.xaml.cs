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
           
            // Handlers are attached only after the fields are filled, so the initial text and
            // selection neither rename the variable nor set the radio buttons.
            varTextBox.TextChanged += new TextChangedEventHandler(varTextBox_TextChanged);
            childrenElements.SelectionChanged += new SelectionChangedEventHandler(childrenElements_SelectionChanged);
        }

        private void childrenElements_SelectionChanged(object sender, SelectionChangedEventArgs e) {

            if (childrenElements.SelectedItem != null) {
                // All three are cleared first, so a child found in no row leaves none checked.
                // Setting one to true also runs its Checked handler.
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
            // Removing the child from all three rows first keeps it in exactly one row. Only
            // RibbonThirdLabel children can be placed; any other type fails the cast.
            RibbonControlBase rcb = (RibbonControlBase)parentWindow.getElement(((ListBoxItem)childrenElements.SelectedItem).Content.ToString());
            b.TopChildren.Remove((RibbonThirdLabel)rcb);
            b.MiddleChildren.Remove((RibbonThirdLabel)rcb);
            b.BottomChildren.Remove((RibbonThirdLabel)rcb);
            b.TopChildren.Add((RibbonThirdLabel)rcb);
        }

        private void middleRadioButton_Checked(object sender, RoutedEventArgs e) {
            RibbonControlBase rcb = (RibbonControlBase)parentWindow.getElement(((ListBoxItem)childrenElements.SelectedItem).Content.ToString());
            b.TopChildren.Remove((RibbonThirdLabel)rcb);
            b.MiddleChildren.Remove((RibbonThirdLabel)rcb);
            b.BottomChildren.Remove((RibbonThirdLabel)rcb);
            b.MiddleChildren.Add((RibbonThirdLabel)rcb);
        }

        private void bottomRadioButton_Checked(object sender, RoutedEventArgs e) {
            RibbonControlBase rcb = (RibbonControlBase)parentWindow.getElement(((ListBoxItem)childrenElements.SelectedItem).Content.ToString());
            b.TopChildren.Remove((RibbonThirdLabel)rcb);
            b.MiddleChildren.Remove((RibbonThirdLabel)rcb);
            b.BottomChildren.Remove((RibbonThirdLabel)rcb);
            b.BottomChildren.Add((RibbonThirdLabel)rcb);
        }



    }
}
