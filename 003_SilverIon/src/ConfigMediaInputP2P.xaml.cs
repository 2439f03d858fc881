/*
 * Builds the configuration panel for one input component's point-to-point stream and binds its
 * controls to parameters whose keys start with the component name. The constructor picks a layout
 * from substrings of that name. Serial-port inputs show a notice and hide the encoder choice.
 * Audio inputs hide both. Every other input fills the encoder combo from the component's H.26x and
 * MJPEG subcomponents, read through IonAPIResult_Paramlist. All binding goes through
 * UIController's configuration object and is skipped in design mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SilverIon.Resources;

namespace SilverIon
{
    public partial class ConfigMediaInputP2P : UserControl
    {
        /// <summary>
        /// This constructor is private and empty: it skips InitializeComponent and every
        /// registration, so code outside the class has to pass a component name.
        /// </summary>
        ConfigMediaInputP2P()
            : base()
        {
        }

        /// <summary>
        /// Full component name, used as the prefix of every parameter key, as in name + ".enabled".
        /// </summary>
        private string m_Component;

        public ConfigMediaInputP2P(string componentName)
            : base()
        {
            this.InitializeComponent();

            m_Component = componentName;
            if (!UIController.InDesignMode(this))
            {
                this.m_chkEnabled.Content = Strings.CFG_SECTION_P2P_ENABLED;
                this.m_lblDescription.Text = Strings.CFG_SECTION_P2P_DESCRIPTION;
                this.m_lblEncoder.Text = Strings.CFG_SECTION_P2P_ENCODER;
                this.m_lblDstIP.Text = Strings.CFG_SECTION_P2P_DSTIP;
                this.m_lblDstPort.Text = Strings.CFG_SECTION_P2P_DSTPORT;

                if (componentName.Contains("serialport_"))
                {
                    m_lblNotice.Text = Strings.CFG_SECTION_P2P_SERIALNOTICE;
                    m_EncoderGrid.Visibility = Visibility.Collapsed;
                }
                else if (componentName.Contains("audioinput_"))
                {
                    m_NoticeGrid.Visibility = Visibility.Collapsed;
                    m_EncoderGrid.Visibility = Visibility.Collapsed;
                }
                else
                {
                    // components[0] is the text before the first dot. The subcomponent names are
                    // then cut to the part after their own first dot, so "x.h264_2" becomes
                    // "h264_2".
                    String[] components = m_Component.Split(new char[] { '.' });
                    String[] subComps = IonAPIResult_Paramlist.SubComponentNames(components[0], "h26", true);
                    for (int i = 0; i < subComps.Count(); i++)
                    {
                        subComps[i] = subComps[i].Split(new char[] { '.' })[1];
                    }
                    // Sorts by the number after the first underscore, so "h264_10" comes after
                    // "h264_2" rather than before it as plain string order would put it. int.Parse
                    // throws if that part is missing or not numeric.
                    subComps = subComps.OrderBy((s)=>
                    {
                        return int.Parse(s.Split(new char[]{'_'})[1]);
                    }).ToArray<String>();
                    String[] subCompsJPEG = IonAPIResult_Paramlist.SubComponentNames(components[0], "mjpeg_", true);
                    for (int i = 0; i < subCompsJPEG.Count(); i++)
                    {
                        subCompsJPEG[i] = subCompsJPEG[i].Split(new char[] { '.' })[1];
                    }
                    subCompsJPEG = subCompsJPEG.OrderBy((s)=>
                    {
                        return int.Parse(s.Split(new char[]{'_'})[1]);
                    }).ToArray<String>();

                    // Slots 0 and 1 hold the H.26x display names and slot 2 holds the MJPEG one.
                    String[] customNames = new String[3];
                    // This needs one "mjpeg_" subcomponent, or the indexing throws. Only the two
                    // lowest-numbered H.26x streams (fewer if the input has fewer) and the
                    // lowest-numbered MJPEG stream are offered.
                    for (int i = 0; i < subComps.Length && i < 2; i++)
                    {
                        customNames[i] = IonAPIResult_Paramlist.AttributeFromCache(components[0] + "." + subComps[i] + ".customname").Value;
                    }
                    customNames[2] = IonAPIResult_Paramlist.AttributeFromCache(components[0] + "." + subCompsJPEG[0] + ".customname").Value;

                    for (int i = 0; i < subComps.Count(); i++)
                    {
                        // Reduces each name to its index, so "h264_2" becomes "2"; these indices
                        // become the map keys below.
                        subComps[i] = subComps[i].Split(new char[] { '_' })[1];
                    }
                    for (int i = 0; i < subCompsJPEG.Count(); i++)
                    {
                        subCompsJPEG[i] = subCompsJPEG[i].Split(new char[] { '_' })[1];
                    }                   
                    
                    // Keys are the stream indices and values are the custom display names. Two
                    // streams with the same index would make Add throw.
                    Dictionary<String, String> map = new Dictionary<string, String>();
                    for (int i = 0; i < subComps.Length && i < 2; i++)
                    {
                        map.Add(subComps[i], customNames[i]);
                    }
                    map.Add(subCompsJPEG[0], customNames[2]);

                    m_NoticeGrid.Visibility = Visibility.Collapsed;

                    // Here the combo is bound to ".srcvideosourceindex" with the index-to-name
                    // map, and the notice grid is hidden only in this branch.
                    UIController.GetInstance().Configuration.RegisterUIElement_ComboBox(this.m_cboEncoder, m_Component + ".srcvideosourceindex", map);
                }

                // These four bindings apply to every input kind; the checkbox maps to the strings
                // "True" and "False".
                UIController.GetInstance().Configuration.RegisterUIElement_CheckBox(this.m_chkEnabled, m_Component + ".enabled", "True", "False");
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtDescription, m_Component + ".description", IonAPIConfigUIElement.ParameterType.TEXT);                
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtDstIP, m_Component + ".dstaddress", IonAPIConfigUIElement.ParameterType.IPADDRESS);
                UIController.GetInstance().Configuration.RegisterUIElement_TextBox(this.m_txtDstPort, m_Component + ".dstport", IonAPIConfigUIElement.ParameterType.TEXT);
            }
        }
    }
}
