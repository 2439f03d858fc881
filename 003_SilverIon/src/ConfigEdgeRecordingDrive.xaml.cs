/*
 * One drive row in the edge recording settings, showing its name, a size bar, status text and a
 * use-storage toggle. It keeps one RecorderTypeStorageInfo per recorder type on the drive.
 * ParseRecorderType reads semicolon-separated storage profiles: the first profile for a recorder
 * type adds an info entry and a child ConfigEdgeRecordingDriveRecorder, and every call refreshes
 * sizes and flags. Toggling use-storage, or an update from a child recorder row, raises
 * OnRecordingStorageUpdated and recomputes the status text. The check, repair and clean buttons
 * ask for confirmation, subscribe to the matching System result event, and unsubscribe in the
 * result handler after showing the outcome.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ToggleSwitch;
using System.Collections.Generic;

namespace SilverIon
{
    public partial class ConfigEdgeRecordingDrive : UserControl
    {
        public event RecordingStorageUpdated OnRecordingStorageUpdated;

        /// <summary>
        /// Byte thresholds for formatting sizes; SIZE_1GB is 1073741824 bytes, and the others are
        /// multiples of it.
        /// </summary>
        private const double SIZE_10GB = 10.0 * 1024 * 1024 * 1024;
        private const double SIZE_2GB = 2.0 * 1024 * 1024 * 1024;
        private const double SIZE_1GB = 1.0 * 1024 * 1024 * 1024;

        private string m_Index = string.Empty;
        private string m_DriveName = string.Empty;
        private string m_VolumeName = string.Empty;
        private string m_DriveType = string.Empty;
        private bool m_RecordingAllowed = false;
        
        /// <summary>
        /// True only while ParseRecorderType runs, so m_btnUseStorage_Checked ignores the IsChecked
        /// change made there and neither raises the update event nor overwrites the per-recorder
        /// enabled flags.
        /// </summary>
        private bool m_IsInitializing = false;

        /// <summary>
        /// Keyed by recorder type name. The first profile for a name creates the entry; later
        /// profiles with the same name only refresh drive-level sizes and the allowed flag.
        /// </summary>
        private Dictionary<string, RecorderTypeStorageInfo> m_RecorderTypeStorageInfos = new Dictionary<string, RecorderTypeStorageInfo>();

        public ConfigEdgeRecordingDrive()
        {
            InitializeComponent();

            m_hlMoreOptions.Content = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_MOREOPTIONS;
            m_btnCheckStorage.Content = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_CHECKSTORAGE;
            m_btnRepairStorage.Content = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_REPAIRSTORAGE;
            m_btnCleanStorage.Content = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_CLEANSTORAGE;
            m_RecordersStackPanel.Visibility = Visibility.Collapsed;

            m_btnCheckStorage.Click += new RoutedEventHandler(CheckStorageButton_Click);
            m_btnRepairStorage.Click += new RoutedEventHandler(RepairStorageButton_Click);
            m_btnCleanStorage.Click += new RoutedEventHandler(CleanStorageButton_Click);
        }

        /// <summary>
        /// Builds the same index id that ParseRecorderType builds: drive name and volume name,
        /// lower-cased and concatenated, so a profile starting "E:;Data;" gives "e:data".
        /// </summary>
        public static string ParseForIndexId(string storageProfile)
        {
            string[] fields = storageProfile.Split(new char[] { ';' });
            return fields[0].ToLower() + fields[1].ToLower();
        }

        /// <summary>
        /// Called by a child recorder row. Listeners are told first, then the status text is
        /// recomputed, because the row may have changed a recorder's enabled flag.
        /// </summary>
        public void OnRecordingDriveRecorderUpdated(RecorderTypeStorageInfo rtsi)
        {
            if (OnRecordingStorageUpdated != null)
            {
                OnRecordingStorageUpdated();
            }
            UpdateStorageStatus();
        }

        public string Index
        {
            get { return this.m_Index; }
            // The toggle's Tag carries the index id, so code that only has the toggle can tell
            // which drive it belongs to.
            set { this.m_Index = value; m_btnUseStorage.Tag = m_Index; }
        }

        public string DriveName
        {
            get { return this.m_DriveName; }
            // All three name setters rebuild the whole label from the current volume name, drive
            // type and drive name, so the label is complete once all three are set, whatever the
            // order.
            set { this.m_DriveName = value; m_lblStorageName.Text = string.Format("{0} ({1})", GetStorageName(m_VolumeName, m_DriveType), DriveName); }
        }

        public string VolumeName
        {
            get { return this.m_VolumeName; }
            set { this.m_VolumeName = value; m_lblStorageName.Text = string.Format("{0} ({1})", GetStorageName(m_VolumeName, m_DriveType), DriveName); }
        }

        public string DriveType
        {
            get { return this.m_DriveType; }
            set { this.m_DriveType = value; m_lblStorageName.Text = string.Format("{0} ({1})", GetStorageName(m_VolumeName, m_DriveType), DriveName); }
        }

        public double TotalSize
        {
            get { return this.m_prgStorageSize.Maximum; }
            // The sizes live only in the progress bar's Maximum and Value; each set reformats the
            // usage label from both.
            set { this.m_prgStorageSize.Maximum = value; UpdateStorageUsage(); }
        }
 
        public double UsedSize
        {
            get { return this.m_prgStorageSize.Value; }
            set { this.m_prgStorageSize.Value = value; UpdateStorageUsage(); }
        }

        public List<string> RecorderTypes
        {
            // Returns a new list, so callers cannot change the dictionary through it.
            get { return new List<string>(m_RecorderTypeStorageInfos.Keys); }
        }

        public bool RecordingAllowed
        {
            get { return this.m_RecordingAllowed; }
            set { this.m_RecordingAllowed = value; UpdateStorageStatus(); }
        }

        public HorizontalToggleSwitch UseStorageButton
        {
            get { return m_btnUseStorage; }
        }

        public Button CheckStorageButton
        {
            get { return m_btnCheckStorage; }
        }

        public Button RepairStorageButton
        {
            get { return m_btnRepairStorage; }
        }

        /// <summary>
        /// Profile fields are read by position: 0 drive name, 1 volume name, 2 drive type, 3 total
        /// bytes, 4 available bytes, 5 recording-allowed flag, 6 allowed percent, 7 archive size, 8
        /// the recorder type with an optional ":enabled" flag. Any parse or index error is
        /// swallowed, which leaves whatever was assigned before it, and finally always clears
        /// m_IsInitializing.
        /// </summary>
        public void ParseRecorderType(string storageProfile)
        {
            try
            {
                string[] fields = storageProfile.Split(new char[] { ';' });

                string indexId = fields[0].ToLower() + fields[1].ToLower();
                m_IsInitializing = true;

                // "video:True" gives the name "video" with enabled true; a bare "video" leaves
                // enabled false further down.
                string[] recorderType = fields[8].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                string recorderTypeName = recorderType[0];

                bool uiStorageUse = false;
                // Invariant culture makes "." the decimal point whatever the UI culture is. For
                // example, total "1000" and available "250" give a used size of 750.
                double totalSize = Convert.ToDouble(fields[3], System.Globalization.CultureInfo.InvariantCulture);
                double availableSize = Convert.ToDouble(fields[4], System.Globalization.CultureInfo.InvariantCulture);
                double usedSize = totalSize - availableSize;
                TotalSize = totalSize;
                UsedSize = usedSize;

                RecordingAllowed = Convert.ToBoolean(fields[5]);

                // Add the recorder type storage info
                if (!m_RecorderTypeStorageInfos.ContainsKey(recorderTypeName))
                {
                    // Drive identity and names are set only when a new recorder type is added,
                    // because each profile for the drive carries the same first three fields.
                    this.Index = indexId;
                    this.DriveName = fields[0];
                    this.VolumeName = fields[1];
                    this.DriveType = fields[2];

                    bool recordingEnabled = false;
                    if (recorderType.Length > 1)
                    {
                        recordingEnabled = Convert.ToBoolean(recorderType[1]);
                    }

                    if (recordingEnabled)
                    {
                        uiStorageUse = true;
                    }

                    RecorderTypeStorageInfo rtsi = new RecorderTypeStorageInfo()
                    {
                        RecorderType = recorderTypeName,
                        RecordingEnabled = recordingEnabled,
                        RecordingAllowedPercent = Convert.ToInt32(fields[6]),
                        TotalSize = TotalSize,
                        ArchiveSize = Convert.ToDouble(fields[7], System.Globalization.CultureInfo.InvariantCulture)
                    };

                    m_RecorderTypeStorageInfos[recorderTypeName] = rtsi;

                    ConfigEdgeRecordingDriveRecorder recorderConfig = new ConfigEdgeRecordingDriveRecorder();
                    recorderConfig.Initialize(rtsi, this);

                    // Changes made in the child row come back through
                    // OnRecordingDriveRecorderUpdated, which notifies this row's listeners.
                    recorderConfig.OnRecordingDriveRecorderUpdated += OnRecordingDriveRecorderUpdated;
                    recorderConfig.Margin = new Thickness(0, 5, 0, 0);
                    m_RecordersStackPanel.Children.Add(recorderConfig);

                    m_btnRepairStorage.Tag = this.Index;
                    m_btnUseStorage.Checked += m_btnUseStorage_Checked;
                    // Checked and Unchecked share one handler, which reads IsChecked itself to
                    // tell them apart.
                    m_btnUseStorage.Unchecked += m_btnUseStorage_Checked;

                    // A drive that allows recording but reports zero total size gets a disabled
                    // recorder row, and below, a disabled toggle.
                    if (RecordingAllowed && TotalSize == 0)
                    {
                        recorderConfig.IsEnabled = false;
                    }
                    else
                    {
                        recorderConfig.IsEnabled = true;
                    }
                }

                // uiStorageUse is only true when this call added a recorder type with its enabled
                // flag set; this method only ever turns the toggle on, never off.
                if (uiStorageUse)
                {
                    m_btnUseStorage.IsChecked = true;
                    m_RecordersStackPanel.Visibility = Visibility.Visible;
                }

                if (RecordingAllowed && TotalSize == 0)
                {
                    m_btnUseStorage.IsEnabled = false;
                }
                else
                {
                    m_btnUseStorage.IsEnabled = true;
                }               

                UpdateStorageStatus();
            }
            catch { }
            finally
            {
                m_IsInitializing = false;
            }
        }

        public bool IsRecorderEnabled(string recorderType)
        {
            // Unknown recorder types count as not enabled.
            return m_RecorderTypeStorageInfos.ContainsKey(recorderType) && m_RecorderTypeStorageInfos[recorderType].RecordingEnabled;
        }

        public void SetRecorderEnabled(bool isEnabled, string recorderType)
        {
            // Unknown recorder types are ignored, so no entry is created here.
            if (m_RecorderTypeStorageInfos.ContainsKey(recorderType))
            {
                m_RecorderTypeStorageInfos[recorderType].RecordingEnabled = isEnabled;
            }
        }

        public double RecordingAllowedPercent(string recorderType)
        {
            if (m_RecorderTypeStorageInfos.ContainsKey(recorderType))
            {
                return m_RecorderTypeStorageInfos[recorderType].RecordingAllowedPercent;
            }

            // Indcates invalid percent as not found
            return 0;
        }

        public void ShowRecorderTypes(bool show)
        {
            if (show)
            {
                m_RecordersStackPanel.Visibility = Visibility.Visible;
            }
            else
            {
                m_RecordersStackPanel.Visibility = Visibility.Collapsed;
            }
        }

        public void ShowMoreOptions()
        {
            // A drive reported as "Unknown" never shows the link; the link is only hidden again
            // when it is clicked.
            if (m_DriveType != "Unknown")
            {
                m_hlMoreOptions.Visibility = Visibility.Visible;
            }
        }

        private void m_btnUseStorage_Checked(object sender, RoutedEventArgs e)
        {
            // Runs for both Checked and Unchecked. The toggle state is copied to every recorder
            // type before listeners are told and the status is recomputed.
            if (!m_IsInitializing)
            {
                if (m_btnUseStorage.IsChecked)
                {
                    m_RecordersStackPanel.Visibility = Visibility.Visible;
                }
                else
                {
                    m_RecordersStackPanel.Visibility = Visibility.Collapsed;
                }

                foreach (string key in m_RecorderTypeStorageInfos.Keys)
                {
                    SetRecorderEnabled(m_btnUseStorage.IsChecked, key);
                }

                if (OnRecordingStorageUpdated != null)
                {
                    OnRecordingStorageUpdated();
                }

                UpdateStorageStatus();
            }
        }

        private void m_hlMoreOptions_Click(object sender, RoutedEventArgs e)
        {
            m_hlMoreOptions.Visibility = Visibility.Collapsed;
            m_OptionsStackPanel.Visibility = Visibility.Visible;
        }

        private void CheckStorageButton_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(SilverIon.Resources.Strings.CHECKSTORAGE_DETAILS, SilverIon.Resources.Strings.CONFIRM_OPERATION, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }

            // Subscribed on each confirmed click and removed in OnRecorderStorageChecked once a
            // result arrives.
            UIController.GetInstance().System.RecorderStorageChecked += OnRecorderStorageChecked;
            // The drive name is URI-escaped before it is sent. The check button passes false and
            // the repair button passes true, through the same call and result event.
            UIController.GetInstance().System.CheckRecorderStorage(Uri.EscapeDataString(DriveName), false);
        }

        private void RepairStorageButton_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(SilverIon.Resources.Strings.REPAIRSTORAGE_DETAILS, SilverIon.Resources.Strings.CONFIRM_OPERATION, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }

            string indexId = Convert.ToString((e.OriginalSource as Button).Tag);

            UIController.GetInstance().System.RecorderStorageChecked += OnRecorderStorageChecked;
            // Repair shares OnRecorderStorageChecked with the check, so a reschedule reply can
            // prompt for a reboot here as well.
            UIController.GetInstance().System.CheckRecorderStorage(Uri.EscapeDataString(DriveName), true);
        }

        private void CleanStorageButton_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(SilverIon.Resources.Strings.CLEANSTORAGE_DETAILS, SilverIon.Resources.Strings.CONFIRM_OPERATION, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }

            // Cleaning needs two confirmations in a row; cancelling either one stops before
            // anything is sent.
            if (MessageBox.Show(SilverIon.Resources.Strings.CLEANSTORAGE_CONFIRMATION, SilverIon.Resources.Strings.CONFIRM_OPERATION, MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }

            UIController.GetInstance().System.RecorderStorageCleaned += OnRecorderStorageCleaned;
            UIController.GetInstance().System.CleanRecorderStorage(Uri.EscapeDataString(DriveName), true);
        }

        /// <summary>
        /// The message defaults to "Failure." unless the call completed with an OK status. The
        /// response text is then mapped through POSSIBLE_STORAGEOPERATION_RESULTS, and text with no
        /// match is shown as it is. If the mapped text is the rescheduled string, the user is
        /// asked, and OK starts a reboot.
        /// </summary>
        private void OnRecorderStorageChecked(IonAPIResult result)
        {
            bool prompt = false;
            string message = "Failure.";

            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                message =
                    result.XmlPayload
                    .Element("ionrsp")
                    .Element("system.ion")
                    .Element("checkrecorderstorage").Value.Trim();
            }

            if (IonAPIConstants.POSSIBLE_STORAGEOPERATION_RESULTS.ContainsKey(message))
            {
                message = IonAPIConstants.POSSIBLE_STORAGEOPERATION_RESULTS[message];

                if (message == SilverIon.Resources.Strings.CHECKSTORAGE_RESCHEDULED)
                {
                    prompt = true;
                }
            }

            if (prompt)
            {
                if (MessageBox.Show(message, SilverIon.Resources.Strings.OPERATION_RESULT, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    UIController.GetInstance().System.Reboot(true);
                }
            }
            else
            {
                MessageBox.Show(message, SilverIon.Resources.Strings.OPERATION_RESULT, MessageBoxButton.OK);
            }

            UIController.GetInstance().System.RecorderStorageChecked -= OnRecorderStorageChecked;
        }

        /// <summary>
        /// Follows the same flow as the check result, without a reboot prompt, and removes its own
        /// subscription afterwards.
        /// </summary>
        private void OnRecorderStorageCleaned(IonAPIResult result)
        {
            string message = "Failure.";

            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                message =
                    result.XmlPayload
                    .Element("ionrsp")
                    .Element("system.ion")
                    .Element("cleanrecorderstorage").Value.Trim();
            }

            if (IonAPIConstants.POSSIBLE_STORAGEOPERATION_RESULTS.ContainsKey(message))
            {
                message = IonAPIConstants.POSSIBLE_STORAGEOPERATION_RESULTS[message];
            }

            MessageBox.Show(message, SilverIon.Resources.Strings.OPERATION_RESULT, MessageBoxButton.OK);

            UIController.GetInstance().System.RecorderStorageCleaned -= OnRecorderStorageCleaned;
        }

        /// <summary>
        /// A non-empty volume name wins. Otherwise the drive type string is mapped to a localized
        /// label, and a type not in the switch yields an empty name.
        /// </summary>
        private string GetStorageName(string volumeName, string type)
        {
            string name = "";

            // Set volume name or type depending on what is available
            if (!string.IsNullOrEmpty(volumeName))
            {
                name = volumeName;
            }
            else
            {
                switch (type)
                {
                    case "Unknown":
                    case "NoRootDirectory":
                    case "Ram":
                    case "":
                        name = SilverIon.Resources.Strings.STORAGE_TYPE_UNKNOWN;
                        break;

                    case "Removable":
                        name = SilverIon.Resources.Strings.STORAGE_TYPE_REMOVABLE;
                        break;

                    case "Fixed":
                        name = SilverIon.Resources.Strings.STORAGE_TYPE_FIXED;
                        break;

                    case "Network":
                        name = SilverIon.Resources.Strings.STORAGE_TYPE_NETWORK;
                        break;

                    case "CDRom":
                        name = SilverIon.Resources.Strings.STORAGE_TYPE_CDROM;
                        break;
                }
            }

            return name;
        }

        /// <summary>
        /// Percent is used * 100 / total, truncated to uint; for example, 750 of 1000 gives 75.
        /// Sizes of 10 GiB or more show whole GiB (12.7 GiB shows "12"), from 2 GiB they show one
        /// decimal, and below that up to two decimals (0.5 GiB shows "0.5"). A value of -1 shows as
        /// "0".
        /// </summary>
        private void UpdateStorageUsage()
        {
            double total = this.m_prgStorageSize.Maximum;
            double used = this.m_prgStorageSize.Value;

            uint percentUsed = (uint)(used * 100 / total);            
            string totalStr;
            if (total == -1)
            {
                totalStr = "0";
            }
            else if (total >= SIZE_10GB)
            {
                totalStr = string.Format("{0}", (int)(total / SIZE_1GB));
            }
            else if (total >= SIZE_2GB)
            {
                totalStr = string.Format("{0:0.#}", total / SIZE_1GB);
            }
            else
            {
                totalStr = string.Format("{0:0.##}", total / SIZE_1GB);
            }

            string usedStr;
            if (used == -1)
            {
                usedStr = "0";
            } 
            else if (used >= SIZE_10GB)
            {
                usedStr = string.Format("{0}", (int)(used / SIZE_1GB));
            }
            else if (used >= SIZE_2GB)
            {
                usedStr = string.Format("{0:0.#}", used / SIZE_1GB);
            }
            else
            {
                usedStr = string.Format("{0:0.##}", used / SIZE_1GB);
            }

            m_lblStorageSize.Text = string.Format(SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_USEDPERCENT, usedStr, totalStr, percentUsed);
        }

        /// <summary>
        /// The available text starts as the drive total and is replaced by the sum of
        /// RecordingAllowedSize over enabled recorders when that sum is positive; for example, two
        /// enabled recorders of 3 GiB each show "6". The sum is set to -1 when some recorder is
        /// enabled but nothing was added, which picks the "missing" text. Otherwise the text
        /// depends on whether the drive allows recording and whether the sum is zero.
        /// </summary>
        private void UpdateStorageStatus()
        {
            string availStr;
            double total = this.m_prgStorageSize.Maximum;

            if (total == -1)
            {
                availStr = "0";
            }
            else if (total >= SIZE_10GB)
            {
                availStr = string.Format("{0}", (int)(total / SIZE_1GB));
            }
            else if (total >= SIZE_2GB)
            {
                availStr = string.Format("{0:0.#}", total / SIZE_1GB);
            }
            else
            {
                availStr = string.Format("{0:0.##}", total / SIZE_1GB);
            }

            double recordingAllowedSize = 0;
            bool anyRecorderEnabled = false;

            // If there are no drive types then there is no recording allowed size
            if (m_RecorderTypeStorageInfos.Values.Count > 0)
            {
                foreach (RecorderTypeStorageInfo rtsi in m_RecorderTypeStorageInfos.Values)
                {
                    // If any recorders are enabled, then set flag
                    if (rtsi.RecordingEnabled)
                    {
                        anyRecorderEnabled = true;
                    }

                    // Recording percent of -1 indicates to use native storage class storage use
                    if (rtsi.RecordingAllowedPercent != -1 && rtsi.RecordingEnabled)
                    {
                        recordingAllowedSize += rtsi.RecordingAllowedSize;
                    }
                }
            }
            // If there are no drives types then don't use storage use size for recording
            else
            {
                recordingAllowedSize = 0;
            }

            // If not recording any drive that the storage can use, indicate as missing
            if (anyRecorderEnabled && recordingAllowedSize == 0)
            {
                recordingAllowedSize = -1;
            }

            if (recordingAllowedSize > 0)
            {
                if (recordingAllowedSize >= SIZE_10GB)
                {
                    availStr = string.Format("{0}", (int)(recordingAllowedSize / SIZE_1GB));
                }
                else if (recordingAllowedSize >= SIZE_2GB)
                {
                    availStr = string.Format("{0:0.#}", recordingAllowedSize / SIZE_1GB);
                }
                else
                {
                    availStr = string.Format("{0:0.##}", recordingAllowedSize / SIZE_1GB);
                }
            }
           
            // A missing size and an unavailable drive both disable the more-options link; the two
            // available cases enable it.
            if (recordingAllowedSize == -1)
            {
                m_lblStorageStatus.Text = string.Format("({0})", SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_STORAGE_MISSING);
                m_lblStorageStatus.Foreground = new SolidColorBrush(Colors.Black);
                m_lblStorageStatus.FontStyle = FontStyles.Normal;
                m_hlMoreOptions.IsEnabled = false;
            }
            else if (m_RecordingAllowed && recordingAllowedSize != 0)
            {
                m_lblStorageStatus.Text = string.Format("({0})", string.Format(SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_STORAGE_AVAILUSED, availStr));
                m_lblStorageStatus.Foreground = new SolidColorBrush(Colors.Black);
                m_lblStorageStatus.FontStyle = FontStyles.Normal;
                m_hlMoreOptions.IsEnabled = true;
            }
            else if (m_RecordingAllowed && recordingAllowedSize == 0)
            {
                m_lblStorageStatus.Text = string.Format("({0})", string.Format(SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_STORAGE_AVAIL, availStr));
                m_lblStorageStatus.Foreground = new SolidColorBrush(Colors.Black);
                m_lblStorageStatus.FontStyle = FontStyles.Normal;
                m_hlMoreOptions.IsEnabled = true;
            }
            else
            {
                m_lblStorageStatus.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_STORAGE_NOTAVAIL;
                m_lblStorageStatus.Foreground = new SolidColorBrush(Colors.DarkGray);
                m_lblStorageStatus.FontStyle = FontStyles.Italic;
                m_hlMoreOptions.IsEnabled = false;
            }

            // The use-storage toggle is only shown on drives that allow recording.
            if (m_RecordingAllowed)
            {
                m_btnUseStorage.Visibility = Visibility.Visible;
            }
            else
            {
                m_btnUseStorage.Visibility = Visibility.Collapsed;
            }

            // Bar colour follows the drive type. "Fixed" and empty keep the bar's existing
            // foreground, and any other type not listed turns dark gray.
            switch (m_DriveType)
            {
                case "Network":
                    m_prgStorageSize.Foreground = new SolidColorBrush(Colors.Green);
                    break;

                case "Unknown":
                    m_prgStorageSize.Foreground = new SolidColorBrush(Colors.Red);
                    break;

                case "Fixed":
                case "":
                    break;                

                default:
                    m_prgStorageSize.Foreground = new SolidColorBrush(Colors.DarkGray);
                    break;
            }
        }
    }
}
