/*
 * Edits a RibbonBar's text and its variable name from two text boxes. Text edits are copied
 * straight to the bar. Variable edits go through the parent window's renameVariable, and varName
 * tracks the last name it accepted, so the next rename starts from that name.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using MelbeLio.WPF.RibbonControl;

namespace RibbonDesigner {
    public partial class RibbonBarOptions : UserControl {

        private Window1 parentWindow;
        private RibbonBar b;
        private String varName;

        /// <summary>
        /// Fields are filled before the handlers are attached, so opening the panel changes
        /// nothing on the bar.
        /// </summary>
        public RibbonBarOptions(Window1 parentWindow, RibbonBar b, String varName) {
            InitializeComponent();
            this.parentWindow = parentWindow;
            this.b = b;
            this.varName = varName;

            varTextBox.Text = varName;
            nameTextBox.Text = b.Text;

            varTextBox.TextChanged += new TextChangedEventHandler(varTextBox_TextChanged);
            nameTextBox.TextChanged += new TextChangedEventHandler(nameTextBox_TextChanged);
        }

        private void nameTextBox_TextChanged(object sender, TextChangedEventArgs e) {
            b.Text = nameTextBox.Text;
        }

        private void varTextBox_TextChanged(object sender, TextChangedEventArgs e) {

            // Each keystroke is a rename from the last accepted name, and varName moves on only if
            // renameVariable returns without throwing; typing "b" after "a" renames a to ab.
            try {
                parentWindow.renameVariable(varName, varTextBox.Text);
                varName = varTextBox.Text;
            }
            catch (Exception ex) {
                MessageBox.Show(parentWindow, "Variable name already exists", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                // On any exception the box is set back to the last accepted name, which raises
                // TextChanged again with that name.
                varTextBox.Text = varName;
            }
        }

    }
}
