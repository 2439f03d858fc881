/*
 * Fills the audio input drop-down from the device's audioinput_ component names the first time a
 * parameter list arrives, and selects the first entry when nothing is selected. Outside the
 * designer, the constructor sets the label and hooks both the configuration retrieval event and
 * Loaded. Whichever of the two runs while items exist sets the default. Each item shows a
 * localized name and carries the raw component name in Tag, which other code reads through
 * ComboControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverIon
{
    public partial class ConfigAudioInputSelect : UserControl
    {
        #region Delegate and Handlers


        #endregion

        #region Public Methods
        public ConfigAudioInputSelect()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                m_lblAudioInput.Text = SilverIon.Resources.Strings.CFG_SECTION_AUDIOIN_SELECT;

                // The handler stays subscribed for the control's lifetime, but it fills the list
                // only on the first retrieval that returns any audioinput_ names.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);

                Loaded += new RoutedEventHandler(ConfigAudioInputSelect_Loaded);
            }
        }
        #endregion

        #region Event Handlers
        void ConfigAudioInputSelect_Loaded(object sender, RoutedEventArgs e)
        {
            // The default is identity
            try
            {
                // If the list is still empty here, the fill below sets the same default later; any
                // exception from the assignment is swallowed.
                if (m_AudioInputCombo.SelectedIndex == -1)
                    m_AudioInputCombo.SelectedIndex = 0;
            }
            catch { }
        }

        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramResult = result as IonAPIResult_Paramlist;
            if (paramResult != null)
            {
                string[] namelist = paramResult.ComponentNames("audioinput_", true);
                if (namelist != null && namelist.Length > 0)
                {
                    // Later retrievals leave the list as built, so a selection the user already
                    // made is kept.
                    if (m_AudioInputCombo.Items.Count > 0)
                    {
                        // Already filled. The first time.
                        return;
                    }

                    // We need to sort from board 0: input:0 .. input:2, then for board 1: input:0, 1, 2 etc
                    // to know if a board is present, we await a component for that board id
                    List<ComponentInfo> list = new List<ComponentInfo>(namelist.Length);
                    for (int index = 0; index < namelist.Length; index++)
                    {
                        // The part count picks the case. "audioinput_2:1" gives three parts, so
                        // Instance is 2 and Board is 1. "audioinput_2" gives two parts, meaning
                        // board 0, instance 2. A name with neither separator gives one part and
                        // becomes the "none" entry. A non-numeric part makes Convert.ToInt32 throw
                        // out of the handler.
                        string[] items = namelist[index].Split(new char[] { '_', ':' });

                        ComponentInfo info = new ComponentInfo();
                        info.Component = namelist[index];

                        switch (items.Length)
                        {
                            case 0:  
                            case 1: 
                                info.Board = 0;
                                info.Instance = 0;
                                info.UIName = SilverIon.Resources.Strings.AUDIO_INPUT_NONE;
                                break;

                            case 2:  
                                info.Board = 0;
                                info.Instance = Convert.ToInt32(items[1]);
                                info.UIName = String.Format(SilverIon.Resources.Strings.AUDIO_BOARD0_INPUTX, items[1]);
                                break;
                            case 3: 
                                info.Board = Convert.ToInt32(items[2]);
                                info.Instance = Convert.ToInt32(items[1]);
                                info.UIName = String.Format(SilverIon.Resources.Strings.AUDIO_BOARDY_INPUTX, items[1], items[2]);
                                break;
                        }

                        list.Add(info);
                    }

                    list.Sort( 
                        delegate(ComponentInfo a, ComponentInfo b)
                        {
                            // Board outweighs instance by a factor of 100. Comparing board 1
                            // instance 0 with board 0 instance 2 gives 100*1 + (0-2) = 98, which
                            // is positive, so the board-0 input sorts first.
                            return (100 * (a.Board - b.Board) + (a.Instance - b.Instance));
                        } 
                    );                            

                    // Fill the input (for all cams)
                    foreach (ComponentInfo info in list)
                    {
                        ComboBoxItem next = new ComboBoxItem();
                        next.Content = info.UIName;
                        // Tag keeps the full component name that a selection maps back to; Content
                        // is only display text.
                        next.Tag = info.Component;

                        m_AudioInputCombo.Items.Add(next);
                    }

                    // The default is identity
                    try
                    {
                        // Same default as the Loaded handler, for when Loaded ran before any items
                        // existed.
                        if (m_AudioInputCombo.SelectedIndex == -1)
                            m_AudioInputCombo.SelectedIndex = 0;
                    }
                    catch { }
                }
            }
        }
        #endregion

        #region Public Properties

        public ComboBox ComboControl
        {
            get { return m_AudioInputCombo; }
        }

        #endregion
    }
}
