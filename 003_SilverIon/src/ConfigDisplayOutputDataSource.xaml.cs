/*
 * A settings panel that edits one data-source entry of the configuration, identified by the
 * component name passed to the constructor. The constructor sets localized label text, binds each
 * input to a configuration key built from that name, and subscribes to connection-test results and
 * post-save notifications. Choosing a data type shows or hides rows, then hands off to the
 * matching stream-mode handler, which in turn re-runs the multicast-address check, so visibility
 * settles in that order. A discovery button opens a modal wizard and copies the chosen camera's
 * name, credentials, URI and transport into the fields. The test button starts a connection test
 * only when the credential and URI fields show no pending edits.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
  public partial class ConfigDisplayOutputDataSource : UserControl
  {
    /// <summary>
    /// Prefix for every configuration key this panel registers, and the filter that decides which
    /// connection-test results belong to this panel.
    /// </summary>
    private string m_Component;

    /// <summary>
    /// Locale default constructor
    /// </summary>
    private ConfigDisplayOutputDataSource()
    {
    }

    /// <summary>
    /// Constructor used for builder
    /// </summary>
    /// <param name="componentName"></param>
    public ConfigDisplayOutputDataSource(string componentName)
    {
      // Must run first, because it creates the named elements that every later line uses.
      InitializeComponent();

      // save component's name
      m_Component = componentName;

      // In the designer, localization, key registration and event subscription are all skipped, so
      // the control shows only its markup defaults.
      if (UIController.InDesignMode(this) == false)
      {
        m_lblName.Text = Strings.CFG_SECTION_DATASOURCE_NAME;
        m_lblEnabled.Text = Strings.CFG_SECTION_DATASOURCE_ENABLED;
        m_lblDataType.Text = Strings.CFG_SECTION_DATASOURCE_DATATYPE;
        m_lblUsername.Text = Strings.CFG_SECTION_DATASOURCE_USERNAME;
        m_lblPassword.Text = Strings.CFG_SECTION_DATASOURCE_PASSWORD;
        m_lblSourceUri.Text = Strings.CFG_SECTION_DATASOURCE_URI;
        m_lblConfigureDataSource.Text = Strings.CFG_SECTION_DATASOURCE_FIND;
        m_lblHttpWarning.Text = Strings.CFG_SECTION_DATASOURCE_HTTPWARNING;
        m_lblRtspStreamMode.Text = Strings.CFG_SECTION_DATASOURCE_STREAM_MODE;
        // Both stream-mode labels share one string, since a given data type shows at most one of
        // the two stream-mode rows.
        m_lblPassiveStreamMode.Text = Strings.CFG_SECTION_DATASOURCE_STREAM_MODE;
        m_lblMulticastGroup.Text = Strings.CFG_SECTION_DATASOURCE_STREAM_MULTICAST_IP;
        m_lblMulticastHint.Text = Strings.CFG_SECTION_DATASOURCE_STREAM_MULTICAST_HINT;
        m_lblMulticastSrc.Text = Strings.CFG_SECTION_DATASOURCE_STREAM_SOURCE;
        m_lblPort.Text = Strings.CFG_SECTION_DATASOURCE_STREAM_PORT;
        m_lblDecodingPriority.Text = Strings.CFG_SECTION_DATASOURCE_DECODINGPRIORITY;
        m_btnTestConnection.Content = Strings.CFG_SECTION_DATASOURCE_TEST_CONNECTION;
        // Starts the result label empty, whatever text the markup holds.
        m_lblTestConnectionResult.Text = string.Empty;

        // register UI elements
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtName, m_Component + ".name", IonAPIConfigUIElement.ParameterType.TEXT);
        // Keys are the component name plus a suffix, e.g. component "ds1" gives "ds1.enabled"; the
        // checkbox is stored as the strings "True" or "False".
        UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnabled, m_Component + ".enabled", "True", "False");
        // Combo boxes take their allowed values from the IonAPIConstants tables passed here.
        UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboDataType, m_Component + ".datatype", IonAPIConstants.POSSIBLE_DATASOURCE_TYPE);
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtUsername, m_Component + ".username", IonAPIConfigUIElement.ParameterType.TEXT);
        UIController.GetInstance().Configuration.RegisterUIElement_PasswordBox(m_pswPassword, m_Component + ".password", IonAPIConfigUIElement.ParameterType.TEXT);
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtSourceUri, m_Component + ".sourceuri", IonAPIConfigUIElement.ParameterType.TEXT);
        UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboRtspStreamMode, m_Component + ".rtspstreammode", IonAPIConstants.POSSIBLE_DATASOURCE_RTSP_STREAM_MODE);
        UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboPassiveStreamMode, m_Component + ".streammode", IonAPIConstants.POSSIBLE_DATASOURCE_STREAM_MODE);
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMulticastGroup, m_Component + ".streammulticastgroup", IonAPIConfigUIElement.ParameterType.TEXT);
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtMulticastSrc, m_Component + ".streammulticastsource", IonAPIConfigUIElement.ParameterType.TEXT);
        // The port is registered as plain text, so no numeric check is made at this point.
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtPort, m_Component + ".streamport", IonAPIConfigUIElement.ParameterType.TEXT);
        UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboDecodingPriority, m_Component + ".decodingpriority", IonAPIConstants.POSSIBLE_DATASOURCE_DECODING_PRIORITY);
        // Results arrive later through this event, which carries results for any data source, so
        // the handler filters them by name.
        UIController.GetInstance().Media.TestDataSourceConnectionResult += new UIController_TestDataSourceConnection_EventHandler(Media_TestDataSourceConnectionResult);
        UIController.GetInstance().Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(Configuration_AfterConfigSave);
      }
    }

    /// <summary>
    /// Callback method for UIController's TestDataSourceConnectionResult event
    /// </summary>
    /// <param name="datasource">Name of the datasource</param>
    /// <param name="connectionResult">Test connection result</param>
    void Media_TestDataSourceConnectionResult(string datasource, string connectionResult)
    {
      // Only results whose data-source name equals m_Component change this panel's label.
      if (datasource == m_Component)
      {
        // Known result codes are swapped for their display text from the table, and unknown
        // strings are shown unchanged.
        if (IonAPIConstants.POSSIBLE_TESTDATASOURCECONNECTION_RESULT.ContainsKey(connectionResult))
        {
          connectionResult = IonAPIConstants.POSSIBLE_TESTDATASOURCECONNECTION_RESULT[connectionResult];
        }
        m_lblTestConnectionResult.Text = connectionResult;
      }
    }

    /// <summary>
    /// Callback method for UIController's AfterConfigSave event
    /// </summary>
    /// <param name="success"></param>
    /// <param name="message"></param>
    /// <param name="ignoreNetworkRedirectSettings"></param>
    private void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
    {
      // Runs after every save, whether it succeeded or not, so an older test result is never left
      // beside settings that have since been saved.
      m_lblTestConnectionResult.Text = string.Empty;
    }

    /// <summary>
    /// Reads the Tag of the newly selected item, not its display text, and shows only the rows that
    /// apply to that type; an unknown tag leaves visibility as it was.
    /// </summary>
    private void OnDataSourceTypeChanged(object sender, SelectionChangedEventArgs e)
    {
      // Selection changes that add no item, such as clearing the selection, are ignored.
      if (e.AddedItems.Count > 0)
      {
        ComboBoxItem item = e.AddedItems[0] as ComboBoxItem;
        if (item != null)
        {
          string selectedType = (string)item.Tag;
          switch (selectedType)
          {
            // A video file needs only the URI and decoding priority.
            case "videofile": // file
              m_lblHttpWarning.Visibility = Visibility.Collapsed;
              m_grdWizard.Visibility = Visibility.Collapsed;
              m_grdUsername.Visibility = Visibility.Collapsed;
              m_grdPassword.Visibility = Visibility.Collapsed;
              m_grdSourceUri.Visibility = Visibility.Visible;
              m_grdRtspStreamMode.Visibility = Visibility.Collapsed;
              m_grdPassiveStreamMode.Visibility = Visibility.Collapsed;
              m_grdMulticastGroup.Visibility = Visibility.Collapsed;
              m_grdMulticastSrc.Visibility = Visibility.Collapsed;
              m_grdPort.Visibility = Visibility.Collapsed;
              m_grdDecodingPriority.Visibility = Visibility.Visible;
              m_grdTestConnection.Visibility = Visibility.Collapsed;
              break;

            // Multicast group, source and port are not set here; OnRtspStreamModeChanged decides
            // them from the RTSP mode.
            case "videortsp": // live
              m_lblHttpWarning.Visibility = Visibility.Collapsed;
              m_grdWizard.Visibility = Visibility.Visible;
              m_grdUsername.Visibility = Visibility.Visible;
              m_grdPassword.Visibility = Visibility.Visible;
              m_grdSourceUri.Visibility = Visibility.Visible;
              m_grdRtspStreamMode.Visibility = Visibility.Visible;
              m_grdPassiveStreamMode.Visibility = Visibility.Collapsed;
              m_grdDecodingPriority.Visibility = Visibility.Visible;
              m_grdTestConnection.Visibility = Visibility.Visible;

              // Called after the RTSP mode row is made visible, because that handler returns at
              // once while the row is collapsed; null arguments work because it reads the combo's
              // SelectedItem directly.
              OnRtspStreamModeChanged(null, null); // trigger inner UI changes
              break;

            // Passive streams have no URI or credentials; the passive stream mode decides which
            // multicast rows appear.
            case "videortp": // passive
              m_lblHttpWarning.Visibility = Visibility.Collapsed;
              m_grdWizard.Visibility = Visibility.Collapsed;
              m_grdUsername.Visibility = Visibility.Collapsed;
              m_grdPassword.Visibility = Visibility.Collapsed;
              m_grdSourceUri.Visibility = Visibility.Collapsed;
              m_grdRtspStreamMode.Visibility = Visibility.Collapsed;
              m_grdPassiveStreamMode.Visibility = Visibility.Visible;
              m_grdDecodingPriority.Visibility = Visibility.Visible;
              m_grdTestConnection.Visibility = Visibility.Collapsed;

              // Same ordering reason as the RTSP case: the passive row must be visible before this
              // call, or the handler returns without doing anything.
              OnPassiveStreamModeChanged(null, null); // trigger inner UI changes
              break;

            // HTTP video shows credentials and URI but none of the stream-mode or multicast rows.
            case "videohttp": // http
              m_lblHttpWarning.Visibility = Visibility.Collapsed;
              m_grdWizard.Visibility = Visibility.Collapsed;
              m_grdUsername.Visibility = Visibility.Visible;
              m_grdPassword.Visibility = Visibility.Visible;
              m_grdSourceUri.Visibility = Visibility.Visible;
              m_grdRtspStreamMode.Visibility = Visibility.Collapsed;
              m_grdPassiveStreamMode.Visibility = Visibility.Collapsed;
              m_grdMulticastGroup.Visibility = Visibility.Collapsed;
              m_grdMulticastSrc.Visibility = Visibility.Collapsed;
              m_grdPort.Visibility = Visibility.Collapsed;
              m_grdDecodingPriority.Visibility = Visibility.Visible;
              m_grdTestConnection.Visibility = Visibility.Visible;
              break;

            // Web content is the only type that shows the HTTP warning and the only one that hides
            // decoding priority.
            case "webcontent": // html
              m_lblHttpWarning.Visibility = Visibility.Visible;
              m_grdWizard.Visibility = Visibility.Collapsed;
              m_grdUsername.Visibility = Visibility.Collapsed;
              m_grdPassword.Visibility = Visibility.Collapsed;
              m_grdSourceUri.Visibility = Visibility.Visible;
              m_grdRtspStreamMode.Visibility = Visibility.Collapsed;
              m_grdPassiveStreamMode.Visibility = Visibility.Collapsed;
              m_grdMulticastGroup.Visibility = Visibility.Collapsed;
              m_grdMulticastSrc.Visibility = Visibility.Collapsed;
              m_grdPort.Visibility = Visibility.Collapsed;
              m_grdDecodingPriority.Visibility = Visibility.Collapsed;
              m_grdTestConnection.Visibility = Visibility.Visible;
              break;
          }
        }
      }
    }


    /// <summary>
    /// Sets the multicast rows for RTSP; only "ssm" shows the group, hint and port, and the source
    /// row stays hidden for every RTSP mode.
    /// </summary>
    private void OnRtspStreamModeChanged(object sender, SelectionChangedEventArgs e)
    {
      // work only for RTSP stream
      if (m_grdRtspStreamMode.Visibility == Visibility.Collapsed)
      {
        // Returning while the row is hidden keeps an RTSP mode change from overwriting the rows
        // laid out for another data type, such as passive.
        return;
      }

      ComboBoxItem item = m_cboRtspStreamMode.SelectedItem as ComboBoxItem;
      if (item != null)
      {
        string selectedType = (string)item.Tag;
        switch (selectedType)
        {
          // These four modes use no multicast settings, so all multicast rows are hidden; an
          // unknown tag leaves them as they were but still re-runs the address check below.
          case "normal":
          case "multicast":
          case "unicast":
          case "tcp":
            m_grdMulticastGroup.Visibility = Visibility.Collapsed;
            m_lblMulticastHint.Visibility = Visibility.Collapsed;
            m_grdMulticastSrc.Visibility = Visibility.Collapsed;
            m_grdPort.Visibility = Visibility.Collapsed;
            break;

          case "ssm":
            m_grdMulticastGroup.Visibility = Visibility.Visible;
            m_lblMulticastHint.Visibility = Visibility.Visible;
            m_grdMulticastSrc.Visibility = Visibility.Collapsed;
            m_grdPort.Visibility = Visibility.Visible;
            break;
        }
      }

      // trigger potentially more UI changes
      OnStreamMulticastGroupTextChanged(null, null);
    }

    /// <summary>
    /// For passive streams, unicast shows only the port, multicast adds the group, and ssm also
    /// shows the hint and source.
    /// </summary>
    private void OnPassiveStreamModeChanged(object sender, SelectionChangedEventArgs e)
    {
      // work only for passive stream
      if (m_grdPassiveStreamMode.Visibility == Visibility.Collapsed)
      {
        // Same guard as the RTSP handler, so the two handlers never both change the shared
        // multicast rows.
        return;
      }

      ComboBoxItem item = m_cboPassiveStreamMode.SelectedItem as ComboBoxItem;
      if (item != null)
      {
        string selectedType = (string)item.Tag;
        switch (selectedType)
        {
          case "unicast":
            m_grdMulticastGroup.Visibility = Visibility.Collapsed;
            m_lblMulticastHint.Visibility = Visibility.Collapsed;
            m_grdMulticastSrc.Visibility = Visibility.Collapsed;
            m_grdPort.Visibility = Visibility.Visible;
            break;

          case "multicast":
            m_grdMulticastGroup.Visibility = Visibility.Visible;
            m_lblMulticastHint.Visibility = Visibility.Collapsed;
            m_grdMulticastSrc.Visibility = Visibility.Collapsed;
            m_grdPort.Visibility = Visibility.Visible;
            break;

          case "ssm":
            m_grdMulticastGroup.Visibility = Visibility.Visible;
            m_lblMulticastHint.Visibility = Visibility.Visible;
            m_grdMulticastSrc.Visibility = Visibility.Visible;
            m_grdPort.Visibility = Visibility.Visible;
            break;
        }
      }

      // trigger potentially more UI changes
      OnStreamMulticastGroupTextChanged(null, null);
    }

    private void OnStreamMulticastGroupTextChanged(object sender, TextChangedEventArgs e)
    {
      ComboBoxItem item = null;
      // The RTSP row is checked first; if neither stream-mode row is visible, item stays null and
      // the text color is left unchanged.
      if (m_grdRtspStreamMode.Visibility == Visibility.Visible)
      {
        item = m_cboRtspStreamMode.SelectedItem as ComboBoxItem;
      }
      else if (m_grdPassiveStreamMode.Visibility == Visibility.Visible)
      {
        item = m_cboPassiveStreamMode.SelectedItem as ComboBoxItem;
      }

      if (item != null)
      {
        // The tag is lowercased before the comparison, so a tag such as "SSM" also counts as SSM.
        if ((item.Tag as string).ToLower() == "ssm" &&
          m_txtMulticastGroup.Text.Length >= 4 &&
          !m_txtMulticastGroup.Text.StartsWith("232."))
        {
          // wrong IP for SSM

          // show red text
          m_txtMulticastGroup.Foreground = new SolidColorBrush(Colors.Red);
        }
        else
        {
          // show black text
          m_txtMulticastGroup.Foreground = new SolidColorBrush(Colors.Black);
        }
      }
    }

    /// <summary>
    /// True while a discovery wizard is open; it is set when the wizard opens and cleared on cancel
    /// or completion, so repeated clicks do not open a second one.
    /// </summary>
    private bool m_DiscoveryEnabled;

    private void ConfigureDataSource_Click(object sender, RoutedEventArgs e)
    {
      if (m_DiscoveryEnabled)
        return;
      m_DiscoveryEnabled = true;
      // The wizard shows its four views in the order listed.
      ModalPopup modal = new ModalPopup();
      DataSourceSelectionWizard wizard = new DataSourceSelectionWizard(
          new List<IonAPIConstants.DiscoveryViews>
          {
            IonAPIConstants.DiscoveryViews.SourceSelectionView,
            IonAPIConstants.DiscoveryViews.CameraDiscoveryView,
            IonAPIConstants.DiscoveryViews.CameraProfileSelectionView,
            IonAPIConstants.DiscoveryViews.FinalDiscoveryView
          }
          );

      modal.ShowModal(wizard);

      // Cancel closes the popup, disposes the wizard and clears the flag without touching any
      // field.
      wizard.m_CancelButton.Click += delegate(object s, RoutedEventArgs args)
      {
        modal.HideModal();
        wizard.Dispose();
        m_DiscoveryEnabled = false;
      };

      // On completion, the selected source is read from the shared ObjectCache entry
      // "DataSourceDiscoveryState"; only camera sources copy values, and any other type just
      // closes the wizard.
      wizard.OnNavigationCompleted += delegate()
      {
        modal.HideModal();
        Discovery.IDataSourceDiscoveryInfo source = (Helpers.ObjectCache.GetInstance()["DataSourceDiscoveryState"] as Discovery.DataSourceDiscoveryState).CurrentDataSource;
        if (source.DataSourceType == IonAPIConstants.DataSourceType.camera)
        {
          Discovery.CameraInfo camera = source as Discovery.CameraInfo;
          try
          {
            // if name is empty or uri's host is different than cam's, set the name to the camera's name
            Uri currentUri = new Uri(m_txtSourceUri.Text);
            // If either URI fails to parse, for example because the current URI field is empty, or
            // any other step here throws, the catch branch runs instead.
            Uri newUri = new Uri(camera.Profiles[camera.SelectedProfileIndex].SelectedVideoStreamingUri);
            if (string.IsNullOrWhiteSpace(m_txtName.Text) || currentUri.Host != newUri.Host)
            {
              m_txtName.Text = camera.Name;
            }
          }
          catch
          {
            // if name is empty, set name to the camera's name
            if (string.IsNullOrWhiteSpace(m_txtName.Text))
            {
              // Without comparable URIs, the camera's name is used only when the name field is
              // blank.
              m_txtName.Text = camera.Name;
            }
          }
          // Enabling the source and overwriting the username and password happen for every camera,
          // even when no profile is selected.
          m_chkEnabled.IsChecked = true;
          m_txtUsername.Text = camera.Username;
          m_pswPassword.Password = camera.Password;
          // The URI and transport are copied only when a profile has been selected, i.e. the index
          // is not negative.
          if (camera.SelectedProfileIndex >= 0)
          {
            m_txtSourceUri.Text = camera.Profiles[camera.SelectedProfileIndex].SelectedVideoStreamingUri;

            // Matches the camera's transport against each item's display text, not its Tag; if
            // nothing matches, the RTSP mode stays as it was.
            foreach (ComboBoxItem item in m_cboRtspStreamMode.Items)
            {
              if ((item.Content as string) == camera.Profiles[camera.SelectedProfileIndex].SelectedTransport)
              {
                m_cboRtspStreamMode.SelectedItem = item;
                break;
              }
            }
          }
        }
        // The wizard is disposed and the flag cleared for every completed run, camera or not.
        wizard.Dispose();
        m_DiscoveryEnabled = false;
      };
    }

    /// <summary>
    /// Starts a test for this component; the outcome arrives later through
    /// Media_TestDataSourceConnectionResult. A font weight other than Normal on the username,
    /// password or URI field is taken to mean an unsaved edit.
    /// </summary>
    private void TestConnection_Click(object sender, RoutedEventArgs e)
    {
      // warn user if any of the options is changed but not saved
      if (m_txtUsername.FontWeight != FontWeights.Normal ||
        m_pswPassword.FontWeight != FontWeights.Normal ||
        m_txtSourceUri.FontWeight != FontWeights.Normal)
      {
        // The request passes only the component name, not the field values, so a test is refused
        // while edits are unsaved rather than run against stale saved values.
        m_lblTestConnectionResult.Text = Strings.TESTDATASOURCECONNECTION_RESULT_NOTSAVED;
        return;
      }

      // This text stays in place until the result event or the next save replaces it.
      m_lblTestConnectionResult.Text = Strings.TESTDATASOURCECONNECTION_RESULT_TESTING;
      UIController.GetInstance().Media.TestDataSourceConnection(m_Component);
    }

  }
}
