/*
 * Shows a device's current UTC time and local time. An echo result sets the UTC time, and a
 * one-second timer advances both times between echoes. Local time is UTC minus the
 * "system.gmtoffset" parameter, in minutes, which is read whenever configuration parameters arrive
 * and re-requested after each save. The timer and the event handlers write the shared time fields.
 * Text changes are always passed to the UI thread through UIThread.Post.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Threading;
using SilverIon.Resources;

namespace SilverIon
{
	public partial class ConfigDateTimeGeneral : UserControl
	{
        /// <summary>
        /// Minutes subtracted from UTC to get local time, so 120 puts local two hours behind UTC
        /// and -60 puts it one hour ahead.
        /// </summary>
        private int m_GmtOffset = 0;
        /// <summary>
        /// DateTime.MinValue means no time has been received yet, and the timer does nothing until
        /// an echo replaces it.
        /// </summary>
        private DateTime m_CurrentUtcTime = DateTime.MinValue;
        private DateTime m_CurrentLocalTime = DateTime.MinValue;
        private Timer m_Timer = null;

		public ConfigDateTimeGeneral()
		{
			// Required to initialize variables
			InitializeComponent();

	        if (!UIController.InDesignMode(this))
	        {
                UIController.GetInstance().System.EchoResult += new IonAPIDispatcher_ResultHandler(System_EchoResult);
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                UIController.GetInstance().Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(Configuration_AfterConfigSave);

                // Set control strings here
                m_txtCurrentTimeLabel.Text = Strings.CFG_SECTION_DATE_GENERAL_CURRENTDATE;
                m_txtCurrentLocalTimeLabel.Text = Strings.CFG_SECTION_DATE_GENERAL_CURRENTDATE_LOCAL;

                // Fires at once and then every 1000 ms on a timer thread. It only advances times
                // that already exist, so the display keeps ticking between echoes.
                m_Timer = new System.Threading.Timer(UpdateDateTime, null, 0, 1000);
	        }
		}

        /// <summary>
        /// A non-numeric offset makes Convert throw, and the exception is swallowed, so the
        /// previous offset stays. Local time is recomputed only when a UTC time exists, so a new
        /// offset shows on the next timer tick without waiting for an echo.
        /// </summary>
        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            try
            {
                IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
                if (paramlist != null)
                {
                    // Retrieve the GMT offset
                    IonAPIAttribute GmtAttr = paramlist.Attribute("system.gmtoffset");
                    if (GmtAttr != null)
                    {
                        m_GmtOffset = System.Convert.ToInt32(GmtAttr.Value);

                        if (m_CurrentUtcTime != DateTime.MinValue)
                            m_CurrentLocalTime = m_CurrentUtcTime.AddMinutes(-m_GmtOffset);
                    }
                }
            }
            catch // an exception here is probably an unsupported protocol
            {
            }
        }

        /// <summary>
        /// Re-requests every system.* parameter after any save, whatever the success flag says, so
        /// Configuration_ConfigParamsRetrieved picks up a changed offset.
        /// </summary>
        private void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
            UIController.GetInstance().Configuration.GetConfigForComponent("system.*");
        }

        /// <summary>
        /// Each echo resets UTC to the result's timestamp, which discards drift from the
        /// second-by-second counting. Local time is then derived again from the current offset.
        /// </summary>
        private void System_EchoResult(IonAPIResult result)
        {
            try
            {
                m_CurrentUtcTime = result.Timestamp;
                m_CurrentLocalTime = m_CurrentUtcTime.AddMinutes(-m_GmtOffset);
                UIController.GetInstance().UIThread.Post(PostUpdateDateTime, null);
            }
            catch // any exception here is likely an unsupported protocol
            {
            }
        }

        /// <summary>
        /// Adds one second per tick to both times. If echoes stop, the display keeps counting on
        /// from the last timestamp received.
        /// </summary>
        private void UpdateDateTime(object state)
        {
            if (m_CurrentUtcTime != DateTime.MinValue && m_CurrentLocalTime != DateTime.MinValue)
            {
                m_CurrentUtcTime = m_CurrentUtcTime.AddSeconds(1);
                m_CurrentLocalTime = m_CurrentLocalTime.AddSeconds(1);
                UIController.GetInstance().UIThread.Post(PostUpdateDateTime, null);                
            }
        }

        /// <summary>
        /// InvariantCulture keeps the displayed format the same whatever the user's culture
        /// settings are.
        /// </summary>
        private void PostUpdateDateTime(Object obj)
        {
            m_txtCurrentTime.Text = m_CurrentUtcTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
            m_txtCurrentLocalTime.Text = m_CurrentLocalTime.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
	}
}
