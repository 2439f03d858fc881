using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    /// <summary>
    /// Provides a panel containing buttons to switch between the different sections of the configuration page
    /// </summary>
    public partial class Selector : UserControl
    {
        /// <summary>
        /// Section the selector navigates to once the system is ready. CURRENT means "no pending
        /// navigation"; it is consumed on the first ready event and reset to STATUS on logout.
        /// </summary>
        public UIController_Navigation.SECTIONS InitialSection { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public Selector()
        {
            InitializeComponent();
            // Only the login tab starts visible. Every other tab stays collapsed until SystemReady
            // and the parameter list reveal it.
            mLoginPane.Section = UIController_Navigation.SECTIONS.LOGIN;
            mLoginPane.Visibility = Visibility.Visible;

            mHomePane.Section = UIController_Navigation.SECTIONS.STATUS;
            mHomePane.Visibility = Visibility.Collapsed;

            mConfigPane.Section = UIController_Navigation.SECTIONS.CONFIGURATION;
            mConfigPane.Visibility = Visibility.Collapsed;

            mDiagPane.Section = UIController_Navigation.SECTIONS.DIAGNOSTICS;
            mDiagPane.Visibility = Visibility.Collapsed;

            mMaintPane.Section = UIController_Navigation.SECTIONS.MAINTENANCE;
            mMaintPane.Visibility = Visibility.Collapsed;

            mLivePane.Section = UIController_Navigation.SECTIONS.LIVEVIEWER;
            mLivePane.Visibility = Visibility.Collapsed;

            mRecordingPane.Section = UIController_Navigation.SECTIONS.RECORDING;
            mRecordingPane.Visibility = Visibility.Collapsed;

            mDevicesPane.Section = UIController_Navigation.SECTIONS.DEVICES;
            mDevicesPane.Visibility = Visibility.Collapsed;

            mExternalDevicesPane.Section = UIController_Navigation.SECTIONS.EXTERNALDEVICES;
            mExternalDevicesPane.Visibility = Visibility.Collapsed;

            mReportingPane.Section = UIController_Navigation.SECTIONS.REPORTING;
            mReportingPane.Visibility = Visibility.Collapsed;

            m_NotificationPane.Section = UIController_Navigation.SECTIONS.NOTIFICATION;
            m_NotificationPane.Visibility = Visibility.Collapsed;

            mApplicationPane.Section = UIController_Navigation.SECTIONS.APPLICATION;
            mApplicationPane.Visibility = Visibility.Collapsed;

            InitialSection = UIController_Navigation.SECTIONS.STATUS;

            // Localized titles and controller subscriptions are skipped in the designer, where the
            // controller singleton is not available.
            if (UIController.InDesignMode(this) == false)
            {
                mLoginPane.SelectorTitle = Strings.CFG_SECTION_LOGIN;
                mHomePane.SelectorTitle = Strings.CFG_SECTION_STATUS;
                mConfigPane.SelectorTitle = Strings.CFG_SECTION_CONFIG;
                mDiagPane.SelectorTitle = Strings.CFG_SECTION_DIAG;
                mMaintPane.SelectorTitle = Strings.CFG_SECTION_MAINT;
                mLivePane.SelectorTitle = Strings.CFG_SECTION_VIEWER;
                mRecordingPane.SelectorTitle = Strings.CFG_SECTION_RECORDING;
                mDevicesPane.SelectorTitle = Strings.CFG_SECTION_DEVICES;
                mExternalDevicesPane.SelectorTitle = Strings.CFG_SECTION_EXTERNALDEVICES;
                mReportingPane.SelectorTitle = Strings.CFG_SECTION_REPORTING;
                m_NotificationPane.SelectorTitle = Strings.CFG_SECTION_NOTIFICATION;
                mApplicationPane.SelectorTitle = Strings.APPLICATIONS;

                // These subscriptions are never removed, so the selector is assumed to live as
                // long as the application.
                UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
                UIController.GetInstance().SystemReady += new UIController_System_Ready_EventHandler(Selector_SystemReady);
            }
        }

        /// <summary>
        /// Event fired when the system ready event is received. This is to initially navigate to the correct
        /// section after login
        /// </summary>
        private void Selector_SystemReady()
        {
            // Switch from the login section to the status section
            mLoginPane.Visibility = Visibility.Collapsed;
            mHomePane.Visibility = Visibility.Visible;


            // Navigate to the initial section if it has been set up, then start listening to the
            // config params event to reveal the correct content based upon user privilege
            if (InitialSection != UIController_Navigation.SECTIONS.CURRENT)
            {
                // InitialSection is set to CURRENT afterwards so that a repeated ready event does
                // not navigate again before the next logout.
                UIController.GetInstance().Navigation.Navigate(InitialSection);
                InitialSection = UIController_Navigation.SECTIONS.CURRENT;
            }
            // A new subscription is added after each login. It is removed again only once a
            // complete parameter list has arrived.
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
        }

        /// <summary>
        /// Event fired when the user logs out.  This is to switch back to the login grid
        /// </summary>
        private void Security_UserLoggedOut()
        {
            // Every tab except login is collapsed, so the next user's privileges are worked out
            // from scratch.
            mLoginPane.Visibility = Visibility.Visible;
            mHomePane.Visibility = Visibility.Collapsed;
            mConfigPane.Visibility = Visibility.Collapsed;
            mDiagPane.Visibility = Visibility.Collapsed;
            mMaintPane.Visibility = Visibility.Collapsed;
            mLivePane.Visibility = Visibility.Collapsed;
            mRecordingPane.Visibility = Visibility.Collapsed;
            mDevicesPane.Visibility = Visibility.Collapsed;
            mExternalDevicesPane.Visibility = Visibility.Collapsed;
            mReportingPane.Visibility = Visibility.Collapsed;
            m_NotificationPane.Visibility = Visibility.Collapsed;
            mApplicationPane.Visibility = Visibility.Collapsed;

            // On logout, make sure default selected section is visible
            UIController.GetInstance().Navigation.Navigate(UIController_Navigation.SECTIONS.LOGIN);
            // Restoring STATUS means the next SystemReady navigates to the status section again.
            InitialSection = UIController_Navigation.SECTIONS.STATUS;
        }


        /// <summary>
        /// When there is configuration available, reveal the parts of the user interface that the user
        /// has the privilege to see
        /// </summary>
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Results that are not parameter lists are ignored, and the handler stays subscribed
            // for a later result.
            IonAPIResult_Paramlist paramList = result as IonAPIResult_Paramlist;
            if (paramList != null)
            {
                // If the board count attribute is there, the parameters have been loaded
                if (IonAPIConfiguration.BoardType != BoardType.BOARDINFO_BOARDID_INVALID && IonAPIConfiguration.ProductId != ProductId.BOARDINFO_PRODUCTID_INVALID && UIController_Security.AccessLevel != IonAPIConstants.SECURITY_ROLE.Unknown && paramList.Attribute("board.count") != null)
                {
                    // The handler is unsubscribed only when board type, product id, access level
                    // and board.count are all valid. Until then, each retrieval tries again.
                    // Unsubscribing with a new delegate works because delegate equality compares
                    // target and method.
                    UIController.GetInstance().Configuration.ConfigParamsRetrieved -= new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);

                    // diagFound gates the diagnostics tab independently of the role check further
                    // down. It is applied last, so it can hide a tab the role check showed.
                    bool diagFound = false;
                    if (UIController.GetInstance().System.IsFeatureOptionEnabled("input.pin") ||
                        UIController.GetInstance().System.IsFeatureOptionEnabled("output.relay"))
                    {
                        // Index i = 0 checks the bare name, for example "inputpin_3". Index i from
                        // 1 to 4 adds a suffix, for example "inputpin_3:2". Pin numbers j run from
                        // 1 to 6. Every loop stops at the first match.
                        for (int i = 0; i < IonAPIConstants.MAX_BOARD_COUNT && !diagFound; i++)
                        {
                            for (int j = 1; j <= IonAPIConstants.MAX_IO_INPUT_COUNT && !diagFound; j++)
                            {
                                // If inputpin_x:y or outputrelay_x:y then there is a diagnostic section 
                                string node = "inputpin_" + j.ToString() + ((i == 0) ? "" : ":" + i.ToString());
                                if (paramList.HasComponent(node))
                                {
                                    diagFound = true;
                                }
                            }
                            for (int j = 1; j <= IonAPIConstants.MAX_IO_OUTPUT_COUNT && !diagFound; j++)
                            {
                                // If inputpin_x:y or outputrelay_x:y then there is a diagnostic section
                                string node = "outputrelay_" + j.ToString() + ((i == 0) ? "" : ":" + i.ToString());
                                if (paramList.HasComponent(node))
                                {
                                    diagFound = true;
                                }
                            }
                        }
                    }
                    // Reveal the configuration panel as all users have this privilege
                    mConfigPane.Visibility = Visibility.Visible;

                    // Reveal the live viewer pane
                    if (IonAPIConfiguration.IsProductFeatureEnabled("video.encoder"))
                    {
                        // Any role may see the live viewer when the product has a video encoder.
                        this.mLivePane.Visibility = Visibility.Visible;
                    }

                    // If the user is not a 'user' then give them more options
                    if (UIController_Security.AccessLevel != IonAPIConstants.SECURITY_ROLE.User)
                    {
                        // Maintenance is shown for every role above plain User. The tabs after it
                        // also depend on product features.
                        mMaintPane.Visibility = Visibility.Visible;

                        if (IonAPIConfiguration.IsProductFeatureEnabled("input.pin") ||
                            IonAPIConfiguration.IsProductFeatureEnabled("output.relay")
                            )
                        {
                            // Diagnostics can still be collapsed further down if no pin or relay
                            // component was found.
                            mDiagPane.Visibility = Visibility.Visible;
                        }

                        if (IonAPIConfiguration.IsProductFeatureEnabled("ip.camera"))
                        {
                            mExternalDevicesPane.Visibility = Visibility.Visible;
                        }

                        if (IonAPIConfiguration.IsProductFeatureEnabled("reporting"))
                        {
                            this.mReportingPane.Visibility = Visibility.Visible;
                        }

                        if (IonAPIConfiguration.IsProductFeatureEnabled("notification"))
                        {
                            this.m_NotificationPane.Visibility = Visibility.Visible;
                        }
                    }

                    // If the user is an 'Administrator' or 'Superuser' they can record
                    if (UIController_Security.AccessLevel >= IonAPIConstants.SECURITY_ROLE.Superuser)
                    {
                        if (IonAPIConfiguration.IsProductFeatureEnabled("video.recorder") ||
                            IonAPIConfiguration.IsProductFeatureEnabled("ip.camera.video.recorder") ||
                            IonAPIConfiguration.IsProductFeatureEnabled("gps.recorder"))
                        {
                            this.mRecordingPane.Visibility = Visibility.Visible;
                        }
                    }

                    // If the user is an 'Administrator' they can configure applications
                    if(UIController_Security.AccessLevel == IonAPIConstants.SECURITY_ROLE.Administrator)
                    {
                        if (IonAPIConfiguration.IsProductFeatureEnabled("setup"))
                            this.mApplicationPane.Visibility = Visibility.Visible;
                    }

                    // This runs last, so it overrides the role-based reveal above when the
                    // parameter list has no input pin or output relay component.
                    if (false == diagFound)
                    {
                        mDiagPane.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }
    }
}
