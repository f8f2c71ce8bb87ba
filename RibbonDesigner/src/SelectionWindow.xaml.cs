using System;
using System.Collections.Generic;
using System.Windows;

namespace RibbonDesigner {
    /// <summary>
    /// A dialog that lists the given strings and lets one be chosen.
    /// </summary>
    public partial class SelectionWindow : Window {

        private bool result = true;

        public SelectionWindow(List<string> choices) {
            InitializeComponent();
            foreach (string choice in choices) {
                choicesListBox.Items.Add(choice);
            }
        }

        /// <summary>
        /// The chosen string, or null when none was chosen.
        /// </summary>
        public String Value {
            get { return (String)choicesListBox.SelectedItem; }
        }

        /// <summary>
        /// False once a string was chosen and confirmed; true when the dialog was closed or
        /// cancelled.
        /// </summary>
        public bool Result {
            get { return result; }
        }

        /// <summary>
        /// Confirming with nothing chosen says so and keeps the dialog open.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e) {
            if (choicesListBox.SelectedItem == null) {
                MessageBox.Show(this, "No component selected", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            result = false;
            Close();
        }
    }
}
