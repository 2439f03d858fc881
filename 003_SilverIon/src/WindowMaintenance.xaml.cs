/*
 * Drives a device maintenance page: it fills captions and links relative to the hosting page,
 * subscribes to system and configuration events on the shared UIController instance, and updates
 * the UI from their results. Configuration results decide which sections the board type supports
 * and which render-useless controls match the device's reported state. Firmware progress arrives
 * both from the upload callback and from device events, and both paths go through
 * UpdateFirmwareUpdateStatus and GetFirmwareUpdateMessage. The flags set by the firmware and
 * reboot actions let echo results reload the page once the device answers again after a failed
 * echo. The arm, dearm and trigger actions disable their controls until the matching result
 * arrives, then ask for the state again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;


using SilverIon.Resources;
using System.Windows.Browser;
using System.Xml.Linq;

namespace SilverIon
{
    public partial class WindowMaintenance : UserControl
    {
        /// <summary>
        /// Everything after InitializeComponent is skipped when UIController.InDesignMode reports
        /// design mode, so the designer never touches HtmlPage or the controller singleton.
        /// </summary>
        public WindowMaintenance()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {

                // Each link is resolved against the hosting page's URI, and a path starting with
                // "/" replaces the page's whole path while keeping its scheme, host and port.
                Uri UriParent = HtmlPage.Document.DocumentUri;
                m_hlDownload.NavigateUri = new Uri(UriParent, "/services/system.ion?sel=sysinfo&source=0:0");
                // "_self" makes the link navigate the current browser window instead of opening a
                // new one.
                m_hlDownload.TargetName = "_self";

                m_hlRecover.NavigateUri = new Uri(UriParent, "/RenderUselessRecover.exe");
                m_hlRecover.TargetName = "_self";

                // Arm requires SSL, so use RenderUselessArmHelper with the non-SSL URL to point the user to the correct web interface
                m_hlRenderUselessArmHelper.NavigateUri = new Uri(UriParent.ToString().Replace("http", "https"));
                // The helper link starts collapsed below; UpdateArmEnable shows it only when the
                // page was not loaded over https.
                m_hlRenderUselessArmHelper.TargetName = "_self";

                // init
                m_lblWindowTitle.WindowTitle = Strings.CFG_SECTION_MAINT;

                // All captions come from the Strings resources rather than literals, so wording
                // changes belong there.
                m_lblOperation.Text = Strings.MAINT_OPERATION_SELECT;

                m_hlDownload.Content = Strings.MAINT_CLICK_HERE;
                m_lblSysInfo.Text = Strings.MAINT_SYSINFO;

                m_lblUpdate.Text = Strings.MAINT_UPDATE_OP;
                m_btnFWU.Content = Strings.MAINT_UPDATE;

                m_lblIdentify.Text = Strings.MAINT_IDENTIFY_OP;
                m_btnIdentify.Content = Strings.MAINT_IDENTIFY;

                m_lblReboot.Text = Strings.MAINT_REBOOT_OP;
                m_btnReboot.Content = Strings.MAINT_REBOOT;
                m_btnRebootDevice.Content = Strings.MAINT_REBOOT_DEVICE;

                m_lblReset.Text = Strings.MAINT_RESET_OP;
                m_chkResetNetwork.Content = Strings.MAINT_RESET_NETWORK;
                m_btnReset.Content = Strings.MAINT_RESET;
                
                // UpdateFirmwareUpdateStatus checks whether the error log is string.Empty to
                // decide whether a newline goes before the next entry, so the log must start
                // empty.
                m_txtFWUStatus.Text = "";
                m_txtFWUErrorLog.Text = string.Empty;
                m_hlFWUViewErrorLog.Content = Strings.MAINT_SHOW_ERROR_LOG;
                
                // Useless
                m_lblRenderUseless.Text = Strings.SYSTEM_RENDERUSELESS_LABEL;
                m_lblRenderUselessState.Text = Strings.SYSTEM_RENDERUSELESS_STATE;
                // The state text stays "unknown" until a configuration result carries
                // system.renderuselessstate.
                m_txtRenderUselessState.Text = Strings.SYSTEM_RENDERUSELESS_STATE_UNKNOWN;
                m_hlRenderUselessArmHelper.Content = Strings.SYSTEM_RENDERUSELESS_ARM_HELPER;
                m_btnArm.Content = Strings.SYSTEM_RENDERUSELESS_ARM;
                m_lblPassword.Text = Strings.SYSTEM_RENDERUSELESS_PASSWORD;
                m_btnDearm.Content = Strings.SYSTEM_RENDERUSELESS_DEARM;
                m_btnTrigger.Content = Strings.SYSTEM_RENDERUSELESS_TRIGGER;
                m_hlRecover.Content = Strings.SYSTEM_RENDERUSELESS_RECOVER;
                m_lblPasswordConfirm.Text = Strings.SYSTEM_RENDERUSELESS_CONFIRM_PASSWORD;
                m_lblPasswordError.Text = Strings.SYSTEM_RENDERUSELESS_PASSWORD_MISSMATCH;

                // show useless state, hide useless controls until the state is known
                m_lblRenderUseless.Visibility         = System.Windows.Visibility.Visible;
                m_lblRenderUselessState.Visibility    = System.Windows.Visibility.Visible;
                m_txtRenderUselessState.Visibility    = System.Windows.Visibility.Visible;
                // Every state-dependent render-useless control starts collapsed;
                // UpdateUselessState reveals only the set that fits the reported state.
                m_btnArm.Visibility                   = System.Windows.Visibility.Collapsed;
                m_pbxPassword.Visibility              = System.Windows.Visibility.Collapsed;
                m_lblPassword.Visibility              = System.Windows.Visibility.Collapsed;
                m_pbxPasswordConfirm.Visibility       = System.Windows.Visibility.Collapsed;
                m_lblPasswordConfirm.Visibility       = System.Windows.Visibility.Collapsed;
                m_btnDearm.Visibility                 = System.Windows.Visibility.Collapsed;
                m_btnTrigger.Visibility               = System.Windows.Visibility.Collapsed;
                m_hlRecover.Visibility                = System.Windows.Visibility.Collapsed;
                m_hlRenderUselessArmHelper.Visibility = System.Windows.Visibility.Collapsed;
                m_lblPasswordError.Visibility         = System.Windows.Visibility.Collapsed;

                // hide Reboot button by default to avoid error if its clicked before query config is returned
                m_btnReboot.Visibility = System.Windows.Visibility.Collapsed;

                // API handlers
                UIController.GetInstance().System.FirmwareUpdateStatus += System_FirmwareUpdateStatus;
                // No handler is removed anywhere in this class, so each constructed instance stays
                // subscribed to the shared controller's events.
                UIController.GetInstance().System.EventsReceived += System_EventsReceived;
                UIController.GetInstance().System.EchoResult += System_EchoResult;
                // ConfigParamsRetrieved drives both the board-specific section visibility and the
                // render-useless state, and it also answers the GetConfigForComponent requests
                // made after arm, dearm and trigger results.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += Configuration_ParamlistResult;

                // Each of these three results re-enables the render-useless controls and asks the
                // configuration for the current state again.
                UIController.GetInstance().System.UselessArmResult += System_UselessArmResult;
                UIController.GetInstance().System.UselessDearmResult += System_UselessDearmResult;
                UIController.GetInstance().System.UselessTriggerResult += System_UselessTriggerResult;
                }

        }

        /// <summary>
        /// The result is cast with "as", so any result that is not a parameter list is ignored.
        /// Both attributes are optional, and a missing one leaves its part of the UI unchanged.
        /// </summary>
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramList = result as IonAPIResult_Paramlist;

            if (paramList != null)
            {
                // Convert.ToInt32 returns 0 for a null string and throws FormatException for a
                // non-numeric one, and nothing here catches that exception.
                IonAPIAttribute boardType = paramList.Attribute("system.boardtype");
                if (boardType != null)
                {
                    // The integer is cast to BoardType without a range check, so a number with no
                    // enum member reaches the default branch and shows the reboot button.
                    BoardType bt = (BoardType)(Convert.ToInt32(boardType.Value));
                    switch (bt)
                    {
                        case BoardType.BOARDINFO_BOARDID_ION_SERVER:
                            // Hide all 'enhanced' features
                            m_SectionFwUpdate.Visibility = System.Windows.Visibility.Collapsed;
                            m_SectionIdentify.Visibility = System.Windows.Visibility.Collapsed;
                            m_SectionReboot.Visibility = System.Windows.Visibility.Collapsed;
                            m_SectionReset.Visibility = System.Windows.Visibility.Collapsed;
                            break;

                        // These boards keep the update, reboot and reset sections but lose
                        // identify; m_btnReboot is not touched here, so it keeps its earlier
                        // visibility, which is collapsed from the constructor unless an earlier
                        // result showed it.
                        case BoardType.BOARDINFO_BOARDID_R100S:
                        case BoardType.BOARDINFO_BOARDID_R200:
                        case BoardType.BOARDINFO_BOARDID_R150:
                        case BoardType.BOARDINFO_BOARDID_R102:
                            // no Identify light feature
                            m_SectionIdentify.Visibility = System.Windows.Visibility.Collapsed;
                            break;

                        // Only m_btnReboot is collapsed for these boards; m_btnRebootDevice and
                        // the rest of the reboot section stay as they are.
                        case BoardType.BOARDINFO_BOARDID_E100:
                        case BoardType.BOARDINFO_BOARDID_E100_MINI:
                        case BoardType.BOARDINFO_BOARDID_E100HD:
                        case BoardType.BOARDINFO_BOARDID_E400:
                        case BoardType.BOARDINFO_BOARDID_R100:
                        case BoardType.BOARDINFO_BOARDID_TVE110SD:
                        case BoardType.BOARDINFO_BOARDID_A130:
                        case BoardType.BOARDINFO_BOARDID_A200:
                        case BoardType.BOARDINFO_BOARDID_A250:
                        case BoardType.BOARDINFO_BOARDID_A300:
                        case BoardType.BOARDINFO_BOARDID_CM100:
                            m_btnReboot.Visibility = System.Windows.Visibility.Collapsed;  // reboot not supported
                            break;

                        // This is the only branch that makes m_btnReboot visible, and it also
                        // covers board values with no enum member.
                        default:
                            m_btnReboot.Visibility = System.Windows.Visibility.Visible;
                            break;
                    }
                }


                // The raw state string goes to UpdateUselessState, which parses it
                // case-insensitively and falls back to Unknown.
                IonAPIAttribute curState = paramList.Attribute("system.renderuselessstate");
                if (curState != null)
                {
                    UpdateUselessState(curState.Value);
                }

            }
        }

        /// <summary>
        /// Callback from the upload path: isCompleted is not read, and a non-error report becomes
        /// code 100 while an error becomes -2. Because useMessage is true, a non-empty message is
        /// shown as given; an empty one leaves the text to the code lookup in
        /// GetFirmwareUpdateMessage.
        /// </summary>
        private void System_FirmwareUpdateStatus(bool isError, bool isCompleted, string message, uint progressPercent)
        {
            // For example, isError false with progressPercent 40 gives code 100, so the green
            // status shows the message followed by " (40%)"; isError true gives -2, red text and a
            // new error log entry.
            int code = (isError) ? -2 : 100;

            UpdateFirmwareUpdateStatus(code, null, message, progressPercent, true);
        }

        /// <summary>
        /// Only events of type "firmwareupgradeprogress" are used. Each event is parsed inside its
        /// own try block, so a malformed event is skipped without stopping the rest of the list.
        /// </summary>
        private void System_EventsReceived(EventPart_Info[] eventList)
        {
            if (eventList == null) return;

            foreach (var evt in eventList)
            {
                try
                {
                    if (evt.Type == "firmwareupgradeprogress")
                    {
                        // The expected shape is a progress element with code, percent and
                        // codesupplement attributes. A missing element or a missing code or
                        // percent attribute throws, and the catch below drops that event; a
                        // missing codesupplement is simply null.
                        XElement progressElement = evt.Value.Element("progress");
                        int code = int.Parse((string)progressElement.Attribute("code"));
                        uint progress = uint.Parse((string)progressElement.Attribute("percent"));
                        string codeSupplement = (string)progressElement.Attribute("codesupplement");
                        string message = progressElement.Value;

                        // useMessage is false, so the element's text is not displayed and the
                        // wording always comes from the code lookup.
                        UpdateFirmwareUpdateStatus(code, codeSupplement, message, progress, false);

                        // Either of these codes marks the installation phase; together with
                        // m_FwUpdateInProgress it lets System_EchoResult reload the page after the
                        // device restarts.
                        if (code == (int)FirmwareInstallCode.ValidationComplete || code == (int)FirmwareInstallCode.FileCopyStarted)
                        {
                            m_FwInstallationInProgress = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        // Updates the firmware status message if code is positive.
        // Updates the error log and shows the link to the error log otherwise
        // if useMessage is true, gets the plaintext message from the "message" parameter passed in; otherwise uses a message based on the code
        // if progress > 0, appends progress percent to the message
        private void UpdateFirmwareUpdateStatus(int code, string codeComplement, string message, uint percent, bool useMessage)
        {
            // When useMessage is false, status stays empty, which makes GetFirmwareUpdateMessage
            // pick its text from the code.
            string status = string.Empty;
            if (useMessage)
            {
                status = message;
            }
            

            // Only the sign of the code chooses the branch, and zero counts as a status update.
            if (code >= 0)      // Status update. Happy face.
            {
                m_txtFWUStatus.Text = GetFirmwareUpdateMessage(code, null, status, percent);
                m_txtFWUStatus.Foreground = new SolidColorBrush(Colors.Green);
            }
            else                // Error message. Sadface! :(
            {
                m_txtFWUStatus.Text = GetFirmwareUpdateMessage(code, codeComplement, status, percent);
                m_txtFWUStatus.Foreground = new SolidColorBrush(Colors.Red);
                // The error branch reveals the log link and appends every error, so the log keeps
                // growing across errors until m_btnFWU_Click clears it.
                m_hlFWUViewErrorLog.Visibility = System.Windows.Visibility.Visible;
                
                // For example, a first error with text A leaves the log as "A", and a second with
                // text B makes it "A\nB".
                if (m_txtFWUErrorLog.Text == string.Empty)
                {
                    m_txtFWUErrorLog.Text = GetFirmwareUpdateMessage(code, codeComplement, status, percent);
                }
                else
                {
                    m_txtFWUErrorLog.Text += "\n" + GetFirmwareUpdateMessage(code, codeComplement, status, percent);
                }

                //update link position with error log hidden, adds 5 pixels to the end of the actual height of m_txtFWUStatus
                if(m_txtFWUErrorLog.Visibility.ToString() == Visibility.Collapsed.ToString())
                {
                    m_hlFWUViewErrorLog.Margin = new Thickness(119, m_txtFWUStatus.ActualHeight + 5, 0, 0);
                }
                    //update link position with error log shown where if the ActualHeight of m_txtFWUErrorLog is less than the MaxHeight of the scroll control
                    //create a new margin of the ActualHeight + 20 where 20 is the scroll control margin of 15 + 5 to avoid collide with the control.
                else if(m_txtFWUErrorLog.ActualHeight < m_scrollView.MaxHeight)
                {
                    m_hlFWUViewErrorLog.Margin = new Thickness(119, m_txtFWUErrorLog.ActualHeight + 20, 0, 0);
                }
                    //update link position with error log shown where if the ActualHeight of m_txtFWUErrorLog is more than the MaxHeight of the scroll control
                    //create a new margin of the MaxHeight + 10 to avoid collide with the control.
                else
                {
                    // For example, a MaxHeight of 100 gives a top margin of 110 however long the
                    // log grows, whereas a 60-pixel log under that limit gives 80 in the branch
                    // above.
                    m_hlFWUViewErrorLog.Margin = new Thickness(119, m_scrollView.MaxHeight + 10, 0, 0);
                }
            }
        }

        /// <summary>
        /// A non-empty Message always wins over the code lookup. Otherwise the switch maps the code
        /// to a resource string, and a code with no matching case, including a value with no enum
        /// member, yields an empty string.
        /// </summary>
        private string GetFirmwareUpdateMessage(int code, string codeSupplement, string Message, uint percent)
        {
            // Casting an int to the enum never fails, so unmatched numbers simply fall through the
            // switch with message still empty.
            FirmwareInstallCode c = (FirmwareInstallCode)code;
            string message = string.Empty;

            if (string.IsNullOrEmpty(Message))
            {
                switch (c)
                {
                    case FirmwareInstallCode.AlreadyInProgress: message = Strings.FIRMWARE_UPDATE_STATUS_ALREADYINPROGRESS; break;

                    case FirmwareInstallCode.FileCopyComplete: message = Strings.FIRMWARE_UPDATE_STATUS_FILECOPYCOMPLETE; break;
                    case FirmwareInstallCode.FileCopyFailed: message = Strings.FIRMWARE_UPDATE_STATUS_FILECOPYFAILED; break;
                    case FirmwareInstallCode.FileCopyStarted: message = Strings.FIRMWARE_UPDATE_STATUS_FILECOPYSTARTED; break;

                    case FirmwareInstallCode.LoggedUsersFailed: message = Strings.FIRMWARE_UPDATE_STATUS_LOGGEDUSERSFAILED; break;

                    case FirmwareInstallCode.MissingFirmware: message = Strings.FIRMWARE_UPDATE_STATUS_MISSINGFIRMWARE; break;

                    case FirmwareInstallCode.ResumeUpdate: message = Strings.FIRMWARE_UPDATE_STATUS_RESUMEUPDATE; break;

                    case FirmwareInstallCode.ServiceNotReady: message = Strings.FIRMWARE_UPDATE_STATUS_SERVICENOTREADY; break;

                    case FirmwareInstallCode.SlaveInstallComplete: message = Strings.FIRMWARE_UPDATE_STATUS_SLAVEINSTALLCOMPLETE; break;
                    case FirmwareInstallCode.SlaveInstallFailed: message = Strings.FIRMWARE_UPDATE_STATUS_SLAVEINSTALLFAILED; break;
                    case FirmwareInstallCode.SlaveInstallStarted: message = Strings.FIRMWARE_UPDATE_STATUS_SLAVEINSTALLSTARTED; break;

                    case FirmwareInstallCode.StabilityTestComplete: message = Strings.FIRMWARE_UPDATE_STATUS_STABILITYTESTCOMPLETE; break;
                    case FirmwareInstallCode.StabilityTestFailed: message = Strings.FIRMWARE_UPDATE_STATUS_STABILITYTESTFAILED; break;
                    case FirmwareInstallCode.StabilityTestStarted: message = Strings.FIRMWARE_UPDATE_STATUS_STABILITYTESTSTARTED; break;

                    case FirmwareInstallCode.UpdateSuccess: message = Strings.FIRMWARE_UPDATE_STATUS_UPDATESUCCESS; break;

                    case FirmwareInstallCode.UploadComplete: message = Strings.FIRMWARE_UPDATE_STATUS_UPLOADCOMPLETED; break;

                    case FirmwareInstallCode.ValidationArchiveAddFileError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEADDFILEERROR; break;
                    case FirmwareInstallCode.ValidationArchiveAlreadyOpen: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEALREADYOPEN; break;
                    case FirmwareInstallCode.ValidationArchiveCreationError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVECREATIONERROR; break;
                    case FirmwareInstallCode.ValidationArchiveNotOpen: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVENOTOPEN; break;
                    case FirmwareInstallCode.ValidationArchiveOpenError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEOPENERROR; break;
                    case FirmwareInstallCode.ValidationArchivePathError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEPATHERROR; break;
                    case FirmwareInstallCode.ValidationArchiveWriteHeaderError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONARCHIVEWRITEHEADERERROR; break;

                    // The cases that use String.Format insert codeSupplement into the resource
                    // text, and a null supplement is formatted as an empty string.
                    case FirmwareInstallCode.ValidationBoardNameCurrent: message = String.Format(Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDNAMECURRENT, codeSupplement); break;
                    case FirmwareInstallCode.ValidationBoardNameError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDNAMEERROR; break;
                    case FirmwareInstallCode.ValidationBoardNameSupport: message = String.Format(Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDNAMESUPPORT, codeSupplement); break;

                    case FirmwareInstallCode.ValidationBoardVersionCurrent: message = String.Format(Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDVERSIONCURRENT, codeSupplement); break;
                    case FirmwareInstallCode.ValidationBoardVersionError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDVERSIONERROR; break;
                    case FirmwareInstallCode.ValidationBoardVersionMax: message = String.Format(Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDVERSIONMAX, codeSupplement); break;
                    case FirmwareInstallCode.ValidationBoardVersionMin: message = String.Format(Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONBOARDVERSIONMIN, codeSupplement); break;

                    case FirmwareInstallCode.ValidationComplete: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONCOMPLETE; break;
                    case FirmwareInstallCode.ValidationCompatibilityPassed: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONCOMPATIBILITYPASSED; break;

                    case FirmwareInstallCode.ValidationFailed: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONFAILED; break;

                    case FirmwareInstallCode.ValidationFileDamaged: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONFILEDAMAGED; break;
                    case FirmwareInstallCode.ValidationFileLengthInvalid: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONFILELENGTHINVALID; break;

                    case FirmwareInstallCode.ValidationFwDescReadError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONFWDESCREADERROR; break;
                    case FirmwareInstallCode.ValidationFwExtractError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONFWEXTRACTERROR; break;
                    case FirmwareInstallCode.ValidationFwSignatureError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONFWSIGNATUREERROR; break;
                    case FirmwareInstallCode.ValidationFwValidationError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONFWVALIDATIONERROR; break;

                    case FirmwareInstallCode.ValidationFwVersionError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONFWVERSIONERROR; break;
                    case FirmwareInstallCode.ValidationFwVersionMax: message = String.Format(Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONFWVERSIONMAX, codeSupplement); break;
                    case FirmwareInstallCode.ValidationFwVersionMin: message = String.Format(Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONFWVERSIONMIN, codeSupplement); break;
                    case FirmwareInstallCode.ValidationFwVersionNew: message = String.Format(Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONFWVERSIONNEW, codeSupplement); break;

                    case FirmwareInstallCode.ValidationSignatureError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONSIGNATUREERROR; break;

                    case FirmwareInstallCode.ValidationStarted: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONSTARTED; break;
                
                    case FirmwareInstallCode.ValidationXmlError: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONXMLERROR; break;
                    case FirmwareInstallCode.ValidationXmlWarning: message = Strings.FIRMWARE_UPDATE_STATUS_VALIDATIONXMLWARNING; break;
                }
            }
            else message = Message;
                

            // A percent is appended only for non-negative codes and non-zero progress; for
            // example, code 5, percent 40 and text "Copying" give "Copying (40%)", while error
            // texts never show a percent.
            if (code >= 0 && percent > 0)
            {
                message += " (" + percent + "%)";
            }
          

            return message;
        }

        /// <summary>
        /// Set by both reboot buttons. Nothing in this class clears it; the page reload in
        /// System_EchoResult replaces the whole control instead.
        /// </summary>
        private bool m_ManualRebootInProgress = false;
        /// <summary>
        /// Set when a firmware file is chosen, before the upload starts.
        /// </summary>
        private bool m_FwUpdateInProgress = false;
        /// <summary>
        /// Set by the installation-phase progress codes in System_EchoResult's partner handler
        /// System_EventsReceived.
        /// </summary>
        private bool m_FwInstallationInProgress = false;
        /// <summary>
        /// Records that an echo failed or was cancelled while waiting, meaning the device stopped
        /// answering; the next completed echo then triggers the reload.
        /// </summary>
        private bool m_Rebooting = false;
        /// <summary>
        /// Echo results matter only during a manual reboot or once a firmware update has reached
        /// installation. The sequence is an error or cancelled echo, which sets m_Rebooting,
        /// followed by a completed echo, which reloads. A completed echo with no earlier failure
        /// does nothing, so the page reloads only after the device has gone away and come back.
        /// </summary>
        private void System_EchoResult(IonAPIResult result)
        {
            if ((m_FwUpdateInProgress == true && m_FwInstallationInProgress == true) ||
                 m_ManualRebootInProgress == true)
            {
                switch (result.CallStatus)
                {
                    case ION_API_CALL_STATUS.ERROR:
                    case ION_API_CALL_STATUS.CANCELLED:
                        m_Rebooting = true;
                        break;

                    case ION_API_CALL_STATUS.COMPLETED:
                        if (m_Rebooting == true)
                        {
                            m_Rebooting = false;
                            Uri reload;

                            // A manual reboot reloads the same URI, while a firmware update
                            // reloads with a query-only relative URI, which keeps the page path
                            // and replaces its query with nav=Maintenance.
                            if (m_ManualRebootInProgress == true)
                            {
                                reload = HtmlPage.Document.DocumentUri;
                            }
                            else
                            {
                                reload = new Uri(HtmlPage.Document.DocumentUri, "?nav=Maintenance");
                            }
                            
                            // Navigating reloads the whole page, which discards this control
                            // together with all of its flags.
                            HtmlPage.Window.Navigate(reload);
                        }
                        break;
                }
            }
            
        }

        /// <summary>
        /// Runs whatever the outcome of the call: both password boxes are cleared, the state is
        /// requested again and the controls are re-enabled.
        /// </summary>
        private void System_UselessArmResult(IonAPIResult result)
        {
            m_pbxPassword.Password = string.Empty;
            m_pbxPasswordConfirm.Password = string.Empty;
            // The answer to this request comes back through Configuration_ParamlistResult, which
            // passes the state to UpdateUselessState.
            UIController.GetInstance().Configuration.GetConfigForComponent("system.renderuselessstate");
            EnableUseless(true);
        }

        /// <summary>
        /// Same follow-up as the arm result, except that there are no password boxes to clear.
        /// </summary>
        private void System_UselessDearmResult(IonAPIResult result)
        {
            UIController.GetInstance().Configuration.GetConfigForComponent("system.renderuselessstate");
            EnableUseless(true);
        }

        /// <summary>
        /// Same follow-up as the dearm result; the new state decides which controls appear
        /// afterwards.
        /// </summary>
        private void System_UselessTriggerResult(IonAPIResult result)
        {
            UIController.GetInstance().Configuration.GetConfigForComponent("system.renderuselessstate");
            EnableUseless(true);
        }

        /// <summary>
        /// Parsed from the configuration string by name, ignoring case; Unknown also serves as the
        /// fallback for anything that does not parse.
        /// </summary>
        public enum UselessState
        {
            Normal,
            Armed,
            Triggered,
            Unknown
        }
        /// <summary>
        /// Picks which render-useless controls are visible for the reported state and sets the
        /// state caption.
        /// </summary>
        private void UpdateUselessState(string newState)
        {
            UselessState uselessState;

            // Enum.TryParse also accepts numeric strings, so "1" parses as Armed, while "5" parses
            // to a value with no member and lands in the default branch; null or unrecognised text
            // gives Unknown.
            if (!Enum.TryParse<UselessState>(newState, true, out uselessState))
            {
                uselessState = UselessState.Unknown;
            }

            switch (uselessState)
            {
                // Normal shows the arm inputs and leaves the error label to UpdateArmEnable, which
                // sets it together with the arm button's enabled state.
                case UselessState.Normal:
                    m_txtRenderUselessState.Text                = Strings.SYSTEM_RENDERUSELESS_STATE_NORMAL;
                    m_btnArm.Visibility                         = System.Windows.Visibility.Visible;
                    m_pbxPassword.Visibility                    = System.Windows.Visibility.Visible;
                    m_lblPassword.Visibility                    = System.Windows.Visibility.Visible;                    
                    m_pbxPasswordConfirm.Visibility             = System.Windows.Visibility.Visible;
                    m_lblPasswordConfirm.Visibility             = System.Windows.Visibility.Visible;
                    m_btnDearm.Visibility                       = System.Windows.Visibility.Collapsed;                
                    m_btnTrigger.Visibility                     = System.Windows.Visibility.Collapsed;
                    m_hlRecover.Visibility                      = System.Windows.Visibility.Collapsed;                                        
                    UpdateArmEnable();
                    break;

                // Armed shows only the dearm and trigger buttons.
                case UselessState.Armed:
                    m_txtRenderUselessState.Text          = Strings.SYSTEM_RENDERUSELESS_STATE_ARMED;
                    m_btnArm.Visibility                   = System.Windows.Visibility.Collapsed;
                    m_pbxPassword.Visibility              = System.Windows.Visibility.Collapsed;
                    m_lblPassword.Visibility              = System.Windows.Visibility.Collapsed;
                    m_pbxPasswordConfirm.Visibility       = System.Windows.Visibility.Collapsed;
                    m_lblPasswordConfirm.Visibility       = System.Windows.Visibility.Collapsed;                  
                    m_lblPasswordError.Visibility         = System.Windows.Visibility.Collapsed;
                    m_btnDearm.Visibility                 = System.Windows.Visibility.Visible;
                    m_btnTrigger.Visibility               = System.Windows.Visibility.Visible;
                    m_hlRecover.Visibility                = System.Windows.Visibility.Collapsed;
                    break;

                // Triggered shows only the recover link.
                case UselessState.Triggered:
                    m_txtRenderUselessState.Text         = Strings.SYSTEM_RENDERUSELESS_STATE_TRIGGERED;
                    m_btnArm.Visibility                  = System.Windows.Visibility.Collapsed;
                    m_pbxPassword.Visibility             = System.Windows.Visibility.Collapsed;
                    m_lblPassword.Visibility             = System.Windows.Visibility.Collapsed;
                    m_pbxPasswordConfirm.Visibility      = System.Windows.Visibility.Collapsed;
                    m_lblPasswordConfirm.Visibility      = System.Windows.Visibility.Collapsed;                    
                    m_lblPasswordError.Visibility        = System.Windows.Visibility.Collapsed;                    
                    m_btnDearm.Visibility                = System.Windows.Visibility.Collapsed;
                    m_btnTrigger.Visibility              = System.Windows.Visibility.Collapsed;
                    m_hlRecover.Visibility               = System.Windows.Visibility.Visible;
                    break;

                // The default label sits with Unknown so that parsed values with no member hide
                // every action control.
                default:
                case UselessState.Unknown:
                    m_txtRenderUselessState.Text            = Strings.SYSTEM_RENDERUSELESS_STATE_UNKNOWN;
                    m_btnArm.Visibility                     = System.Windows.Visibility.Collapsed;
                    m_pbxPassword.Visibility                = System.Windows.Visibility.Collapsed;
                    m_lblPassword.Visibility                = System.Windows.Visibility.Collapsed;
                    m_pbxPasswordConfirm.Visibility         = System.Windows.Visibility.Collapsed;
                    m_lblPasswordConfirm.Visibility         = System.Windows.Visibility.Collapsed;                    
                    m_lblPasswordError.Visibility           = System.Windows.Visibility.Collapsed;                    
                    m_btnDearm.Visibility                   = System.Windows.Visibility.Collapsed;
                    m_btnTrigger.Visibility                 = System.Windows.Visibility.Collapsed;
                    m_hlRecover.Visibility                  = System.Windows.Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// Toggles all render-useless inputs together and is used to lock them while a request is
        /// pending. The final UpdateArmEnable call can override this: over plain http the arm
        /// button and password boxes stay disabled even when isEnable is true, and over https the
        /// arm button follows the password match.
        /// </summary>
        private void EnableUseless(bool isEnable)
        {
            m_btnArm.IsEnabled = isEnable;
            m_pbxPassword.IsEnabled = isEnable;
            m_pbxPasswordConfirm.IsEnabled = isEnable;
            m_btnDearm.IsEnabled = isEnable;
            m_btnTrigger.IsEnabled = isEnable;
            UpdateArmEnable();
        }

        private void UpdateArmEnable()
        {
            // The arm button may enable only when the boxes are enabled, equal and non-empty; for
            // example, "abc" and "abc" pass, "abc" and "abd" fail, and two empty boxes fail and
            // show the mismatch label.
            bool buttonsEnabled = false;
            if (m_pbxPassword.IsEnabled)
            {
                buttonsEnabled = m_pbxPassword.Password == m_pbxPasswordConfirm.Password && !string.IsNullOrEmpty(m_pbxPassword.Password);
            }

            if(!buttonsEnabled)
                m_lblPasswordError.Visibility = Visibility.Visible;
            else
                m_lblPasswordError.Visibility = Visibility.Collapsed;

            // this is set in XAML, but if we're using HTTP then set password boxes to be disable regardless of their input
            if (!(HtmlPage.Document.DocumentUri).ToString().StartsWith("https://"))    
            {
                // Over plain http the arm inputs are disabled whatever EnableUseless last set, and
                // only the helper link to the https address is offered.
                m_btnArm.IsEnabled = false;
                m_pbxPassword.IsEnabled = false;
                m_pbxPasswordConfirm.IsEnabled = false;

                // show link to RenderUseless "arm helper"
                m_hlRenderUselessArmHelper.Visibility = System.Windows.Visibility.Visible;
                m_lblPasswordError.Visibility         = System.Windows.Visibility.Collapsed;
            }
            else
            {
                // Over https only the arm button follows the match; the password boxes keep
                // whatever enabled state EnableUseless last set.
                m_btnArm.IsEnabled = buttonsEnabled;
                // hide link to rendeuseless "arm helper"
                m_hlRenderUselessArmHelper.Visibility = System.Windows.Visibility.Collapsed;
            }
            
        }

        /// <summary>
        /// Lets the user pick one .iof file; if the dialog is cancelled, nothing changes.
        /// </summary>
        private void m_btnFWU_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fwFileDialog = new OpenFileDialog();
            fwFileDialog.Multiselect = false;
            fwFileDialog.Filter = "IOF Files (*.iof)|*.iof";

            if (fwFileDialog.ShowDialog() == true)
            {
                // The status text, error log, scroll view and link are reset before each upload,
                // so errors from an earlier attempt do not carry over.
                m_txtFWUStatus.Text = "";
                m_txtFWUStatus.Visibility = System.Windows.Visibility.Visible;
                m_txtFWUErrorLog.Text = "";
                m_txtFWUErrorLog.Visibility = System.Windows.Visibility.Collapsed;
                m_scrollView.Visibility = System.Windows.Visibility.Collapsed;
                m_hlFWUViewErrorLog.Content = Strings.MAINT_SHOW_ERROR_LOG;
                m_hlFWUViewErrorLog.Visibility = System.Windows.Visibility.Collapsed;
                m_hlFWUViewErrorLog.Margin = new Thickness(119, (m_txtFWUStatus.ActualHeight) + 5, 0, 0);

                // This flag must be set before the upload starts because System_EchoResult needs
                // it, together with the installation flag, to reload after the firmware reboot.
                m_FwUpdateInProgress = true;

                // fwFileDialog.File is the FileInfo of the selected file, which is passed to the
                // controller for upload.
                UIController.GetInstance().System.UpdateFirmware(fwFileDialog.File);
            }
        }

        /// <summary>
        /// Switches between the status line and the scrollable error log, flips the link caption
        /// between show and hide, and repositions the link with the same rules as
        /// UpdateFirmwareUpdateStatus.
        /// </summary>
        private void m_hlFWUViewErrorLog_Click(object sender, RoutedEventArgs e)
        {
            
            if (m_txtFWUErrorLog.Visibility == System.Windows.Visibility.Collapsed)
            {
                m_txtFWUStatus.Visibility = System.Windows.Visibility.Collapsed;
                m_txtFWUErrorLog.Visibility = System.Windows.Visibility.Visible;
                m_scrollView.Visibility = System.Windows.Visibility.Visible;
                m_hlFWUViewErrorLog.Content = Strings.MAINT_HIDE_ERROR_LOG;
                
                if (m_txtFWUErrorLog.ActualHeight < m_scrollView.MaxHeight)
                {
                    m_hlFWUViewErrorLog.Margin = new Thickness(119, m_txtFWUErrorLog.ActualHeight + 20, 0, 0);
                }
                else
                {
                    m_hlFWUViewErrorLog.Margin = new Thickness(119, m_scrollView.MaxHeight + 10, 0, 0);
                }
            }
            else
            {
                m_txtFWUStatus.Visibility = System.Windows.Visibility.Visible;
                m_txtFWUErrorLog.Visibility = System.Windows.Visibility.Collapsed;
                m_scrollView.Visibility = System.Windows.Visibility.Collapsed;
                m_hlFWUViewErrorLog.Content = Strings.MAINT_SHOW_ERROR_LOG;
                // When the log is hidden, the status height is estimated as the inline count times
                // the font size plus 5; for example, 2 inlines at size 12 give a top margin of 29.
                m_hlFWUViewErrorLog.Margin = new Thickness(119, (m_txtFWUStatus.Inlines.Count * m_txtFWUStatus.FontSize) + 5, 0, 0);
            }

            m_btnFWU.Focus();//quick hack, the margin on this button overlap the link so sets it active without information
        }

        /// <summary>
        /// Sends the identify request; this class has no handler for its result.
        /// </summary>
        private void m_btnIdentify_Click(object sender, RoutedEventArgs e)
        {
            UIController.GetInstance().System.Identify();
        }

        /// <summary>
        /// Sets the manual-reboot flag so that System_EchoResult reloads the same page once the
        /// device answers again; it differs from m_btnRebootDevice_Click only in passing false.
        /// </summary>
        private void m_btnReboot_Click(object sender, RoutedEventArgs e)
        {
            m_ManualRebootInProgress = true;
            UIController.GetInstance().System.Reboot(false);
        }

        /// <summary>
        /// Same as m_btnReboot_Click except that it passes true to Reboot.
        /// </summary>
        private void m_btnRebootDevice_Click(object sender, RoutedEventArgs e)
        {
            m_ManualRebootInProgress = true;
            UIController.GetInstance().System.Reboot(true);
        }

        /// <summary>
        /// The click handlers are attached right after ShowModal. OK hides the popup and resets the
        /// configuration, passing whether network settings are included; Cancel only hides the
        /// popup.
        /// </summary>
        private void m_btnReset_Click(object sender, RoutedEventArgs e)
        {
            ModalPopup modalPopup = new ModalPopup();
            Confirmation confirmation = new Confirmation(Strings.CONFIRM_RESET_CONFIG);

            modalPopup.ShowModal(confirmation);
            confirmation.m_btnOk.Click += delegate(object s, RoutedEventArgs args)
            {
                modalPopup.HideModal();
                // IsChecked is a bool?, and the cast assumes the check box is not in its
                // indeterminate null state.
                UIController.GetInstance().Configuration.Reset((bool)m_chkResetNetwork.IsChecked);
            };
            confirmation.m_btnCancel.Click += delegate(object s, RoutedEventArgs args)
            {
                modalPopup.HideModal();
            };
        }

        /// <summary>
        /// Locks the controls first; a password that is not blank is sent to arm, and
        /// System_UselessArmResult unlocks the controls later. A whitespace-only password such as "
        /// " passes the match check in UpdateArmEnable but is rejected here with a message, and the
        /// controls are unlocked at once.
        /// </summary>
        private void m_btnArm_Click(object sender, RoutedEventArgs e)
        {
            EnableUseless(false);

            string password = m_pbxPassword.Password;
            if (!string.IsNullOrWhiteSpace(password))
            {
                UIController.GetInstance().System.UselessArm(password);
            }
            else
            {
                MessageBox.Show(Strings.SYSTEM_RENDERUSELESS_PASSWORD_ERROR);
                EnableUseless(true);
            }

        }
        
        /// <summary>
        /// The controls stay locked until System_UselessDearmResult re-enables them.
        /// </summary>
        private void m_btnDearm_Click(object sender, RoutedEventArgs e)
        {
            EnableUseless(false);
            UIController.GetInstance().System.UselessDearm();
        }

        /// <summary>
        /// Asks for confirmation before triggering; the controls are locked only after OK, so
        /// Cancel leaves them untouched.
        /// </summary>
        private void m_btnTrigger_Click(object sender, RoutedEventArgs e)
        {
            ModalPopup modalPopup = new ModalPopup();
            Confirmation confirmation = new Confirmation(Strings.SYSTEM_RENDERUSELESS_TRIGGER_CONFIRM);

            modalPopup.ShowModal(confirmation);
            confirmation.m_btnOk.Click += delegate(object s, RoutedEventArgs args)
            {
                modalPopup.HideModal();
                EnableUseless(false);
                UIController.GetInstance().System.UselessTrigger();
            };
            confirmation.m_btnCancel.Click += delegate(object s, RoutedEventArgs args)
            {
                modalPopup.HideModal();
            };
        }

        /// <summary>
        /// The whole render-useless section is shown only to the Administrator role, and this check
        /// runs again on every Loaded event.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (UIController_Security.AccessLevel == IonAPIConstants.SECURITY_ROLE.Administrator)
            {
                m_RenderUseless.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                m_RenderUseless.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Each change in either password box re-runs the match check, so the arm button and the
        /// mismatch label follow every keystroke.
        /// </summary>
        private void m_pbxPasswordConfirm_PasswordChanged(object sender, RoutedEventArgs e)
        {
            UpdateArmEnable();
        }

        /// <summary>
        /// Same check as for the confirmation box, so the order in which the two boxes are filled
        /// does not matter.
        /// </summary>
        private void m_pbxPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            UpdateArmEnable();
        }

    }
}
