/*
 * A WPF panel for viewing, creating, editing, saving and deleting the scheduled downloads of one
 * device. When the control's DataContext becomes a unit, it resets the shared
 * DeviceScheduledDownloadContext and asks for the unit's video inputs. The video-input reply
 * handler then asks for the scheduled downloads, so each download's per-input checkboxes can be
 * built from the inputs already loaded. Save and Delete send add, update or remove requests
 * through UIController, and the matching result handlers patch the local list. Pushed
 * "devicescheduleddownloadupdated" events refresh the state and progress of listed downloads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
	public partial class WindowSOLRONIXDeviceScheduledDownload : UserControl
	{
		/// <summary>
		/// Shared view model bound to LayoutRoot; every handler reads and changes it. A DeviceId of
		/// -1 means no device is loaded.
		/// </summary>
		DeviceScheduledDownloadContext m_Context = new DeviceScheduledDownloadContext();

		public WindowSOLRONIXDeviceScheduledDownload()
		{
			InitializeComponent();

			// Knowing everybody will have it switched off by default since we don't ship it, show a warning upon entry into this few when appropriate
			m_lblWarning.Text = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_STORAGENOTCONFIGURED;
			m_lblDownloadList.Text = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_LIST;
			m_btnNew.Content = Strings.BTN_NEW;
			m_btnDelete.Content = Strings.BTN_DELETE;
			m_btnSave.Content = Strings.BTN_SAVE;
			m_lblNewOrSelected.Text = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_SELECTED;
			m_lblFrom.Text = Strings.FROM;
			m_lblTo.Text = Strings.TO;
			m_lblHighPrioriy.Text = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_HIGH_PRIORITY;
			m_lblDescription.Text = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_DESCRIPTION;
			m_lblVideoInputs.Text = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_VIDEO_INPUTS;


			// Binding only LayoutRoot to m_Context leaves the control's own DataContext free to
			// carry the IonAPIUnit that OnDataContextChanged reads.
			LayoutRoot.DataContext = m_Context;
			this.DataContextChanged += new DependencyPropertyChangedEventHandler(OnDataContextChanged);

			// Results of the requests made below arrive through these events, not as return values
			// of the request calls.
			UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
			UIController.GetInstance().DeviceMaintenance.QueryUnitVideoInputHandler += new IonAPIDispatcher_QueryUnitVideoInputResultHandler(DeviceMaintenance_QueryUnitVideoInputHandler);
			UIController.GetInstance().DeviceMaintenance.AddScheduledDownloadHandler += new IonAPIDispatcher_AddScheduledDownloadResultHandler(DeviceMaintenance_AddScheduledDownloadHandler);
			UIController.GetInstance().DeviceMaintenance.QueryScheduledDownloadHandler += new IonAPIDispatcher_QueryScheduledDownloadResultHandler(DeviceMaintenance_QueryScheduledDownloadHandler);
			UIController.GetInstance().DeviceMaintenance.RemoveScheduledDownloadHandler += new IonAPIDispatcher_RemoveScheduledDownloadResultHandler(DeviceMaintenance_RemoveScheduledDownloadHandler);
			UIController.GetInstance().DeviceMaintenance.UpdateScheduledDownloadHandler += new IonAPIDispatcher_UpdateScheduledDownloadResultHandler(DeviceMaintenance_UpdateScheduledDownloadHandler);
			UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);

		}

		void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			IonAPIUnit deviceContext = this.DataContext as IonAPIUnit;
			if (deviceContext != null)
			{
				// Setting the same unit again keeps the loaded list; only a different id clears it
				// and starts the input-then-download query chain.
				if (m_Context.DeviceId != deviceContext.Id)
				{
					// Update the context
					m_Context.DeviceId = deviceContext.Id;
					m_Context.ScheduledDownloads.Clear();
					this.m_Context.DeviceVideoInputs.Clear();

					// Get the current Video inputs
					UIController.GetInstance().DeviceMaintenance.QueryUnitVideoInput(m_Context.DeviceId);
				}
			}
			else
			{
				// Any non-unit or null DataContext empties the panel, and -1 makes ValidContext
				// false.
				m_Context.DeviceId = -1;
				m_Context.ScheduledDownloads.Clear();
				this.m_Context.DeviceVideoInputs.Clear();
			}
		}

		void OnDownloadListSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			m_lblNewOrSelected.Text = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_SELECTED;
			// The cast yields null when the selection is cleared, for example when the selected
			// item is removed from the list.
			m_Context.SelectedDownload = m_lstDownloadList.SelectedItem as ScheduledDownloadContext;

			if (m_Context.SelectedDownload != null)
			{
				// UpdateLayout runs first so the item container exists before ScrollIntoView,
				// which matters after the item has just been reinserted by Save or New.
				m_lstDownloadList.UpdateLayout();
				m_lstDownloadList.ScrollIntoView(m_lstDownloadList.SelectedItem);
				// Caps the date pickers' calendar display at the current moment.
				m_dateStart.DisplayDateEnd = DateTime.Now;
				m_dateEnd.DisplayDateEnd = DateTime.Now;
			}
		}

		void OnNewClick(object sender, RoutedEventArgs e)
		{
			m_lblNewOrSelected.Text = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_NEW;

			// UniqueId -1 marks an entry that has no server record yet; OnSaveClick and the
			// add-result handler both test for it. The default window is the last hour.
			ScheduledDownloadContext newDownload = new ScheduledDownloadContext();
			newDownload.UniqueId = -1;
			newDownload.DeviceId = m_Context.DeviceId;
			newDownload.Description = Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_NEW_DESC;
			newDownload.Start = DateTime.Now.AddHours(-1);
			newDownload.End = DateTime.Now;
			newDownload.HighPriority = false;
			newDownload.State = ScheduledDownloadState.New;
			newDownload.Created = DateTime.Now;

			// Copy the channel info into this structure
			foreach (ScheduledDownloadVideoInputContext input in m_Context.DeviceVideoInputs)
			{
				// Each download gets its own copies of the device inputs so their Selected flags
				// are independent. All start unchecked, so Save refuses the entry until one is
				// ticked.
				ScheduledDownloadVideoInputContext context = new ScheduledDownloadVideoInputContext();
				context.InputName = input.InputName;
				context.FriendlyName = input.FriendlyName;
				context.Selected = false;
				newDownload.VideoInputs.Add(context);
			}

			newDownload.Modified = true;

			m_Context.SelectedDownload = newDownload;
			// AddScheduledDownload places the entry at its sorted position rather than at the end.
			m_Context.AddScheduledDownload(newDownload);
			m_lstDownloadList.SelectedItem = newDownload;
		}

		void OnDeleteClick(object sender, RoutedEventArgs e)
		{
			if (m_Context.SelectedDownload != null)
			{
				// Only positive ids are sent to the server, where removal completes in the
				// remove-result handler. Any other id, including 0, is just dropped from the local
				// list.
				if (m_Context.SelectedDownload.UniqueId > 0)
					UIController.GetInstance().DeviceMaintenance.RemoveScheduledDownload(m_Context.SelectedDownload.UniqueId);
				else
				{
					// No server entry to delete - just remove from list
					m_Context.ScheduledDownloads.Remove(m_Context.SelectedDownload);
					m_Context.SelectedDownload = null;
				}
			}
		}

		void OnSaveClick(object sender, RoutedEventArgs e)
		{
			if (m_Context.SelectedDownload != null)
			{
				// save the context here
				Dictionary<string, string> channels = new Dictionary<string, string>();
				// Collects InputName to FriendlyName for the checked inputs only; this dictionary
				// is what the add and update requests carry.
				foreach (ScheduledDownloadVideoInputContext input in m_Context.SelectedDownload.VideoInputs)
				{
					if (input.Selected)
						channels.Add(input.InputName, input.FriendlyName);
				}

				// With zero inputs checked, nothing is sent and the user gets a message instead.
				if (channels.Count > 0)
				{
					// The reference is kept locally because removing the selected item clears the
					// list selection, and the selection handler then sets SelectedDownload to
					// null. Reinserting re-sorts the entry by its possibly edited priority and
					// start, and both selections are then restored.
					ScheduledDownloadContext selected = m_Context.SelectedDownload;
					// Make sure to remove the item from the list first - changes to key will do strange things
					m_Context.ScheduledDownloads.Remove(selected);
					m_Context.AddScheduledDownload(selected);
					m_lstDownloadList.SelectedItem = selected;
					m_Context.SelectedDownload = selected;

					// An unsaved entry is added. An existing one is updated only if Modified is
					// true, which is never the case once the download is Complete.
					if (m_Context.SelectedDownload.UniqueId == -1)
						UIController.GetInstance().DeviceMaintenance.AddScheduledDownload(m_Context.SelectedDownload.DeviceId, m_Context.SelectedDownload.Start, m_Context.SelectedDownload.End, m_Context.SelectedDownload.Description, m_Context.SelectedDownload.HighPriority, channels);
					else if (m_Context.SelectedDownload.Modified)
						UIController.GetInstance().DeviceMaintenance.UpdateScheduledDownload(m_Context.SelectedDownload.UniqueId, m_Context.SelectedDownload.DeviceId, m_Context.SelectedDownload.Start, m_Context.SelectedDownload.End, m_Context.SelectedDownload.Description, m_Context.SelectedDownload.HighPriority, channels);
				}
				else
				{
					MessageBox.Show(Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_NO_INPUT_SELECTED);
				}
			}
		}

		void OnCameraSelectedChecked(object sender, RoutedEventArgs e)
		{
			if (m_Context.SelectedDownload != null)
			{
				// Each checkbox's DataContext is the video-input row it belongs to.
				ScheduledDownloadVideoInputContext input = (sender as CheckBox).DataContext as ScheduledDownloadVideoInputContext;
				// Only a real change refreshes the summary and marks the download modified.
				// VideoInputString is computed, so the parent must be told explicitly.
				if (!input.Selected)
				{
					input.Selected = true;
					m_Context.SelectedDownload.RefreshVideoInputString();
					m_Context.SelectedDownload.Modified = true;
				}
			}
		}

		void OnCameraSelectedUnchecked(object sender, RoutedEventArgs e)
		{
			if (m_Context.SelectedDownload != null)
			{
				ScheduledDownloadVideoInputContext input = (sender as CheckBox).DataContext as ScheduledDownloadVideoInputContext;
				if (input.Selected)
				{
					input.Selected = false;
					m_Context.SelectedDownload.RefreshVideoInputString();
					m_Context.SelectedDownload.Modified = true;
				}
			}
		}

		void OnDesriptionTextChanged(object sender, TextChangedEventArgs e)
		{
			// A description containing any character from GetInvalidPathChars is only coloured
			// red; saving is not blocked here.
			if(m_txtDesription.Text.IndexOfAny(System.IO.Path.GetInvalidPathChars()) == -1)
				m_txtDesription.Foreground = new SolidColorBrush(Colors.Black);
			else
				m_txtDesription.Foreground = new SolidColorBrush(Colors.Red);
		}

		/// <summary>
		/// Event handlers for API calls
		/// </summary>
		void Configuration_ConfigParamsRetrieved(IonAPIResult result)
		{
			// Any exception while reading the parameters also shows the warning (see the catch).
			try
			{
				IonAPIResult_Paramlist paramList = result as IonAPIResult_Paramlist;
				if (paramList != null)
				{
					IonAPIAttribute attrib = paramList.Attribute("scheduleddownload.basepath");
					// If the attribute is absent, the warning keeps whatever visibility it already
					// had.
					if (attrib != null)
					{
						if (string.IsNullOrWhiteSpace(attrib.Value))
							m_lblWarning.Visibility = Visibility.Visible;
						else
							m_lblWarning.Visibility = Visibility.Collapsed;
					}
				}
				else
					m_lblWarning.Visibility = Visibility.Visible;
			}
			catch
			{
				// Sample config does not have the scheduleddownload base path so check for it when the parameter can not be found
				m_lblWarning.Visibility = Visibility.Visible;
			}
		}

		void DeviceMaintenance_QueryUnitVideoInputHandler(IonAPIResult_QueryUnitVideoInput result)
		{
			// On failure the previous inputs are kept, but the downloads are still requested
			// below.
			if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
			{
				m_Context.DeviceVideoInputs.Clear();
				foreach (string key in result.VideoInputList.Keys)
				{
					ScheduledDownloadVideoInputContext context = new ScheduledDownloadVideoInputContext();
					context.InputName = key;
					context.FriendlyName = result.VideoInputList[key];
					m_Context.DeviceVideoInputs.Add(context);
				}
			}

			// The download query is chained here so that downloads are built after the device
			// inputs are known.
			UIController.GetInstance().DeviceMaintenance.QueryScheduledDownload(m_Context.DeviceId);
		}

		void DeviceMaintenance_QueryScheduledDownloadHandler(IonAPIResult_QueryScheduledDownload result)
		{
			if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
			{
				// The list is rebuilt from scratch, with each entry inserted in sorted order by
				// AddScheduledDownload.
				m_Context.ScheduledDownloads.Clear();
				foreach (ScheduledDownload download in result.ScheduledDownloads)
				{
					ScheduledDownloadContext context = new ScheduledDownloadContext();
					context.UniqueId = download.UniqueId;
					context.DeviceId = download.DeviceId;
					context.Description = download.Description;
					context.Start = download.Start;
					context.End = download.End;
					context.HighPriority = download.HighPriority;
					context.State = download.State;
					context.PercentComplete = download.PercentComplete;
					context.Created = download.Created;
					context.Started = download.Started;
					context.Completed = download.Completed;

					foreach (ScheduledDownloadVideoInputContext input in m_Context.DeviceVideoInputs)
					{
						ScheduledDownloadVideoInputContext vInput = new ScheduledDownloadVideoInputContext();
						vInput.InputName = input.InputName;
						vInput.FriendlyName = input.FriendlyName;
						// An input is ticked when the download's list contains its name; inputs in
						// the download that the device no longer reports are dropped.
						vInput.Selected = download.VideoInputList.ContainsKey(input.InputName);
						context.VideoInputs.Add(vInput);
					}

					// Needed because the Description, Start, End and HighPriority setters above
					// each set Modified to true; without this, freshly loaded entries would look
					// edited.
					context.Modified = false;
					m_Context.AddScheduledDownload(context);
				}
			}
			else
				throw new Exception("Failed to get the recent maintenance history.");
		}

		void DeviceMaintenance_AddScheduledDownloadHandler(IonAPIResult_AddScheduledDownload result)
		{
			if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
			{
				// Only the first id is read; a negative value means the server refused the
				// request.
				if (result.UniqueIds[0] >= 0)
				{
					// The new id is applied only if the current selection is still an unsaved
					// entry. If the user selected another item before the reply arrived, the id is
					// not applied to any entry.
					if (m_Context.SelectedDownload != null && m_Context.SelectedDownload.UniqueId == -1)
					{
						// Setup the ID
						m_Context.SelectedDownload.UniqueId = result.UniqueIds[0];
						// Leaving New makes PercentString show "0%" and StateDetails show the
						// created time.
						m_Context.SelectedDownload.State = ScheduledDownloadState.Pending;
						m_Context.SelectedDownload.Modified = false;
					}
				}
				else
					MessageBox.Show(Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_OPFAILED);
			}
			else
				MessageBox.Show(Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_OPFAILED);
		}

		void DeviceMaintenance_UpdateScheduledDownloadHandler(IonAPIResult_UpdateScheduledDownload result)
		{
			if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
			{
				if (result.UniqueIds[0] >= 0)
				{
					// A reply for an id no longer in the list is ignored.
					ScheduledDownloadContext context = m_Context.ScheduledDownloads.FirstOrDefault(x => x.UniqueId == result.UniqueIds[0]);
					if (context != null)
						m_Context.SelectedDownload.Modified = false;
				}
				else
					MessageBox.Show(Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_OPFAILED);
			}
			else
				MessageBox.Show(Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_OPFAILED);
		}

		void DeviceMaintenance_RemoveScheduledDownloadHandler(IonAPIResult_RemoveScheduledDownload result)
		{
			if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED && result.ResultStatus == ION_API_RESULT_STATUS.OK)
			{
				if (result.UniqueIds[0] >= 0)
				{
					// The entry is found by id, not by selection, so the reply removes the right
					// item even if the selection changed meanwhile.
					ScheduledDownloadContext context = m_Context.ScheduledDownloads.FirstOrDefault(x => x.UniqueId == result.UniqueIds[0]);
					if (context != null)
					{
						m_Context.ScheduledDownloads.Remove(context);
						m_Context.SelectedDownload = null;
					}
				}
				else
					MessageBox.Show(Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_OPFAILED);
			}
			else
				MessageBox.Show(Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_OPFAILED);
		}

		void System_EventsReceived(EventPart_Info[] eventList)
		{
			if (eventList != null)
			{
				foreach (EventPart_Info ep in eventList)
				{
					// Parsing assumes that the id, state, percent, started and completed
					// attributes are all present. The state is matched case-insensitively, for
					// example "complete" gives Complete. Times are UTC tick counts converted to
					// local time.
					if (ep.Type == "devicescheduleddownloadupdated")
					{
						System.Xml.Linq.XElement eventInfo = ep.Value.Element("scheduleddownload");
						long id = Convert.ToInt64(eventInfo.Attribute("id").Value);
						ScheduledDownloadState state = (ScheduledDownloadState)Enum.Parse(typeof(ScheduledDownloadState), eventInfo.Attribute("state").Value, true);
						int percent = Convert.ToInt32(eventInfo.Attribute("percent").Value);
						long startUtc = Convert.ToInt64(eventInfo.Attribute("started").Value);
						long completeUtc = Convert.ToInt64(eventInfo.Attribute("completed").Value);
						// Events for ids that are not listed are ignored.
						foreach (ScheduledDownloadContext context in m_Context.ScheduledDownloads)
						{
							if (context.UniqueId == id)
							{
								context.State = state;
								context.PercentComplete = percent;
								context.Started = new DateTime(startUtc, DateTimeKind.Utc).ToLocalTime();
								context.Completed = new DateTime(completeUtc, DateTimeKind.Utc).ToLocalTime();
								break;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// View model for the whole panel: the current device, its video inputs, its downloads in
	/// display order and the selected download.
	/// </summary>
	public class DeviceScheduledDownloadContext : INotifyPropertyChanged
	{
		private long m_DeviceId = -1;
		private ObservableCollection<ScheduledDownloadVideoInputContext> m_VideoInputList = new ObservableCollection<ScheduledDownloadVideoInputContext>();
		private ObservableCollection<ScheduledDownloadContext> m_ScheduledDownloads = new ObservableCollection<ScheduledDownloadContext>();
		private ScheduledDownloadContext m_SelectedDownload = null;

		/// <summary>
		/// True once a device id other than -1 is set; the DeviceId setter raises both
		/// notifications so bindings on either refresh.
		/// </summary>
		public bool ValidContext { get { return !long.Equals(m_DeviceId, -1L); } }

		public long DeviceId { get { return m_DeviceId; } set { m_DeviceId = value; NotifyPropertyChanged("DeviceId"); NotifyPropertyChanged("ValidContext"); } }

		public ObservableCollection<ScheduledDownloadVideoInputContext> DeviceVideoInputs { get { return m_VideoInputList; } }

		public ObservableCollection<ScheduledDownloadContext> ScheduledDownloads { get { return m_ScheduledDownloads; } }

		public ScheduledDownloadContext SelectedDownload { get { return m_SelectedDownload; } set { m_SelectedDownload = value; NotifyPropertyChanged("SelectedDownload"); } }

		/// <summary>
		/// Inserts before the first entry that the new one should precede: a high-priority download
		/// goes before the first normal one, and otherwise before the first entry that starts
		/// later. For [H 10:00, N 09:00, N 11:00], a normal download at 10:30 passes H, then passes
		/// N 09:00, and stops at N 11:00, so it is inserted at index 2. A high-priority download at
		/// 12:00 stops at N 09:00, so it goes to index 1. The result is ordered only if the list
		/// already was. Null is ignored.
		/// </summary>
		public void AddScheduledDownload(ScheduledDownloadContext download)
		{
			if (download == null)
				return;

			int count = 0;

			foreach (ScheduledDownloadContext context in m_ScheduledDownloads)
			{
				if (download.HighPriority && !context.HighPriority)
					break;
				else if (download.Start < context.Start)
					break;
				else
					count++;
			}

			m_ScheduledDownloads.Insert(count, download);
			NotifyPropertyChanged("ScheduledDownloads");
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged(string info)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(info));
		}
	}

	/// <summary>
	/// One download row. Setters of the user-editable fields (Description, Start, End,
	/// HighPriority) also set Modified.
	/// </summary>
	public class ScheduledDownloadContext : INotifyPropertyChanged
	{
		private long m_UniqueId;
		private long m_DeviceId;
		private string m_Description = string.Empty;
		private DateTime m_Start = DateTime.Now;
		private DateTime m_End = DateTime.Now;
		private bool m_HighPriority;
		private ObservableCollection<ScheduledDownloadVideoInputContext> m_VideoInputs = new ObservableCollection<ScheduledDownloadVideoInputContext>();
		private ScheduledDownloadState m_State;
		private int m_PercentComplete;
		private DateTime m_Created = DateTime.MinValue;
		private DateTime m_Started = DateTime.MinValue;
		private DateTime m_Completed = DateTime.MinValue;
		private bool m_Modified;

		/// <summary>
		/// Exposed through MaxDescriptionLength for binding; nothing in this class enforces it.
		/// </summary>
		private const int c_MaxDescriptionLength = 128;

		public long UniqueId { get { return m_UniqueId; } set { m_UniqueId = value; NotifyPropertyChanged("UniqueId"); } }

		public long DeviceId { get { return m_DeviceId; } set { m_DeviceId = value; NotifyPropertyChanged("DeviceId"); } }

		public string Description { get { return m_Description; } set { m_Description = value; NotifyPropertyChanged("Description"); Modified = true; } }

		public int MaxDescriptionLength { get { return c_MaxDescriptionLength; } }

		public DateTime Start { get { return m_Start; } set { m_Start = value; NotifyPropertyChanged("Start"); Modified = true; } }

		public DateTime End { get { return m_End; } set { m_End = value; NotifyPropertyChanged("End"); Modified = true; } }

		public bool HighPriority { get { return m_HighPriority; } set { m_HighPriority = value; NotifyPropertyChanged("HighPriority"); Modified = true; } }

		public ObservableCollection<ScheduledDownloadVideoInputContext> VideoInputs { get { return m_VideoInputs; } }

		/// <summary>
		/// Joins the FriendlyNames of the checked inputs with ", ", for example "Cam1, Cam3". It
		/// falls back to the localized "none" text when no input is checked.
		/// </summary>
		public string VideoInputString
		{
			get
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				foreach (ScheduledDownloadVideoInputContext input in m_VideoInputs)
				{
					if (input.Selected)
					{
						if (builder.Length > 0)
							builder.Append(", ");
						builder.Append(input.FriendlyName);
					}
				}

				// Add something if they have selected zero
				if (builder.Length == 0)
					builder.Append(Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_NONE);

				return builder.ToString();
			}
		}

		/// <summary>
		/// StateDetails and IsEnabled derive from State, so they are notified with it.
		/// </summary>
		public ScheduledDownloadState State { get { return m_State; } set { m_State = value; NotifyPropertyChanged("State"); NotifyPropertyChanged("StateDetails"); NotifyPropertyChanged("IsEnabled"); } }

		/// <summary>
		/// New gives an empty string. At 100 percent the completed time is shown; above 0 the
		/// started time; otherwise the created time. For example, 45 percent formats the STARTED
		/// text with m_Started.
		/// </summary>
		public string StateDetails
		{
			get
			{
				string ret;

				if (m_State == ScheduledDownloadState.New)
					ret = string.Empty;
				else if (m_PercentComplete == 100)
					ret = string.Format(Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_COMPLETED, m_Completed);
				else if(m_PercentComplete > 0)
					ret = string.Format(Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_STARTED, m_Started);
				else
					ret = string.Format(Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_CREATED, m_Created);

				return ret;
			}
		}

		/// <summary>
		/// PercentString derives from this value, so it is notified too.
		/// </summary>
		public int PercentComplete { get { return m_PercentComplete; } set { m_PercentComplete = value; NotifyPropertyChanged("PercentComplete"); NotifyPropertyChanged("PercentString"); } }

		public string PercentString
		{
			get
			{
				// A New entry shows no percentage, which keeps unsaved rows from reading "0%".
				if (m_State == ScheduledDownloadState.New)
					return string.Empty;
				else
					return m_PercentComplete.ToString() + "%";
			}
		}

		public DateTime Created { get { return m_Created; } set { m_Created = value; NotifyPropertyChanged("Created"); } }

		public DateTime Started { get { return m_Started; } set { m_Started = value; NotifyPropertyChanged("Started"); } }

		public DateTime Completed { get { return m_Completed; } set { m_Completed = value; NotifyPropertyChanged("Completed"); } }

		/// <summary>
		/// Combined with IsEnabled, so a Complete download reports false even when the flag is set,
		/// and OnSaveClick then sends no update.
		/// </summary>
		public bool Modified { get { return IsEnabled && m_Modified; } set { m_Modified = value; NotifyPropertyChanged("Modified"); } }

		/// <summary>
		/// False only in the Complete state.
		/// </summary>
		public bool IsEnabled { get { return m_State != ScheduledDownloadState.Complete; } }

		/// <summary>
		/// These labels are properties so that bindings whose source is a download can reach the
		/// localized text.
		/// </summary>
		public string LabelFrom { get { return Strings.FROM; } }

		public string LabelTo { get { return Strings.TO; } }

		public string LabelVideoInputs { get { return Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_VIDEO_INPUTS; } }

		public string LabelPriority { get { return Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_PRIORITY; } }

		public string LabelState { get { return Strings.CFG_SECTION_SCHEDULED_DOWNLOAD_STATE; } }

		/// <summary>
		/// Called by the control after a checkbox change, because changes to the inputs' Selected
		/// flags do not notify this object.
		/// </summary>
		public void RefreshVideoInputString()
		{
			NotifyPropertyChanged("VideoInputString");
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged(string info)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(info));
		}
	}
}
