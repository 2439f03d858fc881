// Stands in for Silverlight's System.Windows.Controls.OpenFileDialog and SaveFileDialog, shown through the
// WPF (Microsoft.Win32) dialogs: the opened file is given as a FileInfo, the saved one is opened by OpenFile.
using System.IO;

namespace System.Windows.Controls
{
    public sealed class OpenFileDialog
    {
        public string Filter { get; set; }
        public bool Multiselect { get; set; }
        public FileInfo File { get; private set; }

        /// <summary>
        /// This stub shows the dialog from any code, unlike Silverlight, which throws a
        /// SecurityException when ShowDialog is not called from a user-initiated handler such as a
        /// click.
        /// </summary>
        public bool? ShowDialog()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = Filter, Multiselect = Multiselect };
            bool? result = dialog.ShowDialog();
            File = result == true ? new FileInfo(dialog.FileName) : null;
            return result;
        }
    }

    public sealed class SaveFileDialog
    {
        private string m_FileName;

        public string Filter { get; set; }
        public string DefaultFileName { get; set; }
        public string SafeFileName { get { return m_FileName == null ? null : Path.GetFileName(m_FileName); } }

        public bool? ShowDialog()
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = Filter, FileName = DefaultFileName };
            bool? result = dialog.ShowDialog();
            m_FileName = result == true ? dialog.FileName : null;
            return result;
        }

        public Stream OpenFile()
        {
            if (m_FileName == null)
                throw new InvalidOperationException("No file was chosen.");
            return new FileStream(m_FileName, FileMode.Create, FileAccess.ReadWrite);
        }
    }
}
