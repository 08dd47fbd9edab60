/*
 * Saves the listBox control's state through a Telerik PersistenceManager into a user-chosen XML
 * file, and restores it from such a file. The one manager created in the constructor is shared by
 * both button handlers.
 */
using System.Windows;

namespace WPFTest {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {
        Telerik.Windows.Persistence.PersistenceManager manager;

        public MainWindow() {
            InitializeComponent();
            manager = new Telerik.Windows.Persistence.PersistenceManager();
            manager.AllowCrossVersion = true;
        }

        /// <summary>
        /// Copies from the input's current position in 8 KB chunks, writing only the bytes each
        /// Read returned.
        /// </summary>
        public static void CopyStream(System.IO.Stream input, System.IO.Stream output) {
            byte[] buffer = new byte[8 * 1024];
            int len;
            // Read returns 0 only at end of stream, which ends the loop.
            while ((len = input.Read(buffer, 0, buffer.Length)) > 0) {
                output.Write(buffer, 0, len);
            }
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e) {
            // The state is captured before the dialog opens, so it is serialized even when the
            // user cancels.
            System.IO.Stream s = manager.Save(listBox);

            var saveDialog = new Microsoft.Win32.SaveFileDialog();
            saveDialog.DefaultExt = "xml";
            saveDialog.Filter = "test files|*.xml|All Files (*.*)|*.*";
            saveDialog.FileName = "test.xml";

            if (saveDialog.ShowDialog() == true) {
                // File.Create truncates an existing file of that name.
                using (var file = System.IO.File.Create(saveDialog.FileName)) {
                    CopyStream(s, file);
                }
            }
        }

        private void LoadButton_Click(object sender, RoutedEventArgs e) {
            var openDialog = new Microsoft.Win32.OpenFileDialog();
            openDialog.Multiselect = false;
            openDialog.Filter = "test (.xml)|*.xml|All Files (*.*)|*.*";

            if (openDialog.ShowDialog() == true) {
                using (System.IO.FileStream input = System.IO.File.OpenRead(openDialog.FileName)) {
                    // The file stays open only for the duration of Load.
                    manager.Load(listBox, input);
                }
            }
        }
    }
}
