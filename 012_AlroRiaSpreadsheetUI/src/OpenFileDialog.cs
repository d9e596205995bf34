using System.IO;
using System.Windows;

namespace AlroRia.UI
{
    /// <summary>
    /// The file open dialog of the spreadsheet's commands, handing on to the system's dialog.
    /// </summary>
    public class OpenFileDialog
    {
        private readonly Microsoft.Win32.OpenFileDialog _dialog = new Microsoft.Win32.OpenFileDialog();

        public bool RestoreDirectory
        {
            get { return _dialog.RestoreDirectory; }
            set { _dialog.RestoreDirectory = value; }
        }

        public string InitialDirectory
        {
            get { return _dialog.InitialDirectory; }
            set { _dialog.InitialDirectory = value; }
        }

        public string DefaultExt
        {
            get { return _dialog.DefaultExt; }
            set { _dialog.DefaultExt = value; }
        }

        public string Filter
        {
            get { return _dialog.Filter; }
            set { _dialog.Filter = value; }
        }

        public string FileName
        {
            get { return _dialog.FileName; }
        }

        public bool? ShowDialog()
        {
            return _dialog.ShowDialog();
        }

        /// <summary>
        /// With a null owner the dialog has no owner window.
        /// </summary>
        public bool? ShowDialog(Window owner)
        {
            return owner == null ? _dialog.ShowDialog() : _dialog.ShowDialog(owner);
        }

        /// <summary>
        /// Opens the chosen file read-only.
        /// </summary>
        public Stream OpenFile()
        {
            return _dialog.OpenFile();
        }
    }
}
