/*
 * Provides a user control that lists external devices and lets the user add, remove and edit them,
 * kept in step with a configuration layer reached through the UIController and IonAPIController
 * singletons. Retrieved "device:" components are merged into the shared device list by board id,
 * and the list box shows that list. The selected device becomes the DataContext of the edit form,
 * and any edit enables Save and Cancel. Before a config save, each dirty device writes its fields
 * into the change list; after a successful save dirty devices are committed, and on cancel they
 * are reverted. Add and delete send device requests whose asynchronous results update the list,
 * and system events keep each device's connection state and color current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SilverIon.Resources;
using SilverIon.Helpers;

namespace SilverIon
{
  public partial class WindowExternalDevices : UserControl
  {
    private ProtocolList m_Protocols = new ProtocolList();
    /// <summary>
    /// Shared device list, bound as the list box ItemsSource and also used as the lock object by
    /// every handler that walks or changes it. Entries are matched by board id when config arrives,
    /// and by component name on removal and on state events.
    /// </summary>
    private ExternalDeviceList m_Devices = new ExternalDeviceList();
    /// <summary>
    /// Placeholder bound as DataContext while no device is selected; the change handler checks for
    /// it so that it never enables Save and Cancel.
    /// </summary>
    private readonly ExternalDevice m_EmptyDevice = new ExternalDevice();
    private Popup m_AddDevicePopup = new Popup();

    public WindowExternalDevices()
    {
      InitializeComponent();
      // Registered before the design-mode check, so the cache entry exists in the designer too.
      ObjectCache.GetInstance().Add("external_devices", m_Devices);

      // In the designer the constructor stops here: no Loaded handler, no localization and no
      // event subscriptions.
      if (UIController.InDesignMode(this))
        return;

      Loaded += WindowExternalDevices_Loaded;

      Version silverlightVersion = Environment.Version;
      Version requiredVersion = new Version(4, 0); // the lowest runtime the client runs on (Environment.Version)
      // Only major numbers are compared: a 3.x runtime against 4.0 shows the warning, while 4.x or
      // later passes. The constructor goes on after the message box either way.
      if (silverlightVersion.Major < requiredVersion.Major)
      {
        MessageBox.Show(String.Format(Strings.ERROR_SILVERLIGHTVERSION, silverlightVersion.ToString(), requiredVersion.ToString()),
          Strings.ERROR_SILVERLIGHTVERSION_TITLE, MessageBoxButton.OK);
      }

      // The handler is attached before m_EmptyDevice is assigned, so that assignment also runs the
      // protocol-dependent layout switch.
      this.DataContextChanged += this.WindowExternalDevices_DataContextChanged;
      // Static event, so it fires for a change on any ExternalDevice instance; the handler only
      // checks whether a real device is selected.
      ExternalDevice.TransactionalPropertyChanged += this.ExternalDevice_TransactionalPropertyChanged;
      this.DataContext = m_EmptyDevice;

      // Localizing
      m_lblWindowTitle.WindowTitle = Strings.CFG_SECTION_EXTERNALDEVICES;
      m_lblHeader.Text = Strings.EXTERNALDEVICE_HEADER;
      m_lblDeviceList.Text = Strings.EXTERNALDEVICE_LISTHEADER;
      m_lblName.Text = Strings.EXTERNALDEVICE_NAME;
      m_lblIpAddress.Text = Strings.EXTERNALDEVICE_IPADDRESS;
      m_lblHttpPort.Text = Strings.EXTERNALDEVICE_HTTPPORT;
      m_lblUsername.Text = Strings.EXTERNALDEVICE_USERNAME;
      m_lblPassword.Text = Strings.EXTERNALDEVICE_PASSWORD;
      m_lblProtocol.Text = Strings.EXTERNALDEVICE_PROTOCOL;
      m_lblModel.Text = Strings.EXTERNALDEVICE_MODEL;
      m_lblBoard.Text = Strings.EXTERNALDEVICE_BOARD;
      m_lblDeviceState.Text = Strings.EXTERNALDEVICE_DEVICESTATE;
      m_btnRefresh.Content = Strings.EXTERNALDEVICE_REFRESH;
      m_btnAdd.Content = Strings.EXTERNALDEVICE_ADD;
      m_btnDelete.Content = Strings.EXTERNALDEVICE_DELETE;
      m_btnSave.Content = Strings.EXTERNALDEVICE_SAVE;
      m_btnCancel.Content = Strings.CANCEL;
      m_lblWeb.Text = Strings.EXTERNALDEVICE_WEB;

      m_lblHdrVideoIn.Header = Strings.CFG_SECTION_VIDEO_IN;
      m_lblHdrEdgeRecording.Header = Strings.CFG_SECTION_EDGEREC;

      m_lblUri.Text = Strings.EXTERNALDEVICE_URI;

      // Register to event handlers
      m_lstDevices.SelectionChanged += this.DeviceList_OnSelectionChanged;
      m_btnRefresh.Click += this.btnRefresh_Click;
      m_btnAdd.Click += this.btnAdd_Click;
      m_btnDelete.Click += this.btnDelete_Click;
      m_btnSave.Click += this.btnSave_Click;
      m_btnCancel.Click += this.btnCancel_Click;

      // Retrieval results are merged into m_Devices, and BeforeConfigSet lets this control add its
      // dirty device fields to a pending save.
      UIController.GetInstance().Configuration.ConfigParamsRetrieved += Configuration_ConfigParamsRetrieved;
      UIController.GetInstance().Configuration.BeforeConfigSet += new UIController_BeforeConfigSet_EventHandler(Configuration_BeforeConfigSet);

      UIController.GetInstance().Device.AddDeviceHandler += Device_AddDeviceResult;
      UIController.GetInstance().Device.RemoveDeviceHandler += Device_RemoveDeviceResult;
     
      // Modify, cancel and after-save events drive the Save/Cancel state and the commit or revert
      // of dirty devices.
      UIController.GetInstance().Configuration.ConfigModified += this.Configuration_ConfigModified;
      UIController.GetInstance().Configuration.ConfigCancel += this.Configuration_ConfigCancelled;
      UIController.GetInstance().Configuration.AfterConfigSave += this.Configuration_AfterConfigSave;

      UIController.GetInstance().System.EventsReceived += this.System_EventsReceived;

      // Data Binding
      this.m_lstDevices.ItemsSource = this.m_Devices;
      // Make sure that the UI controls which are either editable do not provide default selection 
      this.m_lstDevices.SelectionMode = SelectionMode.Single;

      // Buttons start disabled; only a device edit or a config modification enables them.
      SetSaveCancelState(false);      
    }

    /*
     * This event is called everytime the window loaded properly.
     */
    private void WindowExternalDevices_Loaded(object sender, RoutedEventArgs e)
    {
      // Each component pattern is requested only if it is not yet reported as retrieved, so
      // loading the control again does not fetch it again. Replies arrive through
      // ConfigParamsRetrieved.
      if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("device:*.*", true))
      {
        UIController.GetInstance().Configuration.GetConfigForComponent("device:*.*");
      }   

      if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("alarm_*.*", true))
      {
        UIController.GetInstance().Configuration.GetConfigForComponent("alarm_*.*");
      }
      if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("devicemanager.*", true))
      {
        UIController.GetInstance().Configuration.GetConfigForComponent("devicemanager.*");
      }
      if (!IonAPIController.GetInstance().Configuration.IsComponentRetreived("encoderprofile_*.*", true))
      {
        UIController.GetInstance().Configuration.GetConfigForComponent("encoderprofile_*.*");
      }
    }

    /*
     * This event is raised when the datacontext is changed. It occurs when the list selection change
     */
    private void WindowExternalDevices_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // The new DataContext is either the selected device or m_EmptyDevice, as set by the
      // constructor and the selection handler.
      ExternalDevice d = e.NewValue as ExternalDevice;

      bool isRtsp = false;
      string protocol = d.Protocol;
      // Protocol "Generic", compared without regard to case, selects the RTSP layout: the port
      // label shows the RTSP text, grid row 3 is shown at 30 px, row 10 collapses to 0 and the URI
      // box is enabled. Any other protocol, empty or null included, gives the reverse layout.
      if (!String.IsNullOrEmpty(protocol) && String.Compare(protocol, "Generic", StringComparison.OrdinalIgnoreCase) == 0)
      {
        isRtsp = true;
      }

      if (isRtsp)
      {
        m_lblHttpPort.Text = Strings.EXTERNALDEVICE_RTSPPORT;
        m_DeviceGrid.RowDefinitions[3].Height = new GridLength(30);
        m_DeviceGrid.RowDefinitions[10].Height = new GridLength(0);
        m_txtUri.IsEnabled = true;
      }
      else
      {
        m_lblHttpPort.Text = Strings.EXTERNALDEVICE_HTTPPORT;
        m_DeviceGrid.RowDefinitions[3].Height = new GridLength(0);
        m_DeviceGrid.RowDefinitions[10].Height = new GridLength(30);
        m_txtUri.IsEnabled = false;        
      }
    }   

    /*
     * This event is called every time a field of the external device
     * is modified, which can allow to see the changes through bindings
     */
    private void ExternalDevice_TransactionalPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // While nothing or only the placeholder is selected, edits do not enable the buttons; once a
      // real device is selected, a change on any device does.
      if (this.m_lstDevices.SelectedItem == null || this.m_lstDevices.SelectedItem == m_EmptyDevice)
      {
        return;
      }

      this.SetSaveCancelState(true);
    }
  
    /*
     * Set the Save and Cancel buttons enabled or disabled
     */
    private void SetSaveCancelState(bool activate)
    {
      // Save and Cancel always share a single enabled state.
      if (activate)
      {
        this.m_btnCancel.IsEnabled = true;
        this.m_btnSave.IsEnabled = true;
      }
      else
      {
        this.m_btnCancel.IsEnabled = false;
        this.m_btnSave.IsEnabled = false;
      }
    }

    /// <summary>
    /// Runs before the config is sent. Each dirty device writes seven keys of the form
    /// "&lt;component&gt;.&lt;attribute&gt;", so component "device:3" gives "device:3.name",
    /// "device:3.host" and so on, replacing any value already under that key. Clean devices add
    /// nothing, and board, model, state and profile values are never written. The errors list is
    /// left untouched.
    /// </summary>
    private void Configuration_BeforeConfigSet(Dictionary<string, string> changeList, List<bool> errors)
    {
      foreach (ExternalDevice device in m_Devices)
      {
        if (device.IsDirty)
        {
          changeList[device.Component + ".name"] = device.Name;
          changeList[device.Component + ".host"] = device.IpAddress;
          changeList[device.Component + ".port"] = device.HttpPort;
          changeList[device.Component + ".username"] = device.Username;
          changeList[device.Component + ".password"] = device.Password;
          changeList[device.Component + ".protocol"] = device.Protocol;
          changeList[device.Component + ".url"] = device.Url;
        }
      }
    }

    /*
     * Event handler for data modifications at the Configuration Layer.
     */
    private void Configuration_ConfigModified(string attributeName)
    {
      // Any modification reported by the config layer enables Save and Cancel, whatever the
      // attribute.
      this.SetSaveCancelState(true);      
    }

    /*
     * Event handler for cancel config operations at the Configuration Layer.
     */
    private void Configuration_ConfigCancelled()
    {
      // Locks the same list as retrieval, removal and state events so that this loop does not run
      // alongside them; only dirty devices are reverted.
      lock (m_Devices)
      {
        foreach (ExternalDevice device in this.m_Devices)
        {
          if (device.IsDirty)
          {
            device.Revert();
          }
        }
      }

      SetSaveCancelState(false);
    }

    /*
     * Event handler for successful config save operations at the Configuration Layer.
     */
    private void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
    {
      // On success the message turns green, dirty devices are committed and the buttons are
      // disabled. On failure the message turns red and the buttons stay enabled so the user can
      // retry or cancel.
      if (success)
      {
        this.m_txtStatusMsg.Foreground = new SolidColorBrush(Colors.Green);
        this.m_txtStatusMsg.Text = message;
        lock (m_Devices)
        {
          foreach (ExternalDevice device in this.m_Devices)
          {
            if (device.IsDirty)
            {
              device.Commit();
            }
          }
        }

        this.SetSaveCancelState(false);

        // Since this may have change a few device parameters, let refresh them.
        if (IonAPIConfiguration.IsProductFeatureEnabled("ip.camera"))
        {
          // Only done with the "ip.camera" feature enabled and a device selected; that device's
          // board config is requested again, since the save may have changed its parameters.
          if (this.m_lstDevices.SelectedIndex >= 0)
          {        
            RefreshDeviceInfo(((ExternalDevice)this.m_lstDevices.SelectedItem).Board);
          }
        }
      }
      else
      {
        this.m_txtStatusMsg.Foreground = new SolidColorBrush(Colors.Red);
        this.m_txtStatusMsg.Text = message;
        this.SetSaveCancelState(true);
      }
    }

    //
    // Configuration - START
    // Example of IonAPI usage
    /*
     * External Devices Event Handler
     */
    private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
    {
      try
      {
        IonAPIResult_Paramlist traitedResult = result as IonAPIResult_Paramlist;
        if (traitedResult != null)
        {
          // Names of all components in the result that start with "device:"; when there are none,
          // the list is left as it is.
          string[] deviceComponents = traitedResult.ComponentNames("device:", true);
          if (deviceComponents.Count() > 0)
          {
            lock (m_Devices)
            {
              foreach (string deviceComponent in deviceComponents)
              {
                ExternalDevice device = null;
                bool addDevice = true;
                // The board id is the identity key for merging a component into an existing entry.
                string boardId = traitedResult.Attribute(deviceComponent + ".boardid").Value;

                // Create List of Device component from value
                foreach (ExternalDevice d in m_Devices)
                {
                  if (d.Board == boardId)
                  {
                    device = d;
                    addDevice = false;
                  }
                }
                // Create device if not Null
                if (addDevice == true)
                {
                  device = new ExternalDevice();
                }
                else if (device.IsDirty == true) // do not modify a dirty (i.e. modified) device
                {
                  continue;
                }

                // IsInitializing is true for the whole block of assignments below and is reset
                // after the device has been added.
                device.IsInitializing = true;

                // Retrieve Device component from config 
                device.Component = deviceComponent;
                device.Name = traitedResult.Attribute(deviceComponent + ".name").Value;
                device.IpAddress = traitedResult.Attribute(deviceComponent + ".host").Value;
                device.HttpPort = traitedResult.Attribute(deviceComponent + ".port").Value;
                device.Username = traitedResult.Attribute(deviceComponent + ".username").Value;
                device.Password = traitedResult.Attribute(deviceComponent + ".password").Value;
                device.Protocol = traitedResult.Attribute(deviceComponent + ".protocol").Value;
                device.Board = traitedResult.Attribute(deviceComponent + ".boardid").Value;
                device.Model = traitedResult.Attribute(deviceComponent + ".model").Value;
                device.Url = traitedResult.Attribute(deviceComponent + ".url").Value;
                device.DeviceState = traitedResult.Attribute(deviceComponent + ".devicestate").Value;
                device.PrimaryH264Profile = traitedResult.Attribute(deviceComponent + ".primaryh264profile").Value;
                device.SecondaryH264Profile = traitedResult.Attribute(deviceComponent + ".secondaryh264profile").Value;
                device.PrimaryMJPEGProfile = traitedResult.Attribute(deviceComponent + ".primarymjpegprofile").Value;

                // Only the exact, case-sensitive state "Connected" gives green; every other value,
                // empty included, gives red, as in System_EventsReceived.
                if (device.DeviceState == "Connected")
                {
                  device.DeviceStateColor = new SolidColorBrush(Colors.Green);
                }
                else
                {
                  device.DeviceStateColor = new SolidColorBrush(Colors.Red);
                }

                // A new device is added only after all of its fields are set, so the list never
                // shows it half filled.
                if (addDevice == true)
                {
                  // Add device to observable collection
                  m_Devices.Add(device);
                }

                device.IsInitializing = false;
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        // An exception stops the rest of the merge; devices already handled keep their new values,
        // and the error is only logged.
        App.Log(e.ToString());
      }
    }

    /*
     * Configuration Event Handlers
     * This event handler modifies the list of external devices
     * regarding to the AddDevice response status.
     */
    private void Device_AddDeviceResult(IonAPIResult_AddDevice result)
    {
      if (result.ResultStatus == ION_API_RESULT_STATUS.OK)
      {
        // Stripping the "device:" prefix yields the board id used for the refresh: "device:5"
        // gives "5", which requests "device:5.*" and related components. The list itself is
        // updated when that reply reaches ConfigParamsRetrieved.
        string addedComponent = result.GetAddedDeviceComponent().Replace("device:", "");

        // Reload all since new device added ...
        RefreshDeviceInfo(addedComponent);
        return;
      }

      // On failure only error code 403 in the first response shows a message (the license one);
      // any other failure is silent.
      if (result.IonResponses[0].ErrorCode == 403)
      {
        // No more license
        MessageBox.Show(Strings.ERROR_MSG_NO_MORE_LICENSE, Strings.ERROR, MessageBoxButton.OK);
      }
    }

    /*
     * Configuration Event Handlers
     * This event handler modifies the list of external devices
     * regarding to the RemoveDevice response status.
     */
    private void Device_RemoveDeviceResult(IonAPIResult_RemoveDevice result)
    {
      if (result.ResultStatus == ION_API_RESULT_STATUS.OK)
      {
        lock (m_Devices)
        {
          string removedComponent = result.GetRemovedDeviceComponent();

          for (int i = 0; i < m_Devices.Count; i++)
          {
            ExternalDevice d = m_Devices[i];
            if (d.Component == removedComponent)
            {
              try
              {
                // The device leaves the list first, so it stays removed even if the cleanup below
                // throws and is only logged.
                m_Devices.RemoveAt(i);            

                // Remove Configuration tree linked with this device.
                List<string> components = new List<string>();
                // A board that is not numeric throws here and ends in the catch.
                int boardId = Convert.ToInt32(d.Board);

                // With board 7 and a maximum of 4, for example, the names videoinput_1:7 through
                // videoinput_4:7 are checked, and only those present in the cache are collected.
                for (int dev = 1; dev <= IonAPIConstants.MAX_VIDEO_INPUT_COUNT; dev++)
                {
                  string compName = String.Format("videoinput_{0}:{1}", dev, boardId);
                  if (IonAPIResult_Paramlist.IsComponentExistFromCache(compName))
                  {
                    components.Add(compName);
                  }
                }

                // The board's components are removed from the config, then the collected
                // video-input names are detached from both child config panels.
                IonAPIConfiguration.RemoveComponentsForBoard(Convert.ToInt32(d.Board));
                m_ConfigExternalVideoInput.RemoveComponentContext(components.ToArray());
                m_ConfigExternalEdgeRecording.RemoveComponentContext(components.ToArray());

                App.Log("XXXX - Device_RemoveDeviceResult - " + IonAPIResult_Paramlist.IsComponentExistFromCache(d.Component).ToString());
              }
              catch (Exception exc)
              {
                App.Log(exc.ToString());
              }

              // Stops after the first match, since RemoveAt has shifted the indices of the
              // remaining entries.
              break;
            }
          }
        }
      }
    }
    // Configuration - END
    //

    //
    // System - START
    // Example of IonAPI usage
    /*
     * System Event Handlers
     * This event handler adds updates the device connection state if it receives
     * device connection state events
     */
    private void System_EventsReceived(EventPart_Info[] eventList)
    {
      if (eventList == null)
      {
        return;
      }

      foreach (EventPart_Info eventPart in eventList)
      {
        // An exception while handling one event is swallowed and the loop moves to the next event.
        try
        {
          // Only connection-state events are used: Source holds the device component and
          // Value.Value the new state.
          if (eventPart.Type != "deviceconnectionstatechange")
          {
            continue;
          }

          String deviceComponent = eventPart.Source;
          String newDeviceState = eventPart.Value.Value;
          if (String.IsNullOrEmpty(deviceComponent) || String.IsNullOrEmpty(newDeviceState))
          {
            continue;
          }

          lock (m_Devices)
          {
            foreach (ExternalDevice d in m_Devices)
            {
              if (d.Component != deviceComponent)
              {
                continue;
              }

              // State unchanged: nothing to update for this device.
              if (d.DeviceState == newDeviceState)
              {
                break;
              }

              d.DeviceState = newDeviceState;
              if (d.DeviceState == "Connected")
              {
                d.DeviceStateColor = new SolidColorBrush(Colors.Green);
              }
              else
              {
                d.DeviceStateColor = new SolidColorBrush(Colors.Red);
              }

              // Only a state change on the selected device requests its board config again; other
              // devices just get the new state and color.
              if (this.m_lstDevices.SelectedItem != d)
              {
                break;
              }

              RefreshDeviceInfo(d.Board);

              break;
            }
          }
        }
        catch
        {
          /* Do nothing */
        }
      }
    }

    /*
     * List selection changed, show the external device selected.
     */
    private void DeviceList_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // A new selection sets the DataContext, which runs the layout switch, and gives both child
      // panels every possible video-input name for its board, without a cache check. It then
      // requests that board's config so the panels have data.
      if (e.AddedItems.Count > 0)
      {
        this.DataContext = this.m_lstDevices.SelectedItem;

        List<String> components = new List<string>();
        for (int dev = 1; dev <= IonAPIConstants.MAX_VIDEO_INPUT_COUNT; dev++)
        {
          string compName = String.Format("videoinput_{0}:{1}", dev, ((ExternalDevice)this.m_lstDevices.SelectedItem).Board);
          components.Add(compName);
        }
        this.m_ConfigExternalVideoInput.SetComponentContext(components.ToArray());
        this.m_ConfigExternalEdgeRecording.SetComponentContext(components.ToArray());

        // since we just need to select the device, if not refresh from call, we certainly should loads its capabilities for the UI
        RefreshDeviceInfo(((ExternalDevice)this.m_lstDevices.SelectedItem).Board);
      }
      else if (e.RemovedItems.Count > 0)
      {
        this.DataContext = this.m_EmptyDevice;

        List<String> components = new List<string>();
        for (int dev = 1; dev <= IonAPIConstants.MAX_VIDEO_INPUT_COUNT; dev++)
        {
          string compName = String.Format("videoinput_{0}:{1}", dev, ((ExternalDevice)e.RemovedItems[0]).Board);
          if (IonAPIResult_Paramlist.IsComponentExistFromCache(compName))
          {
            components.Add(compName);
          }
        }
        m_ConfigExternalVideoInput.RemoveComponentContext(components.ToArray());
        this.m_ConfigExternalEdgeRecording.RemoveComponentContext(components.ToArray());
      }
    }

    /*
     * Event handler for the "Refresh" Button.
     * This code does not track the request status
     * A good implementation should track the status of the request in order to manage
     * the UI correctly.
     * This example shows the simpliest way to realize an action. However, the returns
     * are not handlded.
     */
    private void btnRefresh_Click(object sender, RoutedEventArgs e)
    {
      // Requests all device components; the reply is merged in ConfigParamsRetrieved, where dirty
      // devices are left untouched.
      UIController.GetInstance().Configuration.GetConfigForComponent("device:*.*");
    }

    /*
     * Event handler for the "Add" Button.
     */
    private void btnAdd_Click(object sender, RoutedEventArgs e)
    {
      ModalPopup popup = new ModalPopup();
      ExternalDeviceDialog extDiag = new ExternalDeviceDialog();

      // OK hides the dialog and sends AddDevice with the dialog's fields, and the reply arrives in
      // Device_AddDeviceResult; Cancel only hides it. The list does not change until that reply.
      popup.ShowModal(extDiag);
                 
      extDiag.m_btnOk.Click += (s, args) =>
      {
        popup.HideModal();
        UIController.GetInstance().Device.AddDevice(extDiag.DeviceName, extDiag.IpAddress, extDiag.HttpPort, extDiag.Username, extDiag.Password, extDiag.Protocol, extDiag.Uri);
      };

      extDiag.m_btnCancel.Click += (s, args) =>
      {
        popup.HideModal();
      };
    }

    /*
     * Event handler for the "Delete" Button.
     */
    private void btnDelete_Click(object sender, RoutedEventArgs e)
    {
      ExternalDevice d = this.m_lstDevices.SelectedItem as ExternalDevice;
      if (d != null && !String.IsNullOrEmpty(d.Board))
      {
        // Note that here we take the risk to fail because bad Board chosen.
        // However, the case cannot occur since the selection is bounded to
        // the list of existing devices and we can not request with parameters.
        int board = -1;
        // -1 marks a failed conversion, so a board that is literally "-1" is rejected as well.
        try
        {
          board = Convert.ToInt32(d.Board);
        }
        catch { /* Nope, bad board ...*/ }

        if (board != -1)
        {
          ModalPopup popup = new ModalPopup();
          Confirmation cDiag = new Confirmation();

          popup.ShowModal(cDiag);

          // The removal request is sent only on OK, and the list is updated later in
          // Device_RemoveDeviceResult.
          cDiag.m_btnOk.Click += (s, args) =>
          {
            popup.HideModal();
            UIController.GetInstance().Device.RemoveDevice(board);
          };

          cDiag.m_btnCancel.Click += (s, args) =>
          {
            popup.HideModal();
          };
        }
      }
    }

    /*
     * Event handler for the "Save" Button.
     */
    private void btnSave_Click(object sender, RoutedEventArgs e)
    {
      // Cleared so that the status shown afterwards is the message from
      // Configuration_AfterConfigSave.
      this.m_txtStatusMsg.Text = string.Empty;

      UIController.GetInstance().Configuration.SaveConfig(true);
      
      // Disabled at once; Configuration_AfterConfigSave enables them again if the save fails.
      this.SetSaveCancelState(false);
    }

    /*
     * Event handler for the "Cancel" Button.
     */
    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      this.m_txtStatusMsg.Text = string.Empty;
      UIController.GetInstance().Configuration.CancelConfig();      
      // Called directly after CancelConfig, so dirty devices are reverted here whether or not the
      // config layer raises ConfigCancel.
      this.Configuration_ConfigCancelled();      
      SetSaveCancelState(false);
    }

    private void Device_MouseWheel(object sender, MouseWheelEventArgs e)
    {
      // Delta is subtracted, so a positive delta (wheel turned up) moves the view toward the top.
      m_SVDevice.ScrollToVerticalOffset(m_SVDevice.VerticalOffset - e.Delta);
    }

    private void RefreshDeviceInfo(String boardId)
    {
      // Sends one request made of comma-separated patterns: board "2" gives
      // "device:2.*,videoinput_*:2.*,videoinput_*:2.*.*,videoplayback_*:2.*,inputpin_*:2.*". The
      // reply arrives through ConfigParamsRetrieved.
      UIController.GetInstance().Configuration.GetConfigForComponent(
        String.Format("device:{0}.*,videoinput_*:{0}.*,videoinput_*:{0}.*.*,videoplayback_*:{0}.*,inputpin_*:{0}.*", boardId));
    }
    // System - END
    //
  }
}
