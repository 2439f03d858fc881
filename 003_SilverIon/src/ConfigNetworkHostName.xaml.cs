/*
 * Edits the system hostname through the shared configuration object and flags a reboot when the
 * text departs from the loaded name. On each retrieved parameter list, the handler records the
 * current hostname and uses system.boardtype to decide whether the box is editable. The
 * text-change handler compares the box against that recorded name.
 */
using System.Windows;
using System.Windows.Controls;

using SilverIon.Resources;


namespace SilverIon
{
    public partial class ConfigNetworkHostName : UserControl
    {
        /// <summary>
        /// Holds the last hostname seen in a parameter list. It stays empty until a list carrying
        /// system.hostname arrives, so until then any non-empty text counts as a change.
        /// </summary>
        private string m_OriginalHostname = string.Empty;

        public ConfigNetworkHostName()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                m_lblHostName.Text = Strings.CFG_SECTION_NET_HOSTNAME_NAME;

                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(
                        m_txtHostName, "system.hostname", IonAPIConfigUIElement.ParameterType.TEXT);

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(
                                                        this.Configuration_ParamlistResult);
            }
        }

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if (null != paramlist)
            {
                IonAPIAttribute hostStatus = paramlist.Attribute("system.hostname");
                if (null != hostStatus)
                    m_OriginalHostname = hostStatus.Value;

                IonAPIAttribute boardtypeStatus = paramlist.Attribute("system.boardtype");
                if (null != boardtypeStatus)
                {
                    // Convert.ToInt32 throws FormatException if the board type is not a whole
                    // number. For example, a value of 5 makes the box read-only and borderless,
                    // while a board not in this list re-enables it, so the state follows each new
                    // parameter list.
                    int boardtype = System.Convert.ToInt32(boardtypeStatus.Value);
                    if ((boardtype == 5) ||  // CA1
                        (boardtype == (int)BoardType.BOARDINFO_BOARDID_R200) || // CA2
                        (boardtype == (int)BoardType.BOARDINFO_BOARDID_R100S) ||  // CA1.2
                        (boardtype == (int)BoardType.BOARDINFO_BOARDID_R150) ||  // CA2.2
                        (boardtype == (int)BoardType.BOARDINFO_BOARDID_R102))    // CA4 (CauldronPro)
                    {
                        m_txtHostName.BorderThickness = new Thickness(0);
                        m_txtHostName.IsEnabled = false;
                    }
                    else
                        m_txtHostName.IsEnabled = true;
                }
            }
        }

        private void m_txtHostName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_txtHostName.Text != m_OriginalHostname)
                UIController.GetInstance().Configuration.NotifyConfigModifiedRebootRequired();
        }
    }
}
