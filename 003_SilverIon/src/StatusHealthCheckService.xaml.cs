/*
 * Shows one service's health-check status as a user control, with its name, a status label whose
 * text and color follow the reported state, and an expandable list of error rows. Setting State
 * parses the incoming string into a HealthCheckStatus. A healthy or disabled state shows the
 * shared all-OK text. Any other state shows its own looked-up text in orange or red. Both a non-OK
 * state and any call to SetUpStackPanelError clear the IsOk flag, which callers can read
 * afterwards.
 */
namespace SilverIon
{
    using System.Windows.Controls;
    using System.Windows.Media;
    public partial class StatusHealthCheckService : UserControl
    {
        string m_Name = string.Empty;
        string m_State = string.Empty;
        string m_ErrorId = string.Empty;
        string m_ErrorTime = string.Empty;
        string m_ErrorInfo = string.Empty;
        /// <summary>
        /// Starts true and is only ever set to false in the code shown, so a control stays not-OK
        /// for its lifetime once any bad state or error row has been applied.
        /// </summary>
        bool m_IsOk = true;

        public StatusHealthCheckService()
        {
            InitializeComponent();
        }

        public string ServiceName
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                // The backing field and the visible label are updated together, so the getter
                // always returns what is displayed.
                this.m_Name = value;
                this.m_lblServiceName.Text = value;
            }
        }

        public string State
        {
            get
            {
                return this.m_State;
            }
            set
            {
                // The raw string is stored before parsing, so if Enum.Parse throws on an unknown
                // name, the getter still returns the rejected value.
                this.m_State = value;
                // Parsing ignores case, so "Degraded" and "degraded" both map to the same member,
                // while null or a name that is not a member throws.
                IonAPIConstants.HealthCheckStatus status = (IonAPIConstants.HealthCheckStatus)System.Enum.Parse(typeof(IonAPIConstants.HealthCheckStatus), this.m_State, true);

                // Disabled is deliberately grouped with healthy, so turning a check off never
                // marks the control as failing.
                if (status == IonAPIConstants.HealthCheckStatus.healthy || status == IonAPIConstants.HealthCheckStatus.disabled)
                {
                    this.m_lblStatus.Text = SilverIon.Resources.Strings.HEALTHCHECK_STATUS_ALLOK;
                }
                else
                {
                    // The lookup uses the original string rather than the parsed enum, so the key
                    // must match the caller's exact spelling even though the parse itself ignored
                    // case.
                    this.m_lblStatus.Text = IonAPIConstants.POSSIBLE_HEALTHCHECK_STATUS[value];
                    this.m_IsOk = false;

                    // Only degraded gets the milder orange, and every other non-OK member falls
                    // through to red.
                    switch (status)
                    {
                        case IonAPIConstants.HealthCheckStatus.degraded:
                            this.m_lblStatus.Foreground = new SolidColorBrush(Colors.Orange);
                            break;

                        default:
                            this.m_lblStatus.Foreground = new SolidColorBrush(Colors.Red);
                            break;
                    }
                }
            }
        }

        public bool IsOk
        {
            get
            {
                return this.m_IsOk;
            }
        }

        /// <summary>
        /// Each call appends a new error row and keeps earlier ones, so three calls show three
        /// rows.
        /// </summary>
        public void SetUpStackPanelError(string errorID, string dateTime, string additionalInfo, string serviceName, string subCategory)
        {
            this.m_IsOk = false;
            StatusErrorHealthCheckService error = new StatusErrorHealthCheckService();
            error.SetUpErrorLabel(errorID, dateTime, additionalInfo, serviceName, subCategory);
            this.m_HealthListErrors.Children.Add(error);
            // The list only becomes visible on the first error, so a service with no errors shows
            // no empty list.
            this.m_HealthListErrors.Visibility = System.Windows.Visibility.Visible;
        }
    }
}
