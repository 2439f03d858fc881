/*
 * Lets the user view and edit notification entries (name, trigger sources with per-category
 * filters, schedule window, mail fields, thumbnail flag) that are read from and saved to the
 * device configuration. Config results come back through UIController events, and each request
 * carries this instance's token. Matching results are merged into m_Notifications, which is bound
 * to the list box. Selecting an entry makes it the DataContext, and DataContextChanged redraws the
 * trigger checkboxes, the filter combos and the time pickers while m_SuspendLayout keeps the edit
 * handlers quiet. When a save is about to be sent, the edited notifications are written into the
 * change list, then committed after a successful save or reverted on cancel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigNotification : UserControl
    {
        /// <summary>
        /// Bound as the list box ItemsSource. Items are added by Configuration_ParamlistResult and
        /// removed by System_RemoveNotificationResult, and both do so while holding m_LockObject.
        /// </summary>
        private NotificationList m_Notifications = new NotificationList();
        /// <summary>
        /// Placeholder DataContext while nothing is selected. Other code compares against it by
        /// reference to skip trigger and filter work and to keep Save/Cancel off.
        /// </summary>
        private readonly Notification m_EmptyNotification = new Notification();
        /// <summary>
        /// Lock taken around m_Notifications by the result, remove, cancel and after-save handlers.
        /// </summary>
        private object m_LockObject = new object();
        /// <summary>
        /// True only while the panel is being reloaded from a notification. While it is set,
        /// checkbox changes do not touch triggers, TransactionalPropertyChanged is ignored and
        /// SetSaveCancelState does nothing.
        /// </summary>
        private bool m_SuspendLayout = false;
        /// <summary>
        /// Raised inside UpdateTriggerFilter so that selection changes caused by
        /// SetComponentContext/SetSelection do not rewrite the filters of checked triggers.
        /// </summary>
        private bool m_SuspendLayoutForTriggerSourceFilter = false;
        /// <summary>
        /// A new GUID string per instance. It is sent with every config request from this control,
        /// and results carrying any other token are ignored.
        /// </summary>
        private string m_RequestToken = Guid.NewGuid().ToString();

        /// <summary>
        /// Current list of triggers. 
        /// </summary>
        private ObservableCollection<ListBoxItem> m_CurrentTriggerList = null;

        /// <summary>
        /// Map of trigger categories and its content
        /// </summary>
        private Dictionary<string, List<ListBoxItem>> m_TriggersByCategory = new Dictionary<string, List<ListBoxItem>>();

        /// <summary>
        /// Every trigger checkbox built by FillTriggersInfo, across all categories. Each Tag holds
        /// the raw trigger value, and the same boxes are reused for every selected notification.
        /// </summary>
        private List<CheckBox> m_TriggerSources = new List<CheckBox>();

        public ConfigNotification()
        {
            InitializeComponent();

            // Handlers are wired only at run time, so the designer shows the bare layout.
            if (!UIController.InDesignMode(this))
            {
                Loaded += new RoutedEventHandler(ConfigNotification_Loaded);
                DataContextChanged += new DependencyPropertyChangedEventHandler(Notifications_DataContextChanged);
                Notification.TransactionalPropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Notification_TransactionalPropertyChanged);

                // Notifications panel
                m_EmptyNotification.Triggers = "NotDefined";
                // DataContextChanged is already hooked at this point, so this assignment runs
                // UpdateFromDataContext on its empty branch. The "NotDefined" trigger set just
                // above is the same value FillTriggersInfo leaves out.
                DataContext = m_EmptyNotification;
                m_ConfigGeneral.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_GENERAL;
                m_ConfigTrigger.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_TRIGGER;
                m_ConfigAction.SectionTitle = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_ACTION_SENDMAIL;
                m_lblNotifName.Text = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_NAME;
                m_lblTriggerSrc.Text = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_SOURCE;

                m_lblStartTime.Text = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_SCHEDULE_START_TIME;
                m_lblEndTime.Text = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_SCHEDULE_END_TIME;

                m_lblSendEmailComment.Text = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_ACTION_COMMENTS;
                m_lblSendEmailTo.Text = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_ACTION_TO;
                m_lblSendEmailSubject.Text = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_ACTION_SUBJECT;
                m_lblSchedule.Text = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_SCHEDULE;

                m_IncludeThumbnailCheckBox.Content = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_ACTION_INCLUDE_THUMBNAIL;
                m_btnRefresh.Content = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_REFRESH;
                m_btnAdd.Content = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_ADD;
                m_btnDelete.Content = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_DELETE;
                m_btnSave.Content = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_SAVE;
                m_btnCancel.Content = SilverIon.Resources.Strings.CFG_SECTION_NOTIFICATION_CANCEL;

                m_cbTriggerSrcVideoInFilter.SetRequestToken(m_RequestToken);
                m_cbTriggerSrcDigitalInFilter.SetRequestToken(m_RequestToken);
                m_cbTriggerSrcDeviceFilter.SetRequestToken(m_RequestToken);
                // m_SuspendLayout is still false here, so this call does disable Save and Cancel.
                SetSaveCancelState(false);

                m_Loading.Text = SilverIon.Resources.Strings.CFG_LOADING;

                // Button callbacks
                m_NotifsListBox.SelectionChanged += new SelectionChangedEventHandler(NotificationList_OnSelectionChanged);
                m_btnRefresh.Click += new RoutedEventHandler(btnRefresh_Click);
                m_btnAdd.Click += new RoutedEventHandler(btnAdd_Click);
                m_btnDelete.Click += new RoutedEventHandler(btnDelete_Click);                
                m_btnSave.Click += new RoutedEventHandler(btnSave_Click);
                m_btnCancel.Click += new RoutedEventHandler(btnCancel_Click);

                m_grdScheduleStartTime.Visibility = Visibility.Visible;
                m_grdScheduleEndTime.Visibility = Visibility.Visible;
                
                // Same "HH:mm:ss" pattern the ValueChanged handlers use to write the times back,
                // so the string comparison there matches.
                m_StartTimeTimePicker.Format = new CustomTimeFormat("HH:mm:ss");
                m_EndTimeTimePicker.Format = new CustomTimeFormat("HH:mm:ss");

                // Editing stays disabled until an entry is picked in the list.
                m_NotifConfigContentControl.IsEnabled = false;

                // Set default trigger filter as all
                m_cbTriggerSrcVideoInFilter.ShowAllVideoInputs = true;
                m_cbTriggerSrcVideoInFilter.Visibility = Visibility.Collapsed;
                m_cbTriggerSrcDigitalInFilter.ShowAllDigitalInputs = true;
                m_cbTriggerSrcDigitalInFilter.Visibility = Visibility.Collapsed;
                m_cbTriggerSrcDeviceFilter.ShowAllDevices = true;
                m_cbTriggerSrcDeviceFilter.Visibility = Visibility.Collapsed;
                m_btnRefreshFilter.Visibility = Visibility.Collapsed;

                m_StartTimeTimePicker.ValueChanged += new RoutedPropertyChangedEventHandler<DateTime?>(m_StartTimeTimePicker_ValueChanged);
                m_EndTimeTimePicker.ValueChanged += new RoutedPropertyChangedEventHandler<DateTime?>(m_EndTimeTimePicker_ValueChanged);

                m_cbTriggerSrcCategories.SelectionChanged += new SelectionChangedEventHandler(m_cbTriggerSrcCategories_SelectionChanged);

                // Hooked on the inner ComboControl, so both user picks and programmatic selection
                // changes arrive here. The latter are suppressed through
                // m_SuspendLayoutForTriggerSourceFilter.
                m_cbTriggerSrcVideoInFilter.ComboControl.SelectionChanged += new SelectionChangedEventHandler(VideoInputSelect_SelectionChanged);
                m_cbTriggerSrcDigitalInFilter.ComboControl.SelectionChanged += new SelectionChangedEventHandler(DigitalInputSelect_SelectionChanged);
                m_cbTriggerSrcDeviceFilter.ComboControl.SelectionChanged += new SelectionChangedEventHandler(DeviceSelect_SelectionChanged);

                // IonAPI callbacks
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                UIController.GetInstance().Configuration.PreConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_PreConfigParamsRetrieved);
                UIController.GetInstance().System.AddNotificationResult += new IonAPIDispatcher_ResultHandler(System_AddNotificationResult);
                UIController.GetInstance().System.RemoveNotificationResult += new IonAPIDispatcher_ResultHandler(System_RemoveNotificationResult);
                // BeforeConfigSet gathers dirty notifications into the outgoing change list, and
                // AfterConfigSave commits them or shows the error.
                UIController.GetInstance().Configuration.BeforeConfigSet += new UIController_BeforeConfigSet_EventHandler(Configuration_BeforeConfigSet);
                UIController.GetInstance().Configuration.ConfigModified += new UIController_ConfigModified_EventHandler(Configuration_ConfigModified);
                UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancelled);
                UIController.GetInstance().Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(Configuration_AfterConfigSave);
                m_NotifsListBox.ItemsSource = m_Notifications;
                m_NotifsListBox.SelectionMode = SelectionMode.Single;
                SetSaveCancelState(false);
            }
        }

        /// <summary>
        /// When the user picks another video input, every checked trigger in the video category
        /// gets its filter set to the picked item's Tag. For example, with two video triggers
        /// ticked, both are re-added with the same new filter. Triggers in other categories keep
        /// their filters.
        /// </summary>
        void VideoInputSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_SuspendLayoutForTriggerSourceFilter)
                return;

            foreach (CheckBox cb in m_TriggerSources)
            {
                // The lookup always finds the tag, because FillTriggersInfo created the box only
                // after looking up the same value in this dictionary.
                if (IonAPIConstants.POSSIBLE_NOTIFICATION_TRIGGERS_CATEGORIES[(string)cb.Tag] == SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_VIDEO)
                {
                    if (cb.IsChecked == true && m_cbTriggerSrcVideoInFilter.ComboControl.SelectedItem != null)
                    {
                        ((Notification)DataContext).AddOrUpdateNotificationTrigger((string)cb.Tag, (((ComboBoxItem)m_cbTriggerSrcVideoInFilter.ComboControl.SelectedItem).Tag as string));
                    }
                }
            }
        }

        /// <summary>
        /// Same as the video handler, but for triggers in the IO category and the digital input
        /// combo.
        /// </summary>
        void DigitalInputSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_SuspendLayoutForTriggerSourceFilter)
                return;

            foreach (CheckBox cb in m_TriggerSources)
            {
                if (IonAPIConstants.POSSIBLE_NOTIFICATION_TRIGGERS_CATEGORIES[(string)cb.Tag] == SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_IO)
                {
                    if (cb.IsChecked == true && m_cbTriggerSrcDigitalInFilter.ComboControl.SelectedItem != null)
                    {
                        ((Notification)DataContext).AddOrUpdateNotificationTrigger((string)cb.Tag, (((ComboBoxItem)m_cbTriggerSrcDigitalInFilter.ComboControl.SelectedItem).Tag as string));
                    }
                }
            }
        }

        /// <summary>
        /// Same as the video handler, but for triggers in the camera category and the device combo.
        /// </summary>
        void DeviceSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (m_SuspendLayoutForTriggerSourceFilter)
                return;

            foreach (CheckBox cb in m_TriggerSources)
            {
                if (IonAPIConstants.POSSIBLE_NOTIFICATION_TRIGGERS_CATEGORIES[(string)cb.Tag] == SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_CAMERA)
                {
                    if (cb.IsChecked == true && m_cbTriggerSrcDeviceFilter.ComboControl.SelectedItem != null)
                    {
                        ((Notification)DataContext).AddOrUpdateNotificationTrigger((string)cb.Tag, (((ComboBoxItem)m_cbTriggerSrcDeviceFilter.ComboControl.SelectedItem).Tag as string));
                    }
                }
            }
        }

        /// <summary>
        /// Writes StartTime only when the picker's "HH:mm:ss" text differs, ignoring case.
        /// Reloading the picker with the stored time therefore leaves the notification unchanged.
        /// The handler expects the picker to hold a value.
        /// </summary>
        void m_StartTimeTimePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<DateTime?> e)
        {
            if (string.Compare(((Notification)DataContext).StartTime, m_StartTimeTimePicker.Value.Value.ToString("HH:mm:ss"), StringComparison.OrdinalIgnoreCase) != 0)
                ((Notification)DataContext).StartTime = m_StartTimeTimePicker.Value.Value.ToString("HH:mm:ss");
        }

        /// <summary>
        /// Same rule as the start picker, applied to EndTime.
        /// </summary>
        void m_EndTimeTimePicker_ValueChanged(object sender, RoutedPropertyChangedEventArgs<DateTime?> e)
        {
            if (string.Compare(((Notification)DataContext).EndTime, m_EndTimeTimePicker.Value.Value.ToString("HH:mm:ss"), StringComparison.OrdinalIgnoreCase) != 0)
                ((Notification)DataContext).EndTime = m_EndTimeTimePicker.Value.Value.ToString("HH:mm:ss");
        }

        /// <summary>
        /// Refills the visible trigger list from the chosen category's cached items. The collection
        /// is created once and then cleared and reused, so the ItemsSource binding stays in place.
        /// Because the ListBoxItems and their checkboxes are shared, tick states survive switching
        /// between categories.
        /// </summary>
        void m_cbTriggerSrcCategories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string category = ((ComboBoxItem)m_cbTriggerSrcCategories.SelectedItem).Tag as string;

            if (m_CurrentTriggerList == null)
            {
                m_CurrentTriggerList = new ObservableCollection<ListBoxItem>();
                m_lbTriggerSrc.ItemsSource = m_CurrentTriggerList;
            }

            m_CurrentTriggerList.Clear();
            // Every category in the combo was added together with its dictionary key in
            // FillTriggersInfo, so this lookup finds a list.
            m_TriggersByCategory[category].ForEach(x => m_CurrentTriggerList.Add(x));
            UpdateTriggerFilter();
        }

        /// <summary>
        /// A single request asks for all notification attributes plus the names of video inputs,
        /// devices and input pins. The filter combos are later built from those cached names.
        /// </summary>
        void ConfigNotification_Loaded(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().Configuration.GetConfigForComponent(
                string.Format(
                "{0},{1},{2},{3}",
                    "notification_*.*",
                    "videoinput_*:*.name",
                    "device:*.name,device:*.boardid",
                    "inputpin_*:*.*"),
                m_RequestToken);

            // Without the video encoder feature, the thumbnail option is not shown.
            if (!IonAPIConfiguration.IsProductFeatureEnabled("video.encoder"))
                m_IncludeThumbnailCheckBox.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Hides the loading text once the notification components for this token are in the cache.
        /// </summary>
        void Configuration_PreConfigParamsRetrieved(IonAPIResult result)
        {
            if ((string)result.PrivateToken == m_RequestToken)
            {
                if (IonAPIController.GetInstance().Configuration.IsComponentRetreived("notification_*.*", true))
                    m_Loading.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Merges returned notification components into m_Notifications. An entry whose Component
        /// already exists is reused, otherwise a new one is created. Existing dirty entries are
        /// skipped, so a refresh never overwrites unsaved edits. After the merge,
        /// UpdateTriggerFilter runs even if no notification came back, because the same result may
        /// have refreshed the input and device names it reads from the cache.
        /// </summary>
        void Configuration_ParamlistResult(IonAPIResult result)
        {
            if ((string)result.PrivateToken != m_RequestToken)
                return;

            IonAPIResult_Paramlist apiResult = result as IonAPIResult_Paramlist;
            if (apiResult != null)
            {
                string[] comps = apiResult.ComponentNames("notification_", true);
                if(comps.Count() > 0)
                {
                    lock (m_LockObject)
                    {
                        foreach (string comp in comps)
                        {
                            Notification newNotification = null;
                            bool addtolist = true;
                            // The loop does not break, so if two entries share a component, the
                            // last one is used.
                            foreach (Notification n in m_Notifications)
                            {
                                if (n.Component == comp)
                                {
                                    newNotification = n;
                                    addtolist = false;
                                }
                            }

                            if (addtolist)
                                newNotification = new Notification();
                            else if (newNotification.IsDirty)
                                continue;


                            // IsInitializing is raised while the fields are loaded from the server
                            // and cleared only after a new entry is added.
                            newNotification.IsInitializing = true;
                            newNotification.Component = comp;
                            newNotification.Name = apiResult.Attribute(comp + ".name").Value;
                            newNotification.Triggers = apiResult.Attribute(comp + ".triggers").Value;
                            newNotification.StartTime = apiResult.Attribute(comp + ".starttime").Value;
                            newNotification.EndTime = apiResult.Attribute(comp + ".endtime").Value;
                            newNotification.SmtpTo = apiResult.Attribute(comp + ".smtpto").Value;
                            newNotification.Subject = apiResult.Attribute(comp + ".subject").Value;
                            newNotification.Comments = apiResult.Attribute(comp + ".comments").Value;
                            // Convert.ToBoolean accepts "True"/"False" in any case and throws
                            // FormatException on other text. The value is written back in that
                            // form by Configuration_BeforeConfigSet.
                            newNotification.Thumbnail = Convert.ToBoolean(apiResult.Attribute(comp + ".thumbnail").Value);

                            if (addtolist)
                                m_Notifications.Add(newNotification);

                            newNotification.IsInitializing = false;
                        }//for each component
                    }
                }
                
                UpdateTriggerFilter();
            }
        }

        /// <summary>
        /// When an item is added, it becomes the DataContext, which redraws the panel. A fresh read
        /// of that component is then requested. If the selection only lost items, for example when
        /// it was cleared, the panel falls back to the empty placeholder and is disabled.
        /// </summary>
        void NotificationList_OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            SelectionChangedEventArgs eventargs = e as SelectionChangedEventArgs;
            if (eventargs.AddedItems.Count > 0)
            {
                DataContext = m_NotifsListBox.SelectedItem;
                RefreshNotificationInfo(((Notification)m_NotifsListBox.SelectedItem).Component);
                m_NotifConfigContentControl.IsEnabled = true;
            }
            else if (eventargs.RemovedItems.Count > 0)
            {
                DataContext = m_EmptyNotification;
                m_NotifConfigContentControl.IsEnabled = false;
            }
        }

        /// <summary>
        /// Buttons are disabled straight away. Configuration_AfterConfigSave turns them back on if
        /// the save reports failure.
        /// </summary>
        void btnSave_Click(object sender, RoutedEventArgs e)
        {
            m_txtStatusMsg.Text = string.Empty;
            UIController.GetInstance().Configuration.SaveConfig(true);
            SetSaveCancelState(false);
        }

        /// <summary>
        /// Configuration_ConfigCancelled is called directly, so dirty entries are reverted and the
        /// panel is redrawn right after CancelConfig.
        /// </summary>
        void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            m_txtStatusMsg.Text = string.Empty;
            UIController.GetInstance().Configuration.CancelConfig();
            Configuration_ConfigCancelled();
            SetSaveCancelState(false);
        }

        void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Re-reads only the notification components. Entries with unsaved edits are skipped by
            // the merge.
            UIController.GetInstance().Configuration.GetConfigForComponent("notification_*.*", m_RequestToken);
        }

        /// <summary>
        /// The OK and Cancel handlers are attached after ShowModal but before the user can click.
        /// The new entry shows up only after System_AddNotificationResult triggers a read of its
        /// component.
        /// </summary>
        void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            ModalPopup popup = new ModalPopup();
            NotificationDialog notifDiag = new NotificationDialog();
            popup.ShowModal(notifDiag);

            notifDiag.m_btnOk.Click += new RoutedEventHandler(delegate(object s, RoutedEventArgs args)
            {
                popup.HideModal();
                UIController.GetInstance().System.AddNotification(notifDiag.NotificationName);
            });

            notifDiag.m_btnCancel.Click += new RoutedEventHandler(delegate(object s, RoutedEventArgs args)
            {
                popup.HideModal();
            });
        }

        /// <summary>
        /// Acts only on a selected entry that has a Component. The entry is captured by the OK
        /// handler, so the entry selected at click time is the one removed even if the selection
        /// changes before confirmation.
        /// </summary>
        void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            Notification selectedNotification = m_NotifsListBox.SelectedItem as Notification;
            if (selectedNotification != null &&
                !string.IsNullOrEmpty(selectedNotification.Component))
            {
                ModalPopup popup = new ModalPopup();
                Confirmation removeDiag = new Confirmation();
                popup.ShowModal(removeDiag);

                removeDiag.m_btnOk.Click += new RoutedEventHandler(delegate(object s, RoutedEventArgs args)
                {
                    popup.HideModal();
                    UIController.GetInstance().System.RemoveNotification(selectedNotification.Component);
                });

                removeDiag.m_btnCancel.Click += new RoutedEventHandler(delegate(object s, RoutedEventArgs args)
                {
                    popup.HideModal();
                });

            }
        }

        /// <summary>
        /// On success, asks for the new component's attributes. The merge in
        /// Configuration_ParamlistResult then adds it to the list. The name may arrive with or
        /// without the "notification_" prefix.
        /// </summary>
        void System_AddNotificationResult(IonAPIResult result)
        {
            if (result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                string componentName = ((IonAPIDispatcherSystem.IonAPIResult_AddNotification)result).GetAddedNotificationComponent();
                RefreshNotificationInfo(componentName);
            }
        }

        /// <summary>
        /// On success, removes the first entry whose Component matches from the bound list and from
        /// the config cache. The break stops the loop after that entry. Any exception is logged and
        /// ends the search.
        /// </summary>
        void System_RemoveNotificationResult(IonAPIResult result)
        {
            if (result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                lock(m_LockObject)
                {
                    string name = ((IonAPIDispatcherSystem.IonAPIResult_RemoveNotification)result).GetRemovedNotificationComponent();
                    for(int i = 0; i < m_Notifications.Count; i++)
                    {
                        Notification tmp = m_Notifications[i];
                        if(tmp.Component == name)
                        {
                            try
                            {
                                m_Notifications.RemoveAt(i);
                                IonAPIConfiguration.RemoveComponents(tmp.Component);
                                break;
                            }
                            catch(Exception ex)
                            {
                                App.Log(ex.ToString());
                                break;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Scrolls against the wheel delta. For example, at offset 300, a delta of +120 (wheel up)
        /// moves to 180.
        /// </summary>
        void Notification_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            m_SVNotification.ScrollToVerticalOffset((m_SVNotification.VerticalOffset) - (e.Delta));
        }   

        /// <summary>
        /// Suspends the edit handlers around the redraw, so ticking boxes and setting pickers to
        /// the stored values does not change the notification or enable Save/Cancel.
        /// </summary>
        void Notifications_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            m_SuspendLayout = true;
            Notification notification = e.NewValue as Notification;
            UpdateFromDataContext(notification);
            m_SuspendLayout = false;
        }

        /// <summary>
        /// For a real notification, this builds the trigger boxes once, selects the category combo
        /// item that matches TriggerCategory (or the first one when there are no triggers), ticks
        /// exactly the boxes in NotificationTriggers, refreshes the filters and loads the schedule.
        /// For the placeholder, it selects the first category and unticks the placeholder's own
        /// triggers.
        /// </summary>
        private void UpdateFromDataContext(Notification notification) 
        {
            if (notification != m_EmptyNotification)
            {

                // Trigger source
                FillTriggersInfo(notification);
                // If no combo item matches the trigger category, the previous category selection
                // is kept.
                if (!string.IsNullOrEmpty(notification.Triggers))
                {
                    foreach (ComboBoxItem cbi in m_cbTriggerSrcCategories.Items)
                    {
                        if (string.Compare((string)cbi.Tag, notification.TriggerCategory, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            m_cbTriggerSrcCategories.SelectedItem = cbi;
                            break;
                        }
                    }
                }
                else
                {
                    m_cbTriggerSrcCategories.SelectedIndex = 0;
                }

                // Untick everything
                foreach (CheckBox b in m_TriggerSources)
                {
                    b.IsChecked = false;
                }

                // See which triggers to check
                foreach (NotificationTrigger trg in notification.NotificationTriggers)
                {
                    foreach (CheckBox b in m_TriggerSources)
                    {
                        // Matches box Tag to TriggerSource ignoring case. A source with no box
                        // leaves nothing ticked for it.
                        if (string.Compare((string)b.Tag, trg.TriggerSource, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            b.IsChecked = true;
                        }
                    }
                }

                // Update trigger filters
                UpdateTriggerFilter();

                // Time restrictions
                TimeSpan ts = TimeSpan.Parse(notification.StartTime);
                m_StartTimeTimePicker.Value = new DateTime(ts.Ticks);

                ts = TimeSpan.Parse(notification.EndTime);
                m_EndTimeTimePicker.Value = new DateTime(ts.Ticks);
            }
            else // empty
            {                
                // Only the placeholder's triggers are unticked here. Boxes ticked for the previous
                // entry but not listed by the placeholder keep their state.
                m_cbTriggerSrcCategories.SelectedIndex = 0;
                
                foreach (NotificationTrigger trg in notification.NotificationTriggers)
                {
                    foreach (CheckBox b in m_TriggerSources)
                    {
                        if (string.Compare((string)b.Tag, trg.TriggerSource, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            b.IsChecked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fill the dictionary
        /// </summary>
        /// <param name="notification"></param>
        private void FillTriggersInfo(Notification notification)
        {
            // Builds the categories and checkboxes only while the category combo is empty, so it
            // runs once per control. If the attribute is missing, nothing is built and the next
            // call tries again. The allowed values are comma-split, empties dropped, sorted, and
            // "NotDefined" skipped. Categories enter the combo in order of their first value in
            // the sorted list. For example, values "b,a" become "a" then "b".
            if (m_cbTriggerSrcCategories.Items.Count == 0)
            {
                IonAPIAttribute attr = IonAPIConfiguration.Attribute(string.Format("{0}{1}", notification.Component, ".triggers"));

                if (attr != null)
                {
                    List<string> enumStrings = new List<string>(attr.PossibleVals.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                    enumStrings.Sort();

                    foreach (string s in enumStrings)
                    {
                        if (s == "NotDefined")
                            continue;

                        // Throws KeyNotFoundException if an allowed value has no category entry.
                        string category = IonAPIConstants.POSSIBLE_NOTIFICATION_TRIGGERS_CATEGORIES[s];
                        if (!m_TriggersByCategory.ContainsKey(category))
                        {
                            m_TriggersByCategory[category] = new List<ListBoxItem>();
                            ComboBoxItem cbItem = new ComboBoxItem();
                            cbItem.Content = category;
                            cbItem.Tag = category;
                            m_cbTriggerSrcCategories.Items.Add(cbItem);
                        }

                        // store it
                        ListBoxItem lbi = new ListBoxItem();
                        CheckBox cb = new CheckBox();
                        cb.Content = IonAPIConstants.POSSIBLE_NOTIFICATION_TRIGGER[s];
                        cb.Tag = s;
                        m_TriggerSources.Add(cb);
                        
                        // Checked and Unchecked share one handler, which reads IsChecked to decide
                        // whether to add or remove the trigger.
                        cb.Checked += new RoutedEventHandler(CheckBox_NotificationSource_Checked);
                        cb.Unchecked += new RoutedEventHandler(CheckBox_NotificationSource_Checked);
                        lbi.Content = cb;
                        lbi.Tag = s;
                        m_TriggersByCategory[category].Add(lbi);
                    }
                }
            }
        }

        /// <summary>
        /// Collapses all three filters, then, for a real notification, fills each combo from the
        /// cached component names. Each combo's selection is set to the first trigger's
        /// TriggerFilterSource, so all triggers are shown with that one filter. Finally, only the
        /// filter for the selected category is shown, together with the refresh button.
        /// </summary>
        private void UpdateTriggerFilter()
        {
            // Keeps the three selection handlers from rewriting trigger filters while the combos
            // are filled and selected in code.
            m_SuspendLayoutForTriggerSourceFilter = true;
            
            // Collapse hide all filters
            m_cbTriggerSrcVideoInFilter.Visibility = Visibility.Collapsed;
            m_cbTriggerSrcDigitalInFilter.Visibility = Visibility.Collapsed;
            m_cbTriggerSrcDeviceFilter.Visibility = Visibility.Collapsed;
            m_btnRefreshFilter.Visibility = Visibility.Collapsed;

            if ((Notification)DataContext != m_EmptyNotification)
            {
                string[] comps = null;

                // change the context
                comps = IonAPIResult_Paramlist.ComponentNamesFromCache("videoinput_", true);
                if (comps != null && comps.Length > 0)
                {
                    m_cbTriggerSrcVideoInFilter.SetComponentContext(comps);
                    // use first as default (assumes that they are all the same and/or designer is aware about this and has control over it)
                    if (((Notification)DataContext).NotificationTriggers.Any())
                        m_cbTriggerSrcVideoInFilter.SetSelection(((Notification)DataContext).NotificationTriggers.First().TriggerFilterSource);
                }

                comps = IonAPIResult_Paramlist.ComponentNamesFromCache("inputpin_", true);
                if (comps != null && comps.Length > 0)
                {
                    m_cbTriggerSrcDigitalInFilter.SetComponentContext(comps);
                    // use first as default (assumes that they are all the same and/or designer is aware about this and has control over it)
                    if (((Notification)DataContext).NotificationTriggers.Any())
                        m_cbTriggerSrcDigitalInFilter.SetSelection(((Notification)DataContext).NotificationTriggers.First().TriggerFilterSource);
                }

                comps = IonAPIResult_Paramlist.ComponentNamesFromCache("device", true);
                if (comps != null && comps.Length > 0)
                {
                    m_cbTriggerSrcDeviceFilter.SetComponentContext(comps);
                    // use first as default (assumes that they are all the same and/or designer is aware about this and has control over it)
                    if (((Notification)DataContext).NotificationTriggers.Any())
                        m_cbTriggerSrcDeviceFilter.SetSelection(((Notification)DataContext).NotificationTriggers.First().TriggerFilterSource);
                }

                // show the specific filter if in context
                if (m_cbTriggerSrcCategories.SelectedItem != null)
                {
                    string selectedCategory = (string)((ComboBoxItem)m_cbTriggerSrcCategories.SelectedItem).Tag;
                    if (string.Compare(selectedCategory, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_VIDEO, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        m_cbTriggerSrcVideoInFilter.Visibility = Visibility.Visible;
                        m_btnRefreshFilter.Visibility = Visibility.Visible;
                    }
                    else if (string.Compare(selectedCategory, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_IO, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        m_cbTriggerSrcDigitalInFilter.Visibility = Visibility.Visible;
                        m_btnRefreshFilter.Visibility = Visibility.Visible;
                    }
                    else if (string.Compare(selectedCategory, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_CAMERA, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        m_cbTriggerSrcDeviceFilter.Visibility = Visibility.Visible;
                        m_btnRefreshFilter.Visibility = Visibility.Visible;
                    }
                }
            }

            m_SuspendLayoutForTriggerSourceFilter = false;
        }

        /// <summary>
        /// Only user clicks reach the trigger list, because redraws set m_SuspendLayout. On tick,
        /// the filter comes from the combo of the selected category, which is the category whose
        /// list holds the clicked box, and the trigger is added or updated. For a category without
        /// a filter combo, the filter stays empty. On untick, the trigger is removed. This expects
        /// the matching filter combo to have a selected item.
        /// </summary>
        private void CheckBox_NotificationSource_Checked(object sender, RoutedEventArgs e) 
        {
            if (!m_SuspendLayout)
            {
                CheckBox item = e.OriginalSource as CheckBox;
                string filter = string.Empty;

                if (item.IsChecked == true)
                {
                    string selectedCategory = (string)((ComboBoxItem)m_cbTriggerSrcCategories.SelectedItem).Tag;
                    if (string.Compare(selectedCategory, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_VIDEO, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        filter = (((ComboBoxItem)m_cbTriggerSrcVideoInFilter.ComboControl.SelectedItem).Tag as string);
                    }
                    else if (string.Compare(selectedCategory, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_IO, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        filter = (((ComboBoxItem)m_cbTriggerSrcDigitalInFilter.ComboControl.SelectedItem).Tag as string);
                    }
                    else if (string.Compare(selectedCategory, SilverIon.Resources.Strings.NOTIFICATION_TRIGGER_CATEGORY_CAMERA, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        filter = (((ComboBoxItem)m_cbTriggerSrcDeviceFilter.ComboControl.SelectedItem).Tag as string);
                    }

                    ((Notification)DataContext).AddOrUpdateNotificationTrigger((string)item.Tag, filter);
                }
                else
                {
                    ((Notification)DataContext).RemoveNotificationTrigger((string)item.Tag);
                }
            }
        }

        /// <summary>
        /// A change to a notification enables Save/Cancel only while a real entry is selected. The
        /// status message is cleared in either case.
        /// </summary>
        private void Notification_TransactionalPropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(m_SuspendLayout)
                return;

            if (m_NotifsListBox.SelectedItem != null &&
                m_NotifsListBox.SelectedItem != m_EmptyNotification)
            {
                SetSaveCancelState(true);
                
            }

            m_txtStatusMsg.Text = string.Empty;
        }


        /// <summary>
        /// While the panel is being redrawn, this leaves the buttons as they are. Callers that must
        /// change the button state do so before raising m_SuspendLayout.
        /// </summary>
        private void SetSaveCancelState(bool activate)
        {
            if (m_SuspendLayout)
                return;

            if (activate == true)
            {
                m_btnCancel.IsEnabled = true;
                m_btnSave.IsEnabled = true;
            }
            else
            {
                m_btnCancel.IsEnabled = false;
                m_btnSave.IsEnabled = false;
            }
        }

        /// <summary>
        /// Accepts either a full component name or a bare id. For example, "notification_3" and "3"
        /// both request "notification_3.*".
        /// </summary>
        private void RefreshNotificationInfo(string id)
        {
            if (id.StartsWith("notification_"))            
                UIController.GetInstance().Configuration.GetConfigForComponent(string.Format("{0}.*", id), m_RequestToken);            
            else            
                UIController.GetInstance().Configuration.GetConfigForComponent(string.Format("notification_{0}.*", id), m_RequestToken);            
        }

        /// <summary>
        /// Writes all eight attributes of each dirty notification into the change list under
        /// "component.attribute" keys, replacing any value already there. The thumbnail is written
        /// as "True"/"False", which the result handler reads back with Convert.ToBoolean.
        /// </summary>
        private void Configuration_BeforeConfigSet(Dictionary<string, string> changeList, List<bool> errors)
        {
            foreach (Notification n in m_Notifications)
            {
                if (n.IsDirty == true)
                {
                    changeList[n.Component + ".name"] = n.Name;
                    changeList[n.Component + ".triggers"] = n.Triggers;
                    changeList[n.Component + ".starttime"] = n.StartTime;
                    changeList[n.Component + ".endtime"] = n.EndTime;                 
                    changeList[n.Component + ".smtpto"] = n.SmtpTo;
                    changeList[n.Component + ".subject"] = n.Subject;
                    changeList[n.Component + ".comments"] = n.Comments;
                    changeList[n.Component + ".thumbnail"] = Convert.ToString(n.Thumbnail);
                }
            }

            SetSaveCancelState(false);
        }

        /// <summary>
        /// Any modified attribute, not only notification ones, enables Save and Cancel.
        /// </summary>
        private void Configuration_ConfigModified(string attributeName)
        {
            SetSaveCancelState(true);
            m_txtStatusMsg.Text = string.Empty;
        }

        /// <summary>
        /// Reverts dirty entries under the lock and disables the buttons before suspending. The
        /// panel is then redrawn with the reverted values, and the suspend flag stops the checkbox
        /// handler from writing triggers back while the boxes are reset.
        /// </summary>
        private void Configuration_ConfigCancelled()
        {
            lock (m_LockObject)
            {
                foreach (Notification n in m_Notifications)
                {
                    if (n.IsDirty == true)
                    {
                        n.Revert();
                    }
                }
            }

            m_txtStatusMsg.Text = string.Empty;
            SetSaveCancelState(false);

            // force to update panels
            m_SuspendLayout = true;
            UpdateFromDataContext(DataContext as Notification);
            m_SuspendLayout = false;
        }

        /// <summary>
        /// On success, shows the message in green, commits dirty entries, disables the buttons and
        /// re-reads the selected entry so the panel shows the stored values. On failure, shows the
        /// message in red and keeps Save/Cancel enabled so the edits can be retried or cancelled.
        /// </summary>
        private void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
            if (success)
            {
                m_txtStatusMsg.Foreground = new SolidColorBrush(Colors.Green);
                m_txtStatusMsg.Text = message;

                lock (m_LockObject)
                {
                    foreach (Notification n in m_Notifications)
                    {
                        if (n.IsDirty == true)
                        {
                            n.Commit();
                        }
                    }
                }

                SetSaveCancelState(false);

                // SelectedIndex is -1 when nothing is selected, so the re-read is skipped in that
                // case.
                if (m_NotifsListBox.SelectedIndex >= 0)
                    RefreshNotificationInfo(((Notification)m_NotifsListBox.SelectedItem).Component);
            }
            else
            {
                m_txtStatusMsg.Foreground = new SolidColorBrush(Colors.Red);
                m_txtStatusMsg.Text = message;
                SetSaveCancelState(true);
            }
        }

        /// <summary>
        /// Re-reads only the device, video input and input pin names. The result goes through
        /// Configuration_ParamlistResult, whose final UpdateTriggerFilter call rebuilds the filter
        /// combos from the refreshed cache.
        /// </summary>
        void m_btnRefreshFilter_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().Configuration.GetConfigForComponent(
               string.Format(
               "{0},{1},{2}",
                   "device:*.name,device:*.boardid",
                   "videoinput_*:*.name",
                   "inputpin_*:*.*"),
               m_RequestToken);
        }
    }
}
