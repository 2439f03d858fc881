/*
 * Builds the recording storage panel from the cached "system.storage.profiles" attribute. Each
 * '|'- or newline-separated profile entry is routed to a ConfigEdgeRecordingDrive control keyed by
 * the index id parsed from it, and the control goes into the supported or unsupported list
 * according to RecordingAllowed. When any drive raises OnRecordingStorageUpdated, all drives are
 * serialized back into m_txtStorageProfile, the text box registered for that parameter.
 * m_DrivesConfigured limits filling to once per retrieval; cancel and refresh clear it so the next
 * fill rebuilds everything.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using System.Security.Principal;

namespace SilverIon
{
    public partial class ConfigEdgeRecordingState : UserControl
    {
        /// <summary>
        /// One control per index id; several profile entries with the same id feed the same drive.
        /// </summary>
        private Dictionary<string, ConfigEdgeRecordingDrive> m_DriveList = new Dictionary<string, ConfigEdgeRecordingDrive>();
        /// <summary>
        /// Set once a profile attribute is found, so later ConfigParamsRetrieved events do not
        /// rebuild the lists.
        /// </summary>
        private bool m_DrivesConfigured;

        public ConfigEdgeRecordingState()
        {
            InitializeComponent();
            if (!UIController.InDesignMode(this))
            {
                // localize
                m_lblStorageProfile.Text = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_PROFILE;
                m_hlViewUnsupported.Content = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_SHOW_UNSUPP_STORAGE;

                // Ties the text box to the parameter; OnRecordingStorageUpdated writes its rebuilt
                // profile string into this box.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtStorageProfile, "system.storage.profiles", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                UIController.GetInstance().Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(Configuration_ConfigSave);
                UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);
            }
        }

        private void FillRecordingDrive()
        {
            if (m_DrivesConfigured)
            {
                return;
            }
            try
            {
                IPrincipal CurrentUser = UIController_Security.CurrentUser;
                // Unhooks and drops every previous drive, so each fill creates new controls and
                // the lookup below only finds drives created earlier in this same loop.
                CleanRecordingDrives();
                m_StorageList.Children.Clear();
                m_UnsupportedStorageList.Children.Clear();
                IonAPIAttribute storage_profile = IonAPIResult_Paramlist.AttributeFromCache("system.storage.profiles");
                if (storage_profile != null)
                {
                    m_DrivesConfigured = true;
                    // Example: "A|B\r\nC" yields three entries; RemoveEmptyEntries drops the blank
                    // piece between '\r' and '\n'.
                    string[] storage_profiles = storage_profile.Value.Split(new char[] { '|', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string profile in storage_profiles)
                    {
                        // Entries sharing this key are merged: ParseRecorderType is called once
                        // per entry on the same drive.
                        string storageKey = ConfigEdgeRecordingDrive.ParseForIndexId(profile);
                        ConfigEdgeRecordingDrive drive = null;

                        //find if its existing drive
                        if (m_DriveList.ContainsKey(storageKey))
                            drive = m_DriveList[storageKey];

                        // if new drive, add
                        if (drive == null)
                        {
                            drive = new ConfigEdgeRecordingDrive();
                            drive.OnRecordingStorageUpdated += new RecordingStorageUpdated(OnRecordingStorageUpdated);
                            m_DriveList.Add(storageKey, drive);
                        }

                        // parse
                        drive.ParseRecorderType(profile);
                        if (drive.RecordingAllowed)
                        {
                            // The Contains check keeps a drive listed once even when several
                            // entries share its key.
                            if (!m_StorageList.Children.Contains(drive))
                                m_StorageList.Children.Add(drive);
                        }
                        else
                        {
                            if (!m_UnsupportedStorageList.Children.Contains(drive))
                                m_UnsupportedStorageList.Children.Add(drive);
                            // The link appears once any unsupported drive exists; nothing in this
                            // class hides it again.
                            m_hlViewUnsupported.Visibility = Visibility.Visible;
                        }
                        if (CurrentUser.IsInRole(IonAPIConstants.SECURITY_ROLE.Administrator.ToString()))
                        {
                            drive.ShowMoreOptions();
                        }
                    }
                }
            }
            catch
            {
                // Any exception leaves both lists and the drive dictionary empty rather than
                // partly built.
                CleanRecordingDrives();
                m_StorageList.Children.Clear();
                m_UnsupportedStorageList.Children.Clear();
            }
        }

        /// <summary>
        /// Writes one entry per drive and recorder type, eight ';'-separated fields ending in '|'.
        /// Example: a drive with types A and B gives two entries that differ only in the last two
        /// fields, such as "A:True" and "B:False".
        /// </summary>
        private void OnRecordingStorageUpdated()
        {
            // loop all drives, rebuild and refresh the Recording Storage Profiles
            string profiles = string.Empty;
            foreach (ConfigEdgeRecordingDrive drive in m_DriveList.Values)
            {
                foreach (string typename in drive.RecorderTypes)
                {
                    bool enabled = drive.IsRecorderEnabled(typename);
                    profiles += string.Format("{0};{1};{2};{3};{4};{5};{6};{7}|", drive.DriveName, drive.VolumeName, drive.DriveType, drive.TotalSize.ToString(), drive.UsedSize.ToString(), drive.RecordingAllowed.ToString(), drive.RecordingAllowedPercent(typename).ToString(), typename + ":" + enabled.ToString());
                }
            }
            m_txtStorageProfile.Text = profiles;
        }

        private void CleanRecordingDrives()
        {
            foreach (ConfigEdgeRecordingDrive drive in m_DriveList.Values)
            {
                // A new delegate instance still removes the handler, because delegate equality
                // compares target and method.
                drive.OnRecordingStorageUpdated -= new RecordingStorageUpdated(OnRecordingStorageUpdated);
            }
            m_DriveList.Clear();
        }

        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            try
            {
                FillRecordingDrive();
            }
            catch
            {
            }

        }
        /// <summary>
        /// Nothing happens after a save; the drive controls are kept as they are.
        /// </summary>
        private void Configuration_ConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
        }

        private void Configuration_ConfigCancel()
        {
            try
            {
                // Clearing the flag makes the fill rebuild from the cached attribute, so toggles
                // made since the last fill are dropped.
                m_DrivesConfigured = false;
                FillRecordingDrive();
            }
            catch
            {
            }
        }

        private void m_hlViewUnsupported_Click(object sender, RoutedEventArgs e)
        {
            if (m_UnsupportedStorageList.Visibility == Visibility.Collapsed)
            {
                m_hlViewUnsupported.Content = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_HIDE_UNSUPP_STORAGE;
                m_UnsupportedStorageList.Visibility = Visibility.Visible;
            }
            else
            {
                m_hlViewUnsupported.Content = SilverIon.Resources.Strings.CFG_SECTION_EDGEREC_SHOW_UNSUPP_STORAGE;
                m_UnsupportedStorageList.Visibility = Visibility.Collapsed;
            }
            m_txtStorageProfile.Focus();
        }

        private void m_btnRefreshStorage_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the flag lets the ConfigParamsRetrieved that follows this request rebuild
            // the drive lists.
            m_DrivesConfigured = false;
            UIController.GetInstance().Configuration.GetConfigForComponent("system.storage.profiles");
        }

    }
}
