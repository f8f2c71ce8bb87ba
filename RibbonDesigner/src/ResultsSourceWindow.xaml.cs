using System;
using System.Windows;

namespace RibbonDesigner {
    /// <summary>
    /// Shows the generated source read-only, so that it can be selected and copied.
    /// </summary>
    public partial class ResultsSourceWindow : Window {
        public ResultsSourceWindow(String source) {
            InitializeComponent();
            sourceTextBox.Text = source;
        }
    }
}
