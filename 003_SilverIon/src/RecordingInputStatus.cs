/*
 * Holds the display state of one recording input for data binding. Setting Name or Status raises
 * PropertyChanged, and Status turns a raw recording mode into a localized label.
 * RecordingInputList is an observable collection of these items, so a bound list also sees
 * additions and removals.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SilverIon
{
    public class RecordingInputStatus : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(RecordingInputStatus), null);
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
                NotifyPropertyChanged("Name");

            }
        }
        public static readonly DependencyProperty StatusProperty = DependencyProperty.Register("Status", typeof(string), typeof(RecordingInputStatus), null);
       
        public string Status
        {
            get
            {
                return m_Status;
            }
            set
            {
                // Only the exact value "NotRecorded" maps to the idle label; any other value, for
                // example "RecordContinuous", maps to the recording label. The getter therefore
                // returns display text, not the raw mode.
                if (value == "NotRecorded")
                {
                    m_Status = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_RECORDSTATUS_IDLE;
                }
                else
                {
                    m_Status = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_RECORDSTATUS_RECORDING;
                }
                NotifyPropertyChanged("Status");
            }
        }

        private void NotifyPropertyChanged(String propertyName)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// DeviceId and VideoInput are plain fields that raise no PropertyChanged when they change.
        /// </summary>
        public string DeviceId = string.Empty;
        public string VideoInput = string.Empty;
        private string m_Name = string.Empty;
        /// <summary>
        /// Starts as the idle label, the same text the setter produces for "NotRecorded".
        /// </summary>
        public string m_Status = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_RECORDSTATUS_IDLE;
    }

    public class RecordingInputList : ObservableCollection<RecordingInputStatus>
    {
    }
}
