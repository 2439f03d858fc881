/*
 * A settings panel for uploading JPEG images to an FTP server. The constructor localizes the
 * labels, binds each input to a "jpegupload." configuration key through the shared UIController
 * configuration, and subscribes to the media layer's upload-result event. Clicking the trigger
 * button shows a pending message and asks the media layer to start an upload. The outcome arrives
 * later through Media_JpegUploadTriggered, which recolours and rewrites the same result label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigVideoJpegUpload : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first, because the named controls it creates are used by
        /// every label assignment and registration below.
        /// </summary>
        public ConfigVideoJpegUpload(string componentName)
        {
            InitializeComponent();

            m_lblEnabled.Text = SilverIon.Resources.Strings.CFG_SECTION_NET_SNMP_ENABLED;
            m_lblServerAddress.Text = SilverIon.Resources.Strings.CFG_SECTION_JPEGUPLOAD_FTPSERVERADDRESS;
            m_lblServerPort.Text = SilverIon.Resources.Strings.CFG_SECTION_JPEGUPLOAD_FTPSERVERPORT;
            m_lblServerFolder.Text = SilverIon.Resources.Strings.CFG_SECTION_JPEGUPLOAD_FTPSERVERFOLDER;
            m_lblUsername.Text = SilverIon.Resources.Strings.CFG_SECTION_JPEGUPLOAD_USERNAME;
            m_lblPassword.Text = SilverIon.Resources.Strings.CFG_SECTION_JPEGUPLOAD_PASSWORD;
            m_lblUploadInterval.Text = SilverIon.Resources.Strings.CFG_SECTION_JPEGUPLOAD_UPLOADINTERVAL;
            m_lblImagesToKeep.Text = SilverIon.Resources.Strings.CFG_SECTION_JPEGUPLOAD_IMAGESTOKEEP;
            m_lblJpegMode.Text = SilverIon.Resources.Strings.CFG_SECTION_JPEGUPLOAD_JPEGMODE;
            m_btnTriggerUpload.Content = SilverIon.Resources.Strings.CFG_SECTION_JPEGUPLOAD_TRIGGERUPLOAD;
            // Cleared so that no result text shows until an upload has been triggered.
            m_lblUploadResult.Text = String.Empty;

            UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(m_chkEnabled, "jpegupload.enabled", "True", "False");
            // Each control gets its own configuration key. Port, interval and images-to-keep are
            // registered as TEXT like the other fields, so they get no numeric parameter type
            // here.
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtServerAddress, "jpegupload.ftpserveraddress", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtServerPort, "jpegupload.ftpserverport", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtServerFolder, "jpegupload.ftpserverfolder", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtUsername, "jpegupload.ftpusername", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_PasswordBox(m_pswPassword, "jpegupload.ftppassword", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtUploadInterval, "jpegupload.uploadinterval", IonAPIConfigUIElement.ParameterType.TEXT);
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtImagesToKeep, "jpegupload.previousimagestokeep", IonAPIConfigUIElement.ParameterType.TEXT);
            // The combo box choices come from the POSSIBLE_JPEGUPLOAD_JPEGMODE constant rather
            // than from the control itself.
            UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(m_cboJpegMode, "jpegupload.jpegmode", IonAPIConstants.POSSIBLE_JPEGUPLOAD_JPEGMODE);

            // TriggerJpegUpload gives no result directly; the outcome is delivered through this
            // event, so the label is updated in the handler.
            UIController.GetInstance().Media.JpegUploadTriggered += new IonAPIDispatcher_ResultHandler(Media_JpegUploadTriggered);

        }
        private ConfigVideoJpegUpload()
        {
        }


        /// <summary>
        /// Shows a black "triggered" message first, so the label shows progress until
        /// JpegUploadTriggered replaces both the colour and the text.
        /// </summary>
        private void m_btnTriggerUpload_Click(object sender, RoutedEventArgs e)
        {
            m_lblUploadResult.Foreground = new SolidColorBrush(Colors.Black);
            m_lblUploadResult.Text = SilverIon.Resources.Strings.JPEGUPLOAD_TRIGGERED;
            UIController.GetInstance().Media.TriggerJpegUpload();
        }

        private void Media_JpegUploadTriggered(IonAPIResult res)
        {
            IonAPIResult_TriggerJpegUpload trigRes = res as IonAPIResult_TriggerJpegUpload;
            // Success and ErrorCode are read only when the call completed with an OK result
            // status. Any other combination shows the generic exception text in red.
            if (trigRes.CallStatus == ION_API_CALL_STATUS.COMPLETED && trigRes.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                if (trigRes.Success == true)
                    m_lblUploadResult.Foreground = new SolidColorBrush(Colors.Green);
                else
                    m_lblUploadResult.Foreground = new SolidColorBrush(Colors.Red);

                // The message text is built the same way for success and failure, from the
                // ErrorCode-indexed format string filled with ErrorParam. Only the colour set
                // above tells the two apart.
                m_lblUploadResult.Text = String.Format(IonAPIConstants.POSSIBLE_JPEGUPLOAD_ERRORCODE[trigRes.ErrorCode], trigRes.ErrorParam);
            }
            else
            {
                m_lblUploadResult.Foreground = new SolidColorBrush(Colors.Red);
                m_lblUploadResult.Text = SilverIon.Resources.Strings.JPEGUPLOAD_EXCEPTION;
            }
        }



    }
}
