/*
 * Edits the settings of one motion-detection region (ROI) of one video input. The constructor
 * parses the component name into a board id, a region id and the name of the attribute that
 * switches on sensor motion detection. It binds each input field to a configuration attribute
 * through the shared UIController configuration, then subscribes to configuration and system
 * events. Incoming "motionevent" events that match the board, the camera prefix and the region
 * drive the live level bar. Configuration retrieve, set, cancel and modify events keep a cached
 * copy of the sensor-detection flag, and UpdateUI shows or hides rows from that copy.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SilverIon.Resources;

namespace SilverIon
{
  public partial class ConfigVideoInputMotion : UserControl
  {
    private string m_Component; // Component of the attribute
    private int m_BoardId; // Id of the monitored board
    /// <summary>
    /// Starts at -1, but the constructor always overwrites it with the digit parsed from the
    /// component name.
    /// </summary>
    private int m_RoiId = -1; // Id of the monitored roi
    private string m_UseSensorMotionDetectionAttribute; // Attribute to know if the set of parameters are used
    /// <summary>
    /// Cached copy of the sensor-detection flag. It is reloaded from the stored attribute on
    /// retrieve, set and cancel, and flipped on modify.
    /// </summary>
    private Boolean m_UseSensorMotionDetectionValue; // The value of the attribute

    private ConfigVideoInputMotion()
    {
      // Don't need a default constructor
    }

    public ConfigVideoInputMotion(string componentName)
    {
      InitializeComponent();
      m_Component = componentName;

      // Splits on both ':' and '.' and drops empty pieces. For a name such as "video:1.motion_2"
      // this gives "video", "1" and "motion_2".
      string[] splitComponent = m_Component.Split(new char[] { ':', '.' }, StringSplitOptions.RemoveEmptyEntries);
      // Reads exactly one character after the last '_', so only ids 0 to 9 come through intact:
      // "motion_12" yields 1. With no '_', LastIndexOf gives -1 and the first character is read
      // instead. A non-digit makes Convert throw.
      m_RoiId = Convert.ToInt32(m_Component.Substring(m_Component.LastIndexOf('_') + 1, 1));
      // Without a ':' the board id keeps its default of 0, which matches the "0" that events
      // without a board part fall back to.
      if (m_Component.IndexOf(':') >= 0)
      {
        m_BoardId = Convert.ToInt32(splitComponent[1]);
      }

      // The attribute name is everything before the first '.', so "video:1.motion_2" gives
      // "video:1.usesensormotiondetection".
      splitComponent = m_Component.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
      m_UseSensorMotionDetectionAttribute = splitComponent[0] + ".usesensormotiondetection";

      // Event levels are written straight into this 0 to 100 range.
      m_pbSensitivity.Minimum = 0;
      m_pbSensitivity.Maximum = 100;
      m_pbSensitivity.Foreground = new SolidColorBrush(Colors.Red);

      // In the designer the localized strings and the UIController registrations are skipped, so
      // the control renders with only its markup.
      if (UIController.InDesignMode(this) == false)
      {
        m_chkEnabled.Content = Strings.CFG_SECTION_PTZ_ENABLED;
        m_lblPosition.Text = Strings.CFG_SECTION_VIDEOIN_ROI_POSITION;
        m_lblPositionHelper.Text = Strings.CFG_SECTION_VIDEOIN_REC_POSITION_HELP;
        m_lblFrameCount.Text = Strings.CFG_SECTION_VIDEOIN_ROI_FRAME_COUNT;
        m_lblSensitivity.Text = Strings.CFG_SECTION_VIDEOIN_ROI_SENSITIVITY;
        m_lblOnThreshold.Text = Strings.CFG_SECTION_VIDEOIN_ROI_ON_THRESHOLD;
        m_lblOffThreshold.Text = Strings.CFG_SECTION_VIDEOIN_ROI_OFF_THRESHOLD;
        m_lblAlarmOnDelay.Text = Strings.CFG_SECTION_VIDEOIN_ROI_ALARM_ON_DELAY;
        m_lblAlarmOffDelay.Text = Strings.CFG_SECTION_VIDEOIN_ROI_ALARM_OFF_DELAY;

        // The checkbox state is stored as the strings "True" and "False".
        UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnabled, m_Component + ".enabled", "True", "False");
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtFrameCount, m_Component + ".framecount", IonAPIConfigUIElement.ParameterType.TEXT);
        // BOXPOSITION marks the normalized "top,left,bottom,right" text that
        // ConfigVideoInputMotionCommon writes when a box is dragged on the thumbnail.
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtPosition, m_Component + ".position", IonAPIConfigUIElement.ParameterType.BOXPOSITION);
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtSensitivity, m_Component + ".sensitivity", IonAPIConfigUIElement.ParameterType.TEXT);
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtOnThreshold, m_Component + ".motiononthreshold", IonAPIConfigUIElement.ParameterType.TEXT);
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtOffThreshold, m_Component + ".motionoffthreshold", IonAPIConfigUIElement.ParameterType.TEXT);
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtAlarmOnDelay, m_Component + ".alarmondelay", IonAPIConfigUIElement.ParameterType.TEXT);
        UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtAlarmOffDelay, m_Component + ".alarmoffdelay", IonAPIConfigUIElement.ParameterType.TEXT);
        UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(OnConfigParamsRetrieved);
        UIController.GetInstance().Configuration.AfterConfigSet += new UIController_AfterConfigSet_EventHandler(OnAfterConfigSet);
        UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(OnConfigCancel);
        UIController.GetInstance().Configuration.ConfigModified += new UIController_ConfigModified_EventHandler(OnConfigModified);

        UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);

        // The helper text is hidden by default and shown only while the position box has keyboard
        // focus.
        m_lblPositionHelper.Visibility = System.Windows.Visibility.Collapsed;
        m_txtPosition.GotFocus += new RoutedEventHandler(m_txtPosition_GotFocus);
        m_txtPosition.LostFocus += new RoutedEventHandler(m_txtPosition_LostFocus);
      }
    }

    /// <summary>
    /// Exposes the position box so the shared thumbnail panel can attach its focus, mouse and text
    /// handlers to it.
    /// </summary>
    public TextBox GetPositionTextBox
    {
      get { return m_txtPosition; }
    }

    void m_txtPosition_GotFocus(object sender, RoutedEventArgs e)
    {
      m_lblPositionHelper.Visibility = System.Windows.Visibility.Visible;
    }

    void m_txtPosition_LostFocus(object sender, RoutedEventArgs e)
    {
      m_lblPositionHelper.Visibility = System.Windows.Visibility.Collapsed;
    }

    /// <summary>
    /// Filters live motion events down to this region and moves the level bar. Source is
    /// "camera[:board]", and the board defaults to "0" when no ':' is present. For Source "video:1"
    /// the board is 1 and the camera part "video" must be a prefix of the component name. Each
    /// event sits in its own try, so a missing roi element or a non-numeric id skips only that
    /// event.
    /// </summary>
    void System_EventsReceived(EventPart_Info[] eventList)
    {
      if (eventList != null)
      {
        foreach (EventPart_Info theEvent in eventList)
        {
          try
          {
            if (theEvent.Type == "motionevent")
            {
              try
              {
                string boardid = "0";
                string[] cameraParam = theEvent.Source.Split(new char[] { ':' });
                if (cameraParam.Count() > 1)
                {
                  boardid = cameraParam[1];
                }

                if (int.Parse(boardid) == m_BoardId)
                {
                  if (!m_Component.StartsWith(cameraParam[0]))
                    continue;

                  XElement roiXml = theEvent.Value.Element("roi");
                  int roiId = Convert.ToInt32(roiXml.Attribute("id").Value);
                  // The `continue` statements inside the try blocks move on to the next event in
                  // the foreach loop.
                  if (roiId != m_RoiId)
                    continue;

                  Boolean status = false;
                  // Only the exact text "on" counts as active. Any other value resets the bar to 0
                  // and no level is read.
                  if (roiXml.Value == "on")
                    status = true;

                  if (status)
                  {
                    double level = Convert.ToDouble(roiXml.Attribute("level").Value);
                    m_pbSensitivity.Value = level;
                  }
                  else
                  {
                    m_pbSensitivity.Value = 0;
                  }
                }
              }
              catch (Exception)
              {
              }
            }
          }
          catch (Exception)
          {
          }
        }
      }
    }

    void OnConfigParamsRetrieved(IonAPIResult result)
    {
      // If the attribute is absent from the configuration, the previous cached value is kept and
      // the rows are still refreshed.
      IonAPIAttribute attr = IonAPIConfiguration.Attribute(m_UseSensorMotionDetectionAttribute);
      if (attr != null)
      {
        m_UseSensorMotionDetectionValue = Convert.ToBoolean(attr.Value);
      }
      UpdateUI();
    }

    void OnAfterConfigSet(IonAPIResult result, List<Boolean> errors)
    {
      IonAPIAttribute attr = IonAPIConfiguration.Attribute(m_UseSensorMotionDetectionAttribute);
      if (attr != null)
      {
        m_UseSensorMotionDetectionValue = Convert.ToBoolean(attr.Value);
      }
      UpdateUI();
    }

    void OnConfigCancel()
    {
      IonAPIAttribute attr = IonAPIConfiguration.Attribute(m_UseSensorMotionDetectionAttribute);
      if (attr != null)
      {
        m_UseSensorMotionDetectionValue = Convert.ToBoolean(attr.Value);
      }
      UpdateUI();
    }

    /// <summary>
    /// Flips the cached value instead of reading the attribute. It therefore stays in step only
    /// while each notification for this attribute means one toggle of the boolean.
    /// </summary>
    void OnConfigModified(string attributeName)
    {
      if (attributeName == m_UseSensorMotionDetectionAttribute)
      {
        m_UseSensorMotionDetectionValue = !m_UseSensorMotionDetectionValue;
        UpdateUI();
      }
    }

    /// <summary>
    /// With sensor motion detection on, the frame count, sensitivity, level bar and off-threshold
    /// rows are hidden. Position, on-threshold and the alarm delays stay visible either way.
    /// </summary>
    private void UpdateUI()
    {
      if (m_UseSensorMotionDetectionValue)
      {
        m_grdFrameCount.Visibility = System.Windows.Visibility.Collapsed;
        m_grdSensitivity.Visibility = System.Windows.Visibility.Collapsed;
        m_grdPbSensitivity.Visibility = System.Windows.Visibility.Collapsed;
        m_grdOffThreshold.Visibility = System.Windows.Visibility.Collapsed;
      }
      else
      {
        m_grdFrameCount.Visibility = System.Windows.Visibility.Visible;
        m_grdSensitivity.Visibility = System.Windows.Visibility.Visible;
        m_grdPbSensitivity.Visibility = System.Windows.Visibility.Visible;
        m_grdOffThreshold.Visibility = System.Windows.Visibility.Visible;
      }
    }
  }
}
