/*
 * Fills the audio output selection combo from the first parameter-list result that carries audio
 * output names, and exposes the combo so a parent can react to selections. Each item shows a
 * localized board and output label and stores the raw component name in its Tag. Once filled, the
 * list is not rebuilt, and the first item is selected when the list is filled or when the control
 * loads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigAudioOutputSelect
    {
        public ConfigAudioOutputSelect()
        {
            InitializeComponent();
            if (!UIController.InDesignMode(this))
            {
                m_lblAudioOutput.Text = Strings.CFG_SECTION_AUDIOOUT_SELECT;
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
                Loaded += new RoutedEventHandler(ConfigAudioOutputSelect_Loaded);
            }
        }

        /// <summary>
        /// Any exception here is swallowed, so a load that happens before the items exist leaves
        /// the combo unselected, and selection is left to Configuration_ConfigParamsRetrieved.
        /// </summary>
        void ConfigAudioOutputSelect_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_AudioOutputCombo.SelectedIndex == -1)
                {
                    m_AudioOutputCombo.SelectedIndex = 0;
                }
            }
            catch
            {
            }
        }

        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramlist = result as IonAPIResult_Paramlist;
            if (paramlist != null)
            {
                string[] audioOutputNames = paramlist.ComponentNames("audiooutput_", true);
                if (audioOutputNames == null || audioOutputNames.Length == 0) return;
                // The combo is filled only once; later results with audio output names are
                // ignored.
                if (m_AudioOutputCombo.Items.Count > 0) return;

                List<ComponentInfo> list = new List<ComponentInfo>(audioOutputNames.Length);
                for (int i = 0; i < audioOutputNames.Length; i++)
                {
                    // Splitting only on '_' and ':' gives three parts for "audiooutput_2:1"
                    // (instance 2, board 1) and two for "audiooutput_3" (instance 3, board 0). A
                    // name with neither separator becomes the "none" entry, and a name with more
                    // parts matches no case and gets only its Component set.
                    string[] parts = audioOutputNames[i].Split(new char[] { '_', ':' });
                    ComponentInfo info = default(ComponentInfo);
                    info.Component = audioOutputNames[i];
                    switch (parts.Length)
                    {
                        case 0:
                        case 1:
                            info.Board = 0;
                            info.Instance = 0;
                            info.UIName = Strings.AUDIO_OUTPUT_NONE;
                            break;
                        case 2:
                            info.Board = 0;
                            info.Instance = Convert.ToInt32(parts[1]);
                            info.UIName = string.Format(Strings.AUDIO_BOARD0_OUTPUTX, parts[1]);
                            break;
                        case 3:
                            info.Board = Convert.ToInt32(parts[2]);
                            info.Instance = Convert.ToInt32(parts[1]);
                            info.UIName = string.Format(Strings.AUDIO_BOARDY_OUTPUTX, parts[1], parts[2]);
                            break;
                    }
                    list.Add(info);
                }
                // Items are ordered by board first and then by instance, using 100 times the board
                // difference plus the instance difference; "audiooutput_2" (board 0, instance 2)
                // against "audiooutput_1:1" (board 1, instance 1) gives -100 + 1 = -99, so the
                // board 0 item comes first.
                list.Sort((a, b) => (100 * (a.Board - b.Board)) + (a.Instance - b.Instance));
                foreach (ComponentInfo info in list)
                {
                    ComboBoxItem item = new ComboBoxItem();
                    item.Content = info.UIName;
                    // The Tag carries the raw component name, which the parent uses as the key to
                    // its panel dictionaries.
                    item.Tag = info.Component;
                    m_AudioOutputCombo.Items.Add(item);
                }

                try
                {
                    // Selecting the first item raises SelectionChanged, which lets a parent
                    // subscribed through ComboControl show that output's panels.
                    if (m_AudioOutputCombo.SelectedIndex == -1)
                    {
                        m_AudioOutputCombo.SelectedIndex = 0;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Exposed so a containing view can subscribe to SelectionChanged and read the item Tags.
        /// </summary>
        public ComboBox ComboControl
        {
            get
            {
                return m_AudioOutputCombo;
            }
        }
    }
}
