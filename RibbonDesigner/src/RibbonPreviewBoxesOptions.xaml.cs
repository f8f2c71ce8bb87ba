/*
 * Edits one RibbonPreviewBoxes control from a side panel. Its variable name, text and image are
 * shown on construction, and later edits in the boxes or a chosen PNG are written straight back to
 * the control. The parent Window1 performs renames, and varName remembers the last name it
 * accepted so that each rename starts from it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using MelbeLio.WPF.RibbonControl;

namespace RibbonDesigner {
    public partial class RibbonPreviewBoxesOptions : UserControl {

        private Window1 parentWindow;
        private RibbonPreviewBoxes b;
        /// <summary>
        /// Name last accepted by renameVariable; used as the old name of the next rename and
        /// restored after a rejected one.
        /// </summary>
        private String varName;

        public RibbonPreviewBoxesOptions(Window1 parentWindow, RibbonPreviewBoxes b, String varName) {
            InitializeComponent();
            this.parentWindow = parentWindow;
            this.b = b;
            this.varName = varName;

            varTextBox.Text = varName;
            nameTextBox.Text = b.Text;

            // Without an image the preview stays empty; with one, the preview shows a clone, not
            // the control's own object.
            if (b.Image != null) {
                previewImage.Source = b.Image.Clone();
            }
            

            // Attached only now, so that filling the boxes above does not trigger a rename or a
            // text write-back.
            varTextBox.TextChanged += new TextChangedEventHandler(varTextBox_TextChanged);
            nameTextBox.TextChanged += new TextChangedEventHandler(nameTextBox_TextChanged);

        }

        private void nameTextBox_TextChanged(object sender, TextChangedEventArgs e) {
            b.Text = nameTextBox.Text;
        }

        private void varTextBox_TextChanged(object sender, TextChangedEventArgs e) {

            // varName is updated only after a successful rename; on any exception the box goes
            // back to it and the error is reported as a duplicate name.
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
                    // Only .png files are offered, starting in the current directory; the preview
                    // and the control get separate clones of the image, and any failure shows an
                    // error box instead.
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
