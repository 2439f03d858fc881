/*
 * Settings panel for the device time zone and date-time. The constructor binds the combo box and
 * text box to configuration keys and starts a half-second timer. While sync is on, or while the
 * text box is empty, each tick posts a refresh of the box with the current UTC time to the UI
 * thread. Focusing the box turns sync off and the sync button turns it back on. The first
 * parameter list received locks the time-zone box for two product ids on one board type, and
 * IsEnabledChanged keeps it locked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Threading;
using System.Globalization;

namespace SilverIon
{
    public partial class ConfigDateTimeUpdate : UserControl
    {
        /// <summary>
        /// System.Threading.Timer ticks on a pool thread, so the tick only decides and hands the
        /// text write to UIThread.Post.
        /// </summary>
        private Timer m_Timer;

        /// <summary>
        /// True while the text box should follow the clock; set by the sync button, cleared when
        /// the user focuses the box to type a value.
        /// </summary>
        private bool m_Sync;

        /// <summary>
        /// Stays INVALID until a parameter list supplies a board type, so it also marks whether
        /// that list has already been handled.
        /// </summary>
        private BoardType m_BoardType = (BoardType.BOARDINFO_BOARDID_INVALID);

        private ProductId m_ProductId = (ProductId.BOARDINFO_PRODUCTID_INVALID);

        public ConfigDateTimeUpdate()
        {
            InitializeComponent();

            // In the designer, no controller, resource strings, timer or event handlers are
            // touched.
            if (!UIController.InDesignMode(this))
            {
                this.m_lblTimeZone.Text = SilverIon.Resources.Strings.CFG_SECTION_DATE_UPDATE_TZ;
                this.m_lblTimeZoneNotice.Text = SilverIon.Resources.Strings.CFG_SECTION_DATE_UPDATE_TZ_NOTICE;
                this.m_lblDateTime.Text = SilverIon.Resources.Strings.CFG_SECTION_DATE_UPDATE_MANUAL;
                this.m_btnSyncTime.Content = SilverIon.Resources.Strings.CFG_SECTION_DATE_UPDATE_MANUAL_SYNC;

                UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboTimeZone, "system.timezone", null);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtDateTime, "system.datetime", IonAPIConfigUIElement.ParameterType.TEXT);

                // Due time and period are both 500 ms.
                m_Timer = new Timer(UpdateSyncTime, null, 500, 500);

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += Configuration_ParamlistResult;
                UIController.GetInstance().Security.UserLoggedOut += Security_UserLoggedOut;
            }
        }

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlistResult = result as IonAPIResult_Paramlist;
            if (paramlistResult != null)
            {
                // Only do this once
                if (m_BoardType != BoardType.BOARDINFO_BOARDID_INVALID)
                    return;

                // Query the config param
                IonAPIAttribute boardType = paramlistResult.Attribute("system.boardtype");
                if (boardType != null)
                {
                    // The attribute value is parsed as an integer and cast straight to the enum.
                    m_BoardType = (BoardType)Convert.ToInt32(boardType.Value);
                }

                // On E3200 hardware the time zone cannot be changed for C102 and D102 products
                if (m_BoardType == BoardType.BOARDINFO_BOARDID_E3200)
                {
                    IonAPIAttribute productId = paramlistResult.Attribute("system.productid");
                    if (productId != null)
                    {
                        m_ProductId = (ProductId)Convert.ToInt32(productId.Value);
                        if (m_ProductId == ProductId.BOARDINFO_PRODUCTID_C102 || m_ProductId == ProductId.BOARDINFO_PRODUCTID_D102)
                        {
                            // Disabling here also raises IsEnabledChanged, which finds the box
                            // already disabled and does nothing.
                            m_cboTimeZone.IsEnabled = false;
                        }
                    }
                }
            }
        }

        private void Security_UserLoggedOut()
        {
            m_lblTimeZoneNotice.Visibility = Visibility.Collapsed;
        }

        private void m_cboTimeZone_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cbo = sender as ComboBox;

            // Only a change made while the drop-down is open shows the notice, so selections set
            // while it is closed, such as from code, stay silent.
            if (cbo != null && cbo.IsDropDownOpen)
            {
                m_lblTimeZoneNotice.Visibility = Visibility.Visible;
            }
        }

        private void m_txtDateTime_GotFocus(object sender, RoutedEventArgs e)
        {
            m_Sync = false;
        }

        private void m_btnSyncTime_Click(object sender, RoutedEventArgs e)
        {
            m_txtDateTime.Text = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
            m_Sync = true;
        }

        private void UpdateSyncTime(object state)
        {
            try
            {
                // An empty box is filled even with sync off; once it holds text, refreshes stop
                // until sync is turned on again.
                if (m_Sync || string.IsNullOrEmpty(m_txtDateTime.Text))
                {
                    // Exceptions raised while reading the text box or posting on the pool thread
                    // are swallowed, so the timer keeps running.
                    UIController.GetInstance().UIThread.Post(PostUpdateSyncTime, null);
                }
            }
            catch { }
        }

        private void PostUpdateSyncTime(object obj)
        {
            m_txtDateTime.Text = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// If anything enables the box again on a locked board and product, it is disabled at once;
        /// that raises this event again with IsEnabled false, which ends the cycle.
        /// </summary>
        private void m_cboTimeZone_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (m_BoardType == BoardType.BOARDINFO_BOARDID_E3200 && m_cboTimeZone.IsEnabled)
            {
                if (m_ProductId == ProductId.BOARDINFO_PRODUCTID_C102 || m_ProductId == ProductId.BOARDINFO_PRODUCTID_D102)
                {
                    m_cboTimeZone.IsEnabled = false;
                }
            }
        }
    }
}
