/*
 * Edits the dealer's contact details, which are kept as device configuration parameters. The
 * constructor sets the field labels, picks the five mandatory boxes (name, city, state/province,
 * country, phone) and subscribes to the shared configuration controller. On Loaded,
 * SetUpAllDealerInformation binds each box to a parameter name whose prefix, "pelreria" or
 * "support", depends on the board type, and only then is m_IsLoaded set. When a parameter list
 * arrives, Configuration_ParamlistResult copies its values into the boxes using the same prefix
 * rule. Configuration_BeforeSaving blocks a save by throwing while a mandatory box is empty, and
 * the TextChanged and cancel handlers outline mandatory boxes red when empty and gray otherwise.
 */
namespace SilverIon
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Displays the Dealer and Site information
    /// </summary>
    public partial class ConfigDealerAndSiteInfoDeal : UserControl
    {
        #region Members

        // UI is loaded?
        private bool m_IsLoaded = false;
        // List of mandatory textbox for dealer
        private List<TextBox> m_ListImportantInfoAreFine = new List<TextBox>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigDealerAndSiteInfoDeal()
        {
            // InitializeComponent has to run before anything else here, because it creates the
            // named labels and text boxes that the lines below use.
            InitializeComponent();

            // Debug stand alone
            if (!UIController.InDesignMode(this))
            {
                // Dealer resources
                m_txtCurrentDealerName.Text = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_NAME;
                // Only the label TextBlocks get localized text; the editable m_txtBox… controls
                // are left empty until a parameter list is received.
                m_txtCurrentDealerStreet1.Text = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_STREET1;
                m_txtCurrentDealerStreet2.Text = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_STREET2;
                m_txtCurrentDealerCity.Text = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_CITY;
                m_txtCurrentDealerState.Text = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_PROVSTATE;
                m_txtCurrentDealerZipPostal.Text = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_ZIPPOSTAL;
                m_txtCurrentDealerCountry.Text = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_COUNTRY;
                m_txtCurrentDealerPhone.Text = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_PHONE;
                m_txtCurrentDealerFax.Text = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_FAX;
                m_txtCurrentDealerEmail.Text = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_EMAIL;
                m_txtCurrentDealerWebSite.Text = SilverIon.Resources.Strings.CFG_SECTION_DEALERSITEINFO_WEBSITE;
                
                // Add mandatory textbox
                m_ListImportantInfoAreFine.AddRange(new TextBox[] { m_txtBoxCurrentDealerName, m_txtBoxCurrentDealerCity, m_txtBoxCurrentDealerState, m_txtBoxCurrentDealerCountry, m_txtBoxCurrentDealerPhone });

                // Register for events
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
                // BeforeConfigSave lets this control stop a save by throwing from its handler.
                // ConfigCancel lets it recolor the mandatory borders after a cancel. Both, like
                // ConfigParamsRetrieved, are raised by the controller and not by this class.
                UIController.GetInstance().Configuration.BeforeConfigSave += new UIController_BeforeConfigSave_EventHandler(Configuration_BeforeSaving);
                UIController.GetInstance().Configuration.ConfigCancel += new SilverIon.UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);

                // Register to loaded to set up UI
                Loaded += new RoutedEventHandler(ConfigDealerAndSiteInfoDeal_Loaded);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Control is loaded, so set up all UI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigDealerAndSiteInfoDeal_Loaded(object sender, RoutedEventArgs e)
        {
            // The text boxes are bound to parameter names only once loaded, because the board type
            // that picks the "pelreria" or "support" names has to be known by then.
            SetUpAllDealerInformation();
            // The flag is set only after the boxes are registered, so Configuration_BeforeSaving
            // skips validation for any save raised before Loaded.
            m_IsLoaded = true;
        }

        /// <summary>
        /// Retrieved config
        /// </summary>
        /// <param name="result"></param>
        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            // If pull from device
            IonAPIResult_Paramlist resultParamlist = result as IonAPIResult_Paramlist;
            // Any result that is not a parameter list is ignored.
            if (resultParamlist != null)
            {
                // Check original dealer and update UI
                BoardType board = IonAPIConfiguration.BoardType;
                // An invalid board returns without touching the boxes, so they keep whatever they
                // held. SetUpAllDealerInformation has no such case and binds an invalid board with
                // the "support" names.
                if (board == BoardType.BOARDINFO_BOARDID_INVALID)
                {
                    return;
                }
                else if (board == BoardType.BOARDINFO_BOARDID_CR21
                      || board == BoardType.BOARDINFO_BOARDID_CR25 // CR25
                      || board == BoardType.BOARDINFO_BOARDID_CR26 // CR26
                      || board == BoardType.BOARDINFO_BOARDID_CR22 // CR22
                      || board == BoardType.BOARDINFO_BOARDID_CR27 // CR27
                      || board == BoardType.BOARDINFO_BOARDID_INTEVO_ADV
                      || board == BoardType.BOARDINFO_BOARDID_INTEVO_CMP
                      || board == BoardType.BOARDINFO_BOARDID_INTEVO_MINI)
                {
                    // Dealer name
                    IonAPIAttribute elemDealerName = resultParamlist.Attribute("pelreria.dealername");
                    // This board list must match the one in SetUpAllDealerInformation, or values
                    // would be read from one prefix while the boxes are bound to the other.
                    if (elemDealerName != null)
                    {
                        // A missing attribute leaves its box unchanged, so a list holding only
                        // some "pelreria" names updates just those fields. For example, a list
                        // with only dealercity refreshes the city and keeps the old name and
                        // phone.
                        m_txtBoxCurrentDealerName.Text = elemDealerName.Value;
                    }

                    // Dealer street1
                    IonAPIAttribute elemDealerStreet1 = resultParamlist.Attribute("pelreria.dealerstreet1");
                    if (elemDealerStreet1 != null)
                    {
                        m_txtBoxCurrentDealerStreet1.Text = elemDealerStreet1.Value;
                    }

                    // Dealer street2
                    IonAPIAttribute elemDealerStreet2 = resultParamlist.Attribute("pelreria.dealerstreet2");
                    if (elemDealerStreet2 != null)
                    {
                        m_txtBoxCurrentDealerStreet2.Text = elemDealerStreet2.Value;
                    }

                    // Dealer city
                    IonAPIAttribute elemDealerCity = resultParamlist.Attribute("pelreria.dealercity");
                    if (elemDealerCity != null)
                    {
                        m_txtBoxCurrentDealerCity.Text = elemDealerCity.Value;
                    }

                    // Dealer state/prov
                    IonAPIAttribute elemDealerState = resultParamlist.Attribute("pelreria.dealerstateprov");
                    if (elemDealerState != null)
                    {
                        m_txtBoxCurrentDealerState.Text = elemDealerState.Value;
                    }

                    // Dealer zip/postal
                    IonAPIAttribute elemDealerZipPostal = resultParamlist.Attribute("pelreria.dealerzippostal");
                    if (elemDealerZipPostal != null)
                    {
                        m_txtBoxCurrentDealerZipPostal.Text = elemDealerZipPostal.Value;
                    }

                    // Dealer country
                    IonAPIAttribute elemDealerCountry = resultParamlist.Attribute("pelreria.dealercountry");
                    if (elemDealerCountry != null)
                    {
                        m_txtBoxCurrentDealerCountry.Text = elemDealerCountry.Value;
                    }

                    // Dealer phone
                    IonAPIAttribute elemDealerPhone = resultParamlist.Attribute("pelreria.dealerphone");
                    if (elemDealerPhone != null)
                    {
                        m_txtBoxCurrentDealerPhone.Text = elemDealerPhone.Value;
                    }

                    // Dealer fax
                    IonAPIAttribute elemDealerFax = resultParamlist.Attribute("pelreria.dealerfax");
                    if (elemDealerFax != null)
                    {
                        // Fax is read only for these boards. The "support" set has no fax name,
                        // and that branch hides the fax row instead.
                        m_txtBoxCurrentDealerFax.Text = elemDealerFax.Value;
                    }

                    // Dealer email
                    IonAPIAttribute elemDealerEmail = resultParamlist.Attribute("pelreria.dealeremail");
                    if (elemDealerEmail != null)
                    {
                        m_txtBoxCurrentDealerEmail.Text = elemDealerEmail.Value;
                    }

                    // Dealer website
                    IonAPIAttribute elemDealerWebSite = resultParamlist.Attribute("pelreria.dealerwebsite");
                    if (elemDealerWebSite != null)
                    {
                        m_txtBoxCurrentDealerWebSite.Text = elemDealerWebSite.Value;
                    }
                }
                else
                {
                    // Dealer name
                    IonAPIAttribute elemDealerName = resultParamlist.Attribute("support.dealername");
                    // In the "support" branch, support.dealername gates everything. If it is
                    // absent, no box is updated and m_GridFax keeps its current visibility, even
                    // when the other "support" attributes are present.
                    if (elemDealerName != null)
                    {
                        // The fax row is collapsed because nothing reads or registers a "support"
                        // fax parameter. Nothing in this class makes the row visible again.
                        m_GridFax.Visibility = Visibility.Collapsed;

                        // Unlike the fields below, the name is assigned before the remaining
                        // lookups, and those lookups run only inside this block.
                        m_txtBoxCurrentDealerName.Text = elemDealerName.Value;

                        // Dealer street1
                        IonAPIAttribute elemDealerStreet1 = resultParamlist.Attribute("support.dealerstreet1");
                        if (elemDealerStreet1 != null)
                        {
                            m_txtBoxCurrentDealerStreet1.Text = elemDealerStreet1.Value;
                        }

                        // Dealer street2
                        IonAPIAttribute elemDealerStreet2 = resultParamlist.Attribute("support.dealerstreet2");
                        if (elemDealerStreet2 != null)
                        {
                            m_txtBoxCurrentDealerStreet2.Text = elemDealerStreet2.Value;
                        }

                        // Dealer city
                        IonAPIAttribute elemDealerCity = resultParamlist.Attribute("support.dealercity");
                        if (elemDealerCity != null)
                        {
                            m_txtBoxCurrentDealerCity.Text = elemDealerCity.Value;
                        }

                        // Dealer state/prov
                        IonAPIAttribute elemDealerState = resultParamlist.Attribute("support.dealerstateprov");
                        if (elemDealerState != null)
                        {
                            m_txtBoxCurrentDealerState.Text = elemDealerState.Value;
                        }

                        // Dealer zip/postal
                        IonAPIAttribute elemDealerZipPostal = resultParamlist.Attribute("support.dealerzippostal");
                        if (elemDealerZipPostal != null)
                        {
                            m_txtBoxCurrentDealerZipPostal.Text = elemDealerZipPostal.Value;
                        }

                        // Dealer country
                        IonAPIAttribute elemDealerCountry = resultParamlist.Attribute("support.dealercountry");
                        if (elemDealerCountry != null)
                        {
                            m_txtBoxCurrentDealerCountry.Text = elemDealerCountry.Value;
                        }

                        // Dealer phone
                        IonAPIAttribute elemDealerPhone = resultParamlist.Attribute("support.dealerphone");
                        if (elemDealerPhone != null)
                        {
                            // Phone is the last mandatory field. Email and website below are
                            // optional, and none of the mandatory checks look at them.
                            m_txtBoxCurrentDealerPhone.Text = elemDealerPhone.Value;
                        }

                        // Dealer email
                        IonAPIAttribute elemDealerEmail = resultParamlist.Attribute("support.dealeremail");
                        if (elemDealerEmail != null)
                        {
                            m_txtBoxCurrentDealerEmail.Text = elemDealerEmail.Value;
                        }

                        // Dealer website
                        IonAPIAttribute elemDealerWebSite = resultParamlist.Attribute("support.dealerwebsite");
                        if (elemDealerWebSite != null)
                        {
                            m_txtBoxCurrentDealerWebSite.Text = elemDealerWebSite.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Check mandatory fields before saving config
        /// </summary>
        private void Configuration_BeforeSaving()
        {
            // If loaded and controls are visible
            if (m_IsLoaded && m_txtBoxCurrentDealerZipPostal.Visibility == Visibility.Visible)
            {
                // Validation runs only when the control is loaded and the zip/postal box's own
                // Visibility is Visible. That box is the gate even though it is not in the
                // mandatory list.
                foreach (TextBox textbox in m_ListImportantInfoAreFine)
                {
                    // This is an exact comparison with the empty string, so text made only of
                    // spaces passes. For example, a city of " " is accepted, while "" stops the
                    // save.
                    if (textbox.Text == string.Empty)
                    {
                        // The loop stops at the first empty box in list order: name, city, state,
                        // country, phone. The exception carries no parameter name or message, so
                        // the caller cannot tell which field failed.
                        throw new ArgumentNullException();
                    }
                }
            }
        }

        /// <summary>
        /// Revert all changes done
        /// </summary>
        private void Configuration_ConfigCancel()
        {
            // Refresh highlight of mandatory text boxes
            if (m_txtBoxCurrentDealerName.Text == string.Empty)
            {
                // This applies the same rule as the TextChanged handlers (empty gives a red
                // border, anything else gray) to the five mandatory boxes. If a field is added to
                // or removed from m_ListImportantInfoAreFine, this method and those handlers must
                // change to match.
                m_txtBoxCurrentDealerName.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentDealerName.BorderBrush = new SolidColorBrush(Colors.Gray);
            }
            if (m_txtBoxCurrentDealerCity.Text == string.Empty)
            {
                m_txtBoxCurrentDealerCity.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentDealerCity.BorderBrush = new SolidColorBrush(Colors.Gray);
            }
            if (m_txtBoxCurrentDealerState.Text == string.Empty)
            {
                m_txtBoxCurrentDealerState.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentDealerState.BorderBrush = new SolidColorBrush(Colors.Gray);
            }
            // Country and phone are checked here as well. Street, zip, fax, email and website are
            // never outlined.
            if (m_txtBoxCurrentDealerCountry.Text == string.Empty)
            {
                m_txtBoxCurrentDealerCountry.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentDealerCountry.BorderBrush = new SolidColorBrush(Colors.Gray);
            }
            if (m_txtBoxCurrentDealerPhone.Text == string.Empty)
            {
                m_txtBoxCurrentDealerPhone.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentDealerPhone.BorderBrush = new SolidColorBrush(Colors.Gray);
            }
        }

        /// <summary>
        /// Dealer name changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtBoxCurrentDealerName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A new brush is created on every text change. For example, deleting the last
            // character of "A" turns the border red, and typing one character back turns it gray.
            if (m_txtBoxCurrentDealerName.Text == string.Empty)
            {
                m_txtBoxCurrentDealerName.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentDealerName.BorderBrush = new SolidColorBrush(Colors.Gray);
            }
        }

        /// <summary>
        /// Dealer city changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtBoxCurrentDealerCity_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This is the same empty-is-red rule, applied to the city box.
            if (m_txtBoxCurrentDealerCity.Text == string.Empty)
            {
                m_txtBoxCurrentDealerCity.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentDealerCity.BorderBrush = new SolidColorBrush(Colors.Gray);
            }
        }

        /// <summary>
        /// Dealer state/prov changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtBoxCurrentDealerState_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This is the same empty-is-red rule, applied to the state/province box.
            if (m_txtBoxCurrentDealerState.Text == string.Empty)
            {
                m_txtBoxCurrentDealerState.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentDealerState.BorderBrush = new SolidColorBrush(Colors.Gray);
            }
        }

        /// <summary>
        /// Dealer country changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtBoxCurrentDealerCountry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This is the same empty-is-red rule, applied to the country box.
            if (m_txtBoxCurrentDealerCountry.Text == string.Empty)
            {
                m_txtBoxCurrentDealerCountry.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentDealerCountry.BorderBrush = new SolidColorBrush(Colors.Gray);
            }
        }

        /// <summary>
        /// Dealer phone changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_txtBoxCurrentDealerPhone_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This is the same empty-is-red rule, applied to the phone box. Only the border color
            // changes; the save check in Configuration_BeforeSaving is separate.
            if (m_txtBoxCurrentDealerPhone.Text == string.Empty)
            {
                m_txtBoxCurrentDealerPhone.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_txtBoxCurrentDealerPhone.BorderBrush = new SolidColorBrush(Colors.Gray);
            }
        }

        /// <summary>
        /// Register all dealer elements
        /// </summary>
        private void SetUpAllDealerInformation()
        {
            // Dealer information
            BoardType board = IonAPIConfiguration.BoardType;
            // This board list must stay the same as the one in Configuration_ParamlistResult. Any
            // board not listed, including the invalid id, falls through to the "support" names.
            if (board == BoardType.BOARDINFO_BOARDID_CR21
             || board == BoardType.BOARDINFO_BOARDID_CR25 // CR25
             || board == BoardType.BOARDINFO_BOARDID_CR26 // CR26
             || board == BoardType.BOARDINFO_BOARDID_CR22 // CR22
             || board == BoardType.BOARDINFO_BOARDID_CR27 // CR27
             || board == BoardType.BOARDINFO_BOARDID_INTEVO_ADV
             || board == BoardType.BOARDINFO_BOARDID_INTEVO_CMP
             || board == BoardType.BOARDINFO_BOARDID_INTEVO_MINI)
            {
                // Each call pairs a box with a parameter name of type TEXT in the shared
                // configuration controller. These names must match exactly the strings read in
                // Configuration_ParamlistResult.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerName, "pelreria.dealername", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerStreet1, "pelreria.dealerstreet1", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerStreet2, "pelreria.dealerstreet2", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerCity, "pelreria.dealercity", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerState, "pelreria.dealerstateprov", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerZipPostal, "pelreria.dealerzippostal", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerCountry, "pelreria.dealercountry", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerPhone, "pelreria.dealerphone", IonAPIConfigUIElement.ParameterType.TEXT);
                // Only this branch registers fax, making eleven boxes bound here against ten in
                // the "support" branch.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerFax, "pelreria.dealerfax", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerEmail, "pelreria.dealeremail", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerWebSite, "pelreria.dealerwebsite", IonAPIConfigUIElement.ParameterType.TEXT);
            }
            else
            {
                // The "support" set binds ten boxes and leaves out fax, which matches the read
                // path that collapses m_GridFax.
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerName, "support.dealername", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerStreet1, "support.dealerstreet1", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerStreet2, "support.dealerstreet2", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerCity, "support.dealercity", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerState, "support.dealerstateprov", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerZipPostal, "support.dealerzippostal", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerCountry, "support.dealercountry", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerPhone, "support.dealerphone", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerEmail, "support.dealeremail", IonAPIConfigUIElement.ParameterType.TEXT);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtBoxCurrentDealerWebSite, "support.dealerwebsite", IonAPIConfigUIElement.ParameterType.TEXT);
            }
        }

        #endregion
    }
}
