/*
 * Shows localized camera-registration text and reveals the HDVR hyperlink when the device reports
 * a listed board type. The constructor fills in the texts and subscribes to the controller's
 * configuration-parameters event. Each parameter list that arrives is then checked for its
 * system.boardtype attribute.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigCameraRegistration : UserControl
    {
        public ConfigCameraRegistration()
        {
            InitializeComponent();
            this.m_TbHDVR.Text = Strings.CFG_SECTION_CAMERA_REGISTRATION_HYPERLINKHDVR;
            this.m_TbSteps.Text = Strings.CFG_SECTION_CAMERA_REGISTRATION_STEPS;
            this.m_ConfigCamHDVRSection.SectionTitle = Strings.CFG_SECTION_CAMERA_REGISTRATION_SECTION_TITLE;
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
        }

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Results that are not a parameter list are ignored.
            IonAPIResult_Paramlist paramList = result as IonAPIResult_Paramlist;

            if (paramList != null)
            {
                IonAPIAttribute info_attribute = paramList.Attribute("system.boardtype");
                try
                {
                    // Parsing ignores case. A value that names no BoardType member throws, and the
                    // empty catch then leaves the hyperlink's visibility unchanged.
                    BoardType boardInfo = (BoardType)Enum.Parse(typeof(BoardType), info_attribute.Value, true);
                    if (info_attribute != null)
                    {
                        // Board types not listed here leave the hyperlink as it is; this method
                        // only ever makes it visible.
                        switch (boardInfo)
                        {
                            // Boards that support the HD camera
                            case BoardType.BOARDINFO_BOARDID_CR20:
                            case BoardType.BOARDINFO_BOARDID_CR25:
                            case BoardType.BOARDINFO_BOARDID_CR26:
                                this.m_hlHDVR.Visibility = Visibility.Visible;
                                break;

                            case BoardType.BOARDINFO_BOARDID_CR21:
                            case BoardType.BOARDINFO_BOARDID_CR22:
                            case BoardType.BOARDINFO_BOARDID_CR27:
                            case BoardType.BOARDINFO_BOARDID_INTEVO_ADV:
                            case BoardType.BOARDINFO_BOARDID_INTEVO_CMP:
                            case BoardType.BOARDINFO_BOARDID_INTEVO_MINI:
                                this.m_hlHDVR.Visibility = Visibility.Visible;
                                break;
                        }
                    }
                }
                catch { }
            }
        }
    }
} 
