/*
 * Saves and restores the quick access toolbar's buttons as a text file holding one GUID per line,
 * in the process's current working directory. The save handler writes the toolbar's current
 * control IDs in order. The load handler reads the lines back, parses each one as a Guid, and
 * passes the list to the toolbar together with the ribbon controller so it can rebuild its
 * buttons. Both handlers use the same file path and show any exception in a message box instead of
 * passing it on.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using MelbeLio.WPF.RibbonControl;
using System.Collections.Generic;

namespace RibbonDemonstration
{
    /// <summary>
    /// Interaction logic for QATPersistanceButtons.xaml
    /// </summary>
    public partial class QATPersistanceButtons : UserControl
    {
        private QuickAccessToolbar toolbar;
        private RibbonController controller;

        /// <summary>
        /// The controller is kept only so the load handler can hand it to the toolbar when
        /// rebuilding buttons.
        /// </summary>
        public QATPersistanceButtons(RibbonController controller, QuickAccessToolbar toolbar)
        {
            InitializeComponent();
            this.controller = controller;
            this.toolbar = toolbar;
        }

        private void saveButton_Click(object sender, RoutedEventArgs e)
        {
            StreamWriter write = null;
            try
            {
                // This StreamWriter constructor overwrites any existing file, so each save
                // replaces the previous list.
                write = new StreamWriter(Environment.CurrentDirectory + "\\qat.config");
                write.AutoFlush = true;
                List<Guid> buttons = toolbar.getCurrentButtonControlIDs();
                for (int n = 0; n < buttons.Count; n++)
                    write.WriteLine(buttons[n].ToString());

                write.Flush();
            }
            catch (Exception error)
            {
                MessageBox.Show("Failed to save file " + error.ToString(), "Error", MessageBoxButton.OK);
            }
            finally
            {
                // Closing happens in finally so the file handle is released even when writing
                // throws partway through.
                if (write != null)
                    write.Close();
            }
        }

        private void loadButton_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("This only works for clipboard group QAT buttons, anything other will be ignore.\r\n\r\nBasically I havn't added a value to .ControlID to all the controls", "Warning", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            StreamReader read = null;

            try
            {
                read = new StreamReader(Environment.CurrentDirectory + "\\qat.config");

                List<Guid> buttons = new List<Guid>();

                while (!read.EndOfStream)
                {
                    // A malformed or blank line makes the Guid constructor throw, which skips
                    // loadButtons and leaves the toolbar as it was.
                    buttons.Add(new Guid(read.ReadLine()));
                }
                toolbar.loadButtons(buttons, controller);
            }
            catch (Exception error)
            {
                MessageBox.Show("Failed to load file " + error.ToString(), "Error", MessageBoxButton.OK);
            }
            finally
            {
                if (read != null)
                    read.Close();
            }
        }
    }
}
