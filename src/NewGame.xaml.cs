/*
 * Lets the user choose an existing file, typed or picked through a file dialog, and closes with a
 * true dialog result only on OK. OK is enabled only while the typed path names an existing file.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace InteractiveJewels
{
    /// <summary>
    /// Interaction logic for NewGame.xaml
    /// </summary>
    public partial class NewGame : Window
    {
        OpenFileDialog dlg;

        public NewGame()
        {
            InitializeComponent();
            dlg = new OpenFileDialog();
            dlg.CheckFileExists = true;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Writing the chosen path into the box raises TextChanged, which re-checks whether OK
            // should be enabled.
            if (dlg.ShowDialog() == true)
                fileName.Text = dlg.FileName;
        }

        private void fileName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This is checked on every keystroke, so a partly typed path disables OK.
            OKButton.IsEnabled = File.Exists(fileName.Text);
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
