/*
 * Edits one RibbonDoubleButton from a side panel. The constructor fills the variable-name box, the
 * text box and the image preview from the button, and the handlers then write each edit straight
 * back to it. Variable renames go through the parent Window1, and varName tracks the last name it
 * accepted so that the next rename starts from it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using MelbeLio.WPF.RibbonControl;

namespace RibbonDesigner {
    public partial class RibbonDoubleButtonOptions : UserControl {

        private Window1 parentWindow;
        private RibbonDoubleButton b;
        /// <summary>
        /// Last variable name the parent window accepted; it is both the old name passed to
        /// renameVariable and the value restored after a failed rename.
        /// </summary>
        private String varName; 

        public RibbonDoubleButtonOptions(Window1 parentWindow, RibbonDoubleButton b, String varName) {
            InitializeComponent();
            this.parentWindow = parentWindow;
            this.b = b;
            this.varName = varName;

            varTextBox.Text = varName;
            nameTextBox.Text = b.Text;

            // A button with no image leaves the preview empty; otherwise the preview gets its own
            // clone rather than the button's image object.
            if (b.Image != null) {
                previewImage.Source = b.Image.Clone();
            }

            // Handlers are attached only after the boxes are filled, so loading the initial values
            // neither renames the variable nor writes the text back.
            varTextBox.TextChanged += new TextChangedEventHandler(varTextBox_TextChanged);
            nameTextBox.TextChanged += new TextChangedEventHandler(nameTextBox_TextChanged);
        }

        private void nameTextBox_TextChanged(object sender, TextChangedEventArgs e) {
            b.Text = nameTextBox.Text;
        }

        private void varTextBox_TextChanged(object sender, TextChangedEventArgs e) {

            // varName changes only after renameVariable returns, so when it throws the box is
            // reset to the last accepted name; every exception is reported as a duplicate name.
            try {
                parentWindow.renameVariable(varName, varTextBox.Text);
                varName = varTextBox.Text;
            }
            catch (Exception ex) {
                MessageBox.Show(parentWindow, "Variable name already exists", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                varTextBox.Text = varName;
            }
        }

        private void imageButton_Click(object sender, RoutedEventArgs e) {
            try {
                System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                openFileDialog.Filter = "Portable Network Graphics (*.png)|*.png";
                openFileDialog.InitialDirectory = System.Environment.CurrentDirectory;
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    // The preview and the button each get a separate clone of the loaded PNG; a
                    // failure in the dialog or while loading the image shows one error box.
                    ImageSource img = new BitmapImage(new Uri(openFileDialog.FileName, UriKind.RelativeOrAbsolute));
                    previewImage.Source = img.Clone();
                    b.Image = img.Clone();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(parentWindow, "Error loading image", "Error", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK);
            }
        }

    }
}
