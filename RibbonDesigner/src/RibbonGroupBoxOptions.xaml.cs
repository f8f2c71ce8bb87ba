/*
 * Edits one RibbonGroupBox from a side panel. The constructor copies its variable name, text and
 * label-button flag into the controls, then attaches handlers that write each change back. Renames
 * go through the parent Window1, with varName holding the last accepted name.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using MelbeLio.WPF.RibbonControl;

namespace RibbonDesigner {
    /// <summary>
    /// Interaction logic for RibbonGroupBoxOptions.xaml
    /// </summary>
    public partial class RibbonGroupBoxOptions : UserControl {

        private Window1 parentWindow;
        private RibbonGroupBox b;
        private String varName;

        public RibbonGroupBoxOptions(Window1 parentWindow, RibbonGroupBox b, String varName) {
            InitializeComponent();
            this.parentWindow = parentWindow;
            this.b = b;
            this.varName = varName;

            varTextBox.Text = varName;
            nameTextBox.Text = b.Text;

            labelButtonCheckBox.IsChecked = b.ShowLabelButton;
            
            // Handlers are attached after the controls are filled, so setting the initial values
            // causes no rename and no write-back.
            varTextBox.TextChanged += new TextChangedEventHandler(varTextBox_TextChanged);
            nameTextBox.TextChanged += new TextChangedEventHandler(nameTextBox_TextChanged);
            // Checked and Unchecked share one handler, which copies the box's current state, so
            // either toggle keeps ShowLabelButton in step.
            labelButtonCheckBox.Checked += new RoutedEventHandler(labelButtonCheckBox_Checked);
            labelButtonCheckBox.Unchecked += new RoutedEventHandler(labelButtonCheckBox_Checked);
        }

        private void nameTextBox_TextChanged(object sender, TextChangedEventArgs e) {
            b.Text = nameTextBox.Text;
        }

        private void varTextBox_TextChanged(object sender, TextChangedEventArgs e) {

            // If renameVariable throws, varName is left unchanged and the box is reset to it; any
            // exception is shown as a duplicate name.
            try {
                parentWindow.renameVariable(varName, varTextBox.Text);
                varName = varTextBox.Text;
            }
            catch (Exception ex) {
                MessageBox.Show(parentWindow, "Variable name already exists", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                varTextBox.Text = varName;
            }
        }

        private void labelButtonCheckBox_Checked(object sender, RoutedEventArgs e) {
            b.ShowLabelButton = labelButtonCheckBox.IsChecked.Value;
        }

    }
}
