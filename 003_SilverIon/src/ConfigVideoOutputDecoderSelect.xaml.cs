/*
 * Lists the H.264 decoders under one video output component as "Decoder N" entries and rebuilds
 * the list each time configuration parameters arrive, keeping the selected position. Logout
 * empties the list, and Loaded selects the first item when none is selected. Each item's Tag holds
 * the full decoder component name, which other code reaches through ComboControl.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigVideoOutputDecoderSelect : UserControl
    {
        #region Delegate and Handlers


        #endregion

        #region Private Variables

        string m_Component;

        #endregion

        #region Public Methods
        public ConfigVideoOutputDecoderSelect(string component)
        {
            InitializeComponent();

            m_Component = component;

            if (!UIController.InDesignMode(this))
            {
                m_lblVideoDecoder.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOOUT_DECODER_SELECT;

                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);

                Loaded += new RoutedEventHandler(ConfigVideoOutputSelect_Loaded);

                UIController.GetInstance().Security.UserLoggedOut += new UIController_UserLoggedOut_EventHandler(Security_UserLoggedOut);
            }
        }
        #endregion

        #region Event Handlers
        void Security_UserLoggedOut()
        {
            // Emptied on logout; the next parameter retrieval fills it again.
            m_VideoDecoderCombo.Items.Clear();
        }

        void ConfigVideoOutputSelect_Loaded(object sender, RoutedEventArgs e)
        {
            // The default is identity
            try
            {
                if (m_VideoDecoderCombo.SelectedIndex == -1)
                    m_VideoDecoderCombo.SelectedIndex = 0;
            }
            catch { }
        }

        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            // The result is only checked for its type; the names come from the static
            // SubComponentNames lookup for this component.
            if (result is IonAPIResult_Paramlist)
            {
                string cname = this.m_Component + ".h264_";
                string[] namelist = IonAPIResult_Paramlist.SubComponentNames(this.m_Component, "h264_", true);
                string[] decoderId = new string[namelist.Length];
                // Labels are later sorted as text, so "Decoder 10" lands before "Decoder 2".
                for (int index = 0; index < namelist.Length; index++)
                {
                    // Removing the prefix leaves the decoder number. For component "C", the name
                    // "C.h264_3" loses the 7 characters of "C.h264_" and becomes the label
                    // "Decoder 3".
                    string trim = namelist[index].Remove(0, cname.Length);
                    decoderId[index] = "Decoder " + trim;
                }
                // The labels are sorted with namelist alongside, so each label keeps its own
                // name's Tag; the lists keep the same length.
                Array.Sort(decoderId, namelist);

                // The prior selection is kept by position, not by Tag, so it points at a different
                // decoder if the list changes order or length; an index past the new end is
                // clamped to the last item.
                int save = m_VideoDecoderCombo.SelectedIndex;
                // An index of 3 with two decoders becomes 1. An empty result turns any selection
                // into -1, leaving nothing selected, and an unselected list stays at -1.
                if (save >= namelist.Length)
                    save = namelist.Length - 1;

                m_VideoDecoderCombo.Items.Clear();
                for (int index = 0; index < namelist.Length; index++)
                {
                    ComboBoxItem next = new ComboBoxItem();
                    next.Content = decoderId[index];
                    next.Tag = namelist[index];

                    m_VideoDecoderCombo.Items.Add(next);
                }

                m_VideoDecoderCombo.SelectedIndex = save;
            }
        }
        #endregion

        #region Public Properties

        public ComboBox ComboControl
        {
            get { return m_VideoDecoderCombo; }
        }

        #endregion
    }
}
