/*
 * Shows and edits a site's address and contact details by binding nine text boxes to device
 * configuration parameters under either the "pelreria" or the "support" prefix. The constructor
 * sets localized labels, tries the bindings once, lists five required boxes and subscribes to the
 * configuration's retrieve, cancel and before-save events. When a parameter list arrives,
 * Configuration_ParamlistResult recomputes m_SupportSiteInfo, retries SetUpAllSiteInformation and
 * copies the device values into the boxes. Both binding paths share m_PelreriaUIRegistered, so
 * whichever registers first wins and later calls add nothing. Empty required boxes get a red
 * border on cancel or while typing, and make the before-save handler throw when "support"
 * components were reported.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigDealerAndSiteInfoSite : UserControl
    {
        /// <summary>
        /// Set for each parameter-list result: true when the device reports at least one "support"
        /// component. It gates the "support.*" bindings in SetUpAllSiteInformation and the
        /// required-field check before saving. It starts false, so the constructor's first setup
        /// call can only bind "pelreria.*" parameters.
        /// </summary>
        bool m_SupportSiteInfo = false;
        /// <summary>
        /// Guards the registrations ("pelreria.*" or "support.*") so they happen at most once,
        /// however often SetUpAllSiteInformation runs. Repeated calls then add no duplicate bindings
        /// for the same text boxes.
        /// </summary>
        bool m_PelreriaUIRegistered = false;
        /// <summary>
        /// The five boxes that must not be empty: site name, street 1, city, state/province and
        /// country. Street 2, zip/postal code, phone and fax are left out, so they may be saved
        /// blank. The list is filled once in the constructor and afterwards only read by
        /// Configuration_BeforeSaving.
        /// </summary>
        List<TextBox> m_ListImportantInfoAreFine = new List<TextBox>();
        /// <summary>
        /// Site address and contact page. It binds the same text boxes to either "pelreria.*" or
        /// "support.*" parameters, depending on the board type and on what the device reports.
        /// </summary>
        public ConfigDealerAndSiteInfoSite()
        {
            InitializeComponent();

            // In design mode the control shows only its XAML content: no localized labels, no
            // parameter bindings and no configuration event handlers.
            if (!UIController.InDesignMode(this))
            {
                // These are the static labels from the localized resources; the editable
                // m_txtBox... controls beside them are filled later from the device.
                m_txtCurrentSiteName.Text = Strings.CFG_SECTION_DEALERSITEINFO_NAME;
                m_txtCurrentSiteStreet1.Text = Strings.CFG_SECTION_DEALERSITEINFO_STREET1;
                m_txtCurrentSiteStreet2.Text = Strings.CFG_SECTION_DEALERSITEINFO_STREET2;
                m_txtCurrentSiteCity.Text = Strings.CFG_SECTION_DEALERSITEINFO_CITY;
                m_txtCurrentSiteState.Text = Strings.CFG_SECTION_DEALERSITEINFO_PROVSTATE;
                m_txtCurrentSiteZipPostal.Text = Strings.CFG_SECTION_DEALERSITEINFO_ZIPPOSTAL;
                m_txtCurrentSiteCountry.Text = Strings.CFG_SECTION_DEALERSITEINFO_COUNTRY;
                m_txtCurrentSitePhone.Text = Strings.CFG_SECTION_DEALERSITEINFO_PHONE;
                m_txtCurrentSiteFax.Text = Strings.CFG_SECTION_DEALERSITEINFO_FAX;

                // Binds now only for the listed board types, because m_SupportSiteInfo is still
                // false; any other board waits until a parameter list reports "support"
                // components.
                SetUpAllSiteInformation();

                // The list order decides which empty box the save check meets first, though any
                // empty one leads to the same exception.
                m_ListImportantInfoAreFine.AddRange(new TextBox[] {  m_txtBoxCurrentSiteName
                                                                     ,m_txtBoxCurrentSiteStreet1
                                                                     ,m_txtBoxCurrentSiteCity
                                                                     ,m_txtBoxCurrentSiteState
                                                                     ,m_txtBoxCurrentSiteCountry }); 

                // Wires the page into the shared configuration lifecycle: a retrieved parameter
                // list fills the boxes, a cancel recolors the required-field borders, and a
                // pending save runs the required-field check.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);
                UIController.GetInstance().Configuration.BeforeConfigSave += new UIController_BeforeConfigSave_EventHandler(Configuration_BeforeSaving);
            }
        }

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            // Only parameter-list results are handled; any other result type yields null and
            // changes nothing beyond the flag reset below.
            IonAPIResult_Paramlist pResult = result as IonAPIResult_Paramlist;
            // Recomputed from scratch for each result, so a later list without "support"
            // components turns the save check back off; bindings already made stay in place.
            m_SupportSiteInfo = false;

            if (pResult != null)
            {
                // For example, a list holding one or more "support" components gives a non-empty
                // array and sets the flag, while a null or empty array leaves it false.
                string[] supportComponents = pResult.ComponentNames("support", true);
                if ((supportComponents != null) && (supportComponents.Length > 0))
                    m_SupportSiteInfo = true;

                // The same eight board types as in SetUpAllSiteInformation. These boards always
                // take the "pelreria.*" branch, even when "support" components are also present,
                // so both lists must change together.
                if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR21
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR25
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR26
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR22
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR27
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_ADV
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_CMP
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_MINI
                    )
                {
                    // Each attribute is copied only when present, so a missing parameter leaves
                    // the box's current text in place rather than clearing it.
                    IonAPIAttribute siteNameAttr = pResult.Attribute("pelreria.sitename");
                    if (siteNameAttr != null)
                    {
                        // Repeats the registration. The m_PelreriaUIRegistered flag makes this a
                        // no-op after the first time.
                        SetUpAllSiteInformation();
                        m_txtBoxCurrentSiteName.Text = siteNameAttr.Value;
                    }

                    IonAPIAttribute siteStreet1Attr = pResult.Attribute("pelreria.sitestreet1");
                    if (siteStreet1Attr != null)
                        m_txtBoxCurrentSiteStreet1.Text = siteStreet1Attr.Value;

                    IonAPIAttribute siteStreet2Attr = pResult.Attribute("pelreria.sitestreet2");
                    if (siteStreet2Attr != null)
                        m_txtBoxCurrentSiteStreet2.Text = siteStreet2Attr.Value;

                    IonAPIAttribute siteCityAttr = pResult.Attribute("pelreria.sitecity");
                    if (siteCityAttr != null)
                        m_txtBoxCurrentSiteCity.Text = siteCityAttr.Value;

                    IonAPIAttribute siteStateProvAttr = pResult.Attribute("pelreria.sitestateprov");
                    if (siteStateProvAttr != null)
                        m_txtBoxCurrentSiteState.Text = siteStateProvAttr.Value;

                    IonAPIAttribute siteZipPostalAttr = pResult.Attribute("pelreria.sitezippostal");
                    if (siteZipPostalAttr != null)
                        m_txtBoxCurrentSiteZipPostal.Text = siteZipPostalAttr.Value;

                    IonAPIAttribute siteCountryAttr = pResult.Attribute("pelreria.sitecountry");
                    if (siteCountryAttr != null)
                        m_txtBoxCurrentSiteCountry.Text = siteCountryAttr.Value;

                    IonAPIAttribute sitePhoneAttr = pResult.Attribute("pelreria.sitephone");
                    if (sitePhoneAttr != null)
                        m_txtBoxCurrentSitePhone.Text = sitePhoneAttr.Value;

                    IonAPIAttribute siteFaxAttr = pResult.Attribute("pelreria.sitefax");
                    if (siteFaxAttr != null)
                        m_txtBoxCurrentSiteFax.Text = siteFaxAttr.Value;
                }
                else if (m_SupportSiteInfo == true)
                {
                    // This whole block depends on "support.sitename": without it no support field
                    // is read or bound, even though m_SupportSiteInfo is true.
                    IonAPIAttribute siteNameAttr = pResult.Attribute("support.sitename");
                    if (siteNameAttr != null)
                    {
                        // The support parameter set has no fax entry, so the fax row is hidden and
                        // the fax box stays unbound.
                        m_GridFax.Visibility = Visibility.Collapsed;
                        // Now that m_SupportSiteInfo is true, this call performs the "support.*"
                        // registration, unless an earlier call already set m_PelreriaUIRegistered.
                        SetUpAllSiteInformation();
                        m_txtBoxCurrentSiteName.Text = siteNameAttr.Value;

                        IonAPIAttribute siteStreet1Attr = pResult.Attribute("support.sitestreet1");
                        if (siteStreet1Attr != null)
                            m_txtBoxCurrentSiteStreet1.Text = siteStreet1Attr.Value;

                        IonAPIAttribute siteStreet2Attr = pResult.Attribute("support.sitestreet2");
                        if (siteStreet2Attr != null)
                            m_txtBoxCurrentSiteStreet2.Text = siteStreet2Attr.Value;

                        IonAPIAttribute siteCityAttr = pResult.Attribute("support.sitecity");
                        if (siteCityAttr != null)
                            m_txtBoxCurrentSiteCity.Text = siteCityAttr.Value;

                        IonAPIAttribute siteStateProvAttr = pResult.Attribute("support.sitestateprov");
                        if (siteStateProvAttr != null)
                            m_txtBoxCurrentSiteState.Text = siteStateProvAttr.Value;

                        IonAPIAttribute siteZipPostalAttr = pResult.Attribute("support.sitezippostal");
                        if (siteZipPostalAttr != null)
                            m_txtBoxCurrentSiteZipPostal.Text = siteZipPostalAttr.Value;

                        IonAPIAttribute siteCountryAttr = pResult.Attribute("support.sitecountry");
                        if (siteCountryAttr != null)
                            m_txtBoxCurrentSiteCountry.Text = siteCountryAttr.Value;

                        IonAPIAttribute sitePhoneAttr = pResult.Attribute("support.sitephone");
                        if (sitePhoneAttr != null)
                            m_txtBoxCurrentSitePhone.Text = sitePhoneAttr.Value;
                    }
                }
            }
        }
        /// <summary>
        /// Runs before a configuration save, and checks fields only when the last parameter list
        /// reported "support" components. In that case the first empty box among the five required
        /// ones throws ArgumentNullException out of the handler. Text made only of spaces counts as
        /// filled, because only an exactly empty string fails.
        /// </summary>
        private void Configuration_BeforeSaving()
        {
            if (m_SupportSiteInfo == true)
            {
                foreach (TextBox currTBox in m_ListImportantInfoAreFine)
                {
                    if (currTBox.Text == string.Empty)
                    {
                        throw (( new ArgumentNullException()));
                    }
                }
            }
        }

        /// <summary>
        /// On cancel, repaints the five required boxes: red where the text is empty, gray
        /// otherwise. Each color follows the box's text at the moment the event fires.
        /// </summary>
        private void Configuration_ConfigCancel()
        {
            if (m_txtBoxCurrentSiteName.Text == string.Empty)
            {
                m_txtBoxCurrentSiteName.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentSiteName.BorderBrush = new SolidColorBrush(Colors.Gray);
            }

            if (m_txtBoxCurrentSiteStreet1.Text == string.Empty)
            {
                m_txtBoxCurrentSiteStreet1.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentSiteStreet1.BorderBrush = new SolidColorBrush(Colors.Gray);
            }

            if (m_txtBoxCurrentSiteCity.Text == string.Empty)
            {
                m_txtBoxCurrentSiteCity.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentSiteCity.BorderBrush = new SolidColorBrush(Colors.Gray);
            }

            if (m_txtBoxCurrentSiteState.Text == string.Empty)
            {
                m_txtBoxCurrentSiteState.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentSiteState.BorderBrush = new SolidColorBrush(Colors.Gray);
            }

            if (m_txtBoxCurrentSiteCountry.Text == string.Empty)
            {
                m_txtBoxCurrentSiteCountry.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentSiteCountry.BorderBrush = new SolidColorBrush(Colors.Gray);
            }

        }

        /// <summary>
        /// Applies the cancel handler's red/gray rule to the site-name box alone as a TextChanged
        /// handler, so the border follows typing as well as text written in from the device.
        /// </summary>
        private void m_txtBoxCurrentSiteName_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_txtBoxCurrentSiteName.Text == string.Empty)
            {
                m_txtBoxCurrentSiteName.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentSiteName.BorderBrush = new SolidColorBrush(Colors.Gray);
            }

        }

        /// <summary>
        /// Street 1 version of the site-name handler.
        /// </summary>
        private void m_txtBoxCurrentSiteStreet1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_txtBoxCurrentSiteStreet1.Text == string.Empty)
            {
                m_txtBoxCurrentSiteStreet1.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentSiteStreet1.BorderBrush = new SolidColorBrush(Colors.Gray);
            }

        }

        /// <summary>
        /// City version of the site-name handler.
        /// </summary>
        private void m_txtBoxCurrentSiteCity_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_txtBoxCurrentSiteCity.Text == string.Empty)
            {
                m_txtBoxCurrentSiteCity.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentSiteCity.BorderBrush = new SolidColorBrush(Colors.Gray);
            }

        }


        /// <summary>
        /// State/province version of the site-name handler.
        /// </summary>
        private void m_txtBoxCurrentSiteState_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_txtBoxCurrentSiteState.Text == string.Empty)
            {
                m_txtBoxCurrentSiteState.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentSiteState.BorderBrush = new SolidColorBrush(Colors.Gray);
            }

        }

        /// <summary>
        /// Country version of the site-name handler.
        /// </summary>
        private void m_txtBoxCurrentSiteCountry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_txtBoxCurrentSiteCountry.Text == string.Empty)
            {
                m_txtBoxCurrentSiteCountry.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentSiteCountry.BorderBrush = new SolidColorBrush(Colors.Gray);
            }
        }

        /// <summary>
        /// Binds the text boxes to device parameter names. Listed boards use "pelreria.*" with fax
        /// included; otherwise "support.*" without fax, and only once support is known.
        /// </summary>
        private void SetUpAllSiteInformation()
        {
            // For these boards the "pelreria.*" set is bound, fax included. Once the flag is set,
            // a repeat call falls through to the support test, which the same flag also blocks.
            if (IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR21
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR25
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR26
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR22
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_CR27
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_ADV
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_CMP
                    || IonAPIConfiguration.BoardType == BoardType.BOARDINFO_BOARDID_INTEVO_MINI
                )
            {
                if (m_PelreriaUIRegistered == false)
                {
                    // Set before the nine registrations so that any later call, whether from the
                    // constructor or from a parameter-list result, skips them.
                    m_PelreriaUIRegistered = true;

                    UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteName, "pelreria.sitename", IonAPIConfigUIElement.ParameterType.TEXT);
                    UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteStreet1, "pelreria.sitestreet1", IonAPIConfigUIElement.ParameterType.TEXT);
                    UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteStreet2, "pelreria.sitestreet2", IonAPIConfigUIElement.ParameterType.TEXT);
                    UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteCity, "pelreria.sitecity", IonAPIConfigUIElement.ParameterType.TEXT);
                    UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteState, "pelreria.sitestateprov", IonAPIConfigUIElement.ParameterType.TEXT);
                    UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteZipPostal, "pelreria.sitezippostal", IonAPIConfigUIElement.ParameterType.TEXT);
                    UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteCountry, "pelreria.sitecountry", IonAPIConfigUIElement.ParameterType.TEXT);
                    UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSitePhone, "pelreria.sitephone", IonAPIConfigUIElement.ParameterType.TEXT);
                    UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteFax, "pelreria.sitefax", IonAPIConfigUIElement.ParameterType.TEXT);
                    // Returns so the support branch below is not tried in the same call; the flag
                    // would block it anyway.
                    return;
                }
            }

            // Other boards get the "support.*" bindings once, when support is known.
            if (m_SupportSiteInfo == true && !m_PelreriaUIRegistered)
            {
                // Shares the pelreria flag, so after this no call can bind the "pelreria.*" names
                // either, just as a pelreria binding blocks this branch.
                m_PelreriaUIRegistered = true;
                // Eight bindings: the fax box has no "support.*" parameter, which matches the fax
                // row being collapsed in the result handler.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteName, "support.sitename", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteStreet1, "support.sitestreet1", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteStreet2, "support.sitestreet2", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteCity, "support.sitecity", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteState, "support.sitestateprov", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteZipPostal, "support.sitezippostal", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSiteCountry, "support.sitecountry", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentSitePhone, "support.sitephone", IonAPIConfigUIElement.ParameterType.TEXT);
            }
        }
    }
}
