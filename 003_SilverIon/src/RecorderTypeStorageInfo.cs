/*
 * Stores the storage settings for one recorder type and tells listeners through
 * INotifyPropertyChanged when the enabled flag or the allowed percentage is assigned. The allowed
 * size is computed on each read from TotalSize and that percentage, so it raises no notification
 * of its own.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace SilverIon
{
    public class RecorderTypeStorageInfo : INotifyPropertyChanged
    {
        private bool m_RecordingEnabled;
        public bool RecordingEnabled
        {
            get
            {
                return this.m_RecordingEnabled;
            }
            set
            {
                this.m_RecordingEnabled = value;
                // Raises the notification on every assignment, even when the value is unchanged.
                this.OnPropertyChanged("RecordingEnabled");
            }
        }

        public static readonly DependencyProperty RecordingEnabledProperty = DependencyProperty.Register("RecordingEnabled", typeof(bool), typeof(RecorderTypeStorageInfo),null);


        private double m_RecordingAllowedPercent;
        public double RecordingAllowedPercent
        {
            get
            {
                return this.m_RecordingAllowedPercent;
            }
            set
            {
                this.m_RecordingAllowedPercent = value;
                this.OnPropertyChanged("RecordingAllowedPercent");
            }
        }

        public double RecordingAllowedSize
        {
            get
            {
                // Computes TotalSize times the percentage over 100, so TotalSize 500 with 20
                // percent gives 100. The percentage is not clamped, so values above 100 exceed
                // TotalSize.
                return this.TotalSize * (this.m_RecordingAllowedPercent / 100d);
            }
        }

        public static readonly DependencyProperty RecordingAllowedPercentProperty = DependencyProperty.Register("RecordingAllowedPercent", typeof(double),typeof(RecorderTypeStorageInfo),null);


        public string RecorderType = string.Empty;

        /// <summary>
        /// These plain fields raise no change notification when set.
        /// </summary>
        public Double TotalSize;
        public Double ArchiveSize;

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(String info)
        {
            // Copying the handler to a local keeps the null check and the call on the same
            // delegate if a subscriber detaches in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
