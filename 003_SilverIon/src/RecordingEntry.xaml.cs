/*
 * Displays one recorded clip as a row with its start time and length, a size label, a lock icon
 * and a selection checkbox, and lets the user save the clip through its link. The constructor
 * converts the times to local or universal time once and takes the clip name from the last path
 * segment of the file name. The tooltip text is built when the tooltip opens, so it shows the
 * current lock state and any alarms.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using SilverIon.Helpers;

namespace SilverIon
{
    public partial class RecordingEntry : UserControl
    {
        private string m_Filename;
        private string m_ClipName;
        private DateTime m_Start;
        private DateTime m_End;
        private long m_Size;
        private bool m_IsLocked;
        private bool m_UseLocalTime;
        private List<IonAPIClipAlarm> m_Alarms;

        public RecordingEntry(string filename, DateTime start, DateTime end, long size, bool isLocked, bool useLocalTime, List<IonAPIClipAlarm> alarms)
        {
            this.InitializeComponent();

            m_Filename = filename;
            m_Size = size;
            m_IsLocked = isLocked;
            m_UseLocalTime = useLocalTime;

            if (m_UseLocalTime)
            {
                m_Start = start.ToLocalTime();
                m_End = end.ToLocalTime();
            }
            else
            {
                m_Start = start.ToUniversalTime();
                m_End = end.ToUniversalTime();
            }

            // For example, "rec/day1/clip1.asf" gives "clip1.asf"; a name without '/' is kept
            // whole.
            string[] tok = filename.Split('/');
            m_ClipName = tok[tok.Length - 1];

            m_hlClipName.Content = string.Format(SilverIon.Resources.Strings.RECORDING_CLIPENTRY, m_Start.ToLongTimeString(), (m_End - m_Start).ToString());
            // new Uri(string) throws for a relative string, so the file name must be an absolute
            // URI. The click handler reads this URI back from Tag.
            m_hlClipName.Tag = new Uri(filename);

            m_lblSize.Text = Size;
            Locked = m_IsLocked;

            m_Alarms = alarms;
        }

        #region Properties
        public string FileName
        {
            get { return m_Filename; }
        }

        public string ClipName
        {
            get { return m_ClipName; }
        }

        /// <summary>
        /// Integer division truncates, and the tests use &gt;, so exactly 1024 stays "1024B". For
        /// example, 5,000,000 becomes 4882 and then "4MB".
        /// </summary>
        public string Size
        {
            get
            {
                long value = m_Size;
                string suffix = "B";
                if (value > 1024)
                {
                    value /= 1024;
                    suffix = "KB";
                }
                if (value > 1024)
                {
                    value /= 1024;
                    suffix = "MB";
                }
                return value.ToString() + suffix;
            }
        }

        public bool Locked
        {
            get { return m_IsLocked; }
            set 
            { 
                m_IsLocked = value;
                if (m_IsLocked)
                {
                    var path = new Uri("Images/lock.png", UriKind.Relative);
                    var bmp = new BitmapImage(path);
                    m_imgLock.Source = bmp;
                }
                else
                {
                    // An empty bitmap clears the lock icon for unlocked clips.
                    var bmp = new BitmapImage();
                    m_imgLock.Source = bmp; 
                }
            }
        }
        public bool Selected
        {
            // IsChecked is a nullable bool, and .Value throws if the checkbox is ever
            // indeterminate.
            get { return m_chkSelected.IsChecked.Value; }
            set { m_chkSelected.IsChecked = value; }
        }
        
        #endregion
        
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // Size is argument 4 and the Yes/No lock flag is argument 3, so the text reads Size
            // before Is Locked.
            builder.AppendFormat("Clip: {0}, Start: {1}, End: {2}, Size: {4}, Is Locked: {3}",
                ClipName, m_Start.ToString("yyyy-MM-dd HH:mm:ss"), m_End.ToString("yyyy-MM-dd HH:mm:ss"), Locked ? "Yes" : "No", Size);
            if (m_Alarms != null && m_Alarms.Count > 0)
            {
                builder.AppendLine();
                foreach (var alarm in m_Alarms)
                    builder.AppendLine(string.Format("{0}, Date: {1}, State: {2}", alarm.Name, alarm.Date.ToString("yyyy-MM-dd HH:mm:ss"), (alarm.State ? "On" : "Off")));
            }

            return builder.ToString();
        }

        private void m_hlClipName_Click(object sender, RoutedEventArgs e)
        {
            // Saves from the URI stored in Tag, offering only .asf files and passing the size in
            // bytes.
            FileHelper.SaveAs((e.OriginalSource as HyperlinkButton).Tag as Uri, "All Files|*.asf", m_Size);
        }

        private void ToolTip_Opened(object sender, RoutedEventArgs e)
        {
            m_ToolTipClipInfo.Content = ToString();
        }
    }
}
