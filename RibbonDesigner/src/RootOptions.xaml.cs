using System.Windows;
using System.Windows.Controls;

namespace RibbonDesigner {
    /// <summary>
    /// Interaction logic for RootOptions.xaml
    /// </summary>
    public partial class RootOptions : UserControl {
        /// <summary>
        /// The root element has no options, so this panel is left empty.
        /// </summary>
        public RootOptions() {
            InitializeComponent();
        }
    }
}
