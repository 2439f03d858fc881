/*
 * Download progress panel: the constructor builds its label from the file name and a size scaled
 * to B, KB or MB, and Percentage reads and writes the progress bar value.
 */
using System.Windows;
using System.Windows.Controls;

namespace SilverIon
{
    public partial class DownloadProgress : UserControl
    {
        public DownloadProgress(string filename,long filesize)
        {
            InitializeComponent();
            string sizeUnit = "B";
            // Integer division truncates at each step: 5,000,000 bytes becomes 4882 KB, then 4 MB.
            if(filesize > 1024 )
            {
                filesize /= 1024;
                sizeUnit = "KB";
            }
            if (filesize > 1024)
            {
                filesize /= 1024;
                sizeUnit = "MB";
            }
            // A size of zero or less is treated as unknown, so the bar runs indeterminate and the
            // label omits the size.
            if (filesize <= 0)
            {
                this.m_lblOperation.Text = string.Format("Downloading {0}...", filename);
                this.m_barProgress.IsIndeterminate = true;
            }
            else
            {
                this.m_lblOperation.Text = string.Format("Downloading {0} ({1}{2})...", filename, filesize, sizeUnit);
            }            
        }

        public int Percentage
        {
            get
            {
                return (int)this.m_barProgress.Value;
            }
            set
            {
                this.m_barProgress.Value = value;
            }
        }

        public bool DialogResult { get { return true; } }
    }
}
