/*
 * One recorder's row in a recording-drive setup, with a checkbox enabling the recorder and a
 * numeric box for its allowed percentage. Both are bound two-way to the RecorderTypeStorageInfo
 * given to Initialize. Each user change writes the value to that object and raises
 * OnRecordingDriveRecorderUpdated with it, so a listener can recompute the drive's totals.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Data;

namespace SilverIon
{
    public partial class ConfigEdgeRecordingDriveRecorder : UserControl
    {
        /// <summary>
        /// This stays null until Initialize runs. The percent handler checks for null; the click
        /// handler does not.
        /// </summary>
        private RecorderTypeStorageInfo m_RecorderStorageInfo = null;
        private ConfigEdgeRecordingDrive m_ConfigEdgeRecordingDrive = null;

        public event RecordingDriveRecorderUpdated OnRecordingDriveRecorderUpdated = null;

        public ConfigEdgeRecordingDriveRecorder()
        {
            InitializeComponent();
            m_PercentAllowedTextBlock.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_PERCENT_ALLOWED;
        }

        public void Initialize( RecorderTypeStorageInfo recorderStorageInfo, ConfigEdgeRecordingDrive configRecordingDrive )
        {
            m_ConfigEdgeRecordingDrive = configRecordingDrive;
            m_RecorderStorageInfo = recorderStorageInfo;
            // our recorder we contain.
            // bind our ui elements to the recorders storage info data
            m_RecorderEnabledCheckBox.Content = IonAPIConstants.RECORDER_TYPES[m_RecorderStorageInfo.RecorderType];

            Binding bindingRecorderStorageInfo = new Binding();
            bindingRecorderStorageInfo.Source = m_RecorderStorageInfo;
            bindingRecorderStorageInfo.Path = new PropertyPath( "RecordingEnabled" );
            bindingRecorderStorageInfo.Mode = BindingMode.TwoWay;
            m_RecorderEnabledCheckBox.SetBinding( CheckBox.IsCheckedProperty, bindingRecorderStorageInfo );
            // The Tag exposes the storage info to code that only holds the checkbox.
            m_RecorderEnabledCheckBox.Tag = m_RecorderStorageInfo;

            Binding bindingRecordingAllowedPercent = new Binding();
            bindingRecordingAllowedPercent.Source = m_RecorderStorageInfo;
            bindingRecordingAllowedPercent.Path = new PropertyPath( "RecordingAllowedPercent" );
            bindingRecordingAllowedPercent.Mode = BindingMode.TwoWay;
            m_PercentAllowed.SetBinding( NumericUpDown.ValueProperty, bindingRecordingAllowedPercent );
        }
        public RecorderTypeStorageInfo RecorderStorageInfo
        {
            get { return m_RecorderStorageInfo; }
        }

        private void m_RecorderEnabledCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Whenever the recorder check box is enabled save the value and update the overall recording drive
            m_RecorderStorageInfo.RecordingEnabled = m_RecorderEnabledCheckBox.IsChecked.Value;
            if (OnRecordingDriveRecorderUpdated != null)
            {
                OnRecordingDriveRecorderUpdated(m_RecorderStorageInfo);
            }
        }
        private void m_PercentAllowed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // whenever the percent is updated sync it to the selected drive so that the total
            // amount allocated is updated.

            if (m_RecorderStorageInfo != null)
            {
                m_RecorderStorageInfo.RecordingAllowedPercent = m_PercentAllowed.Value;
            }

            if (OnRecordingDriveRecorderUpdated != null)
            {
                OnRecordingDriveRecorderUpdated(m_RecorderStorageInfo);
            }

        }
    }
}
