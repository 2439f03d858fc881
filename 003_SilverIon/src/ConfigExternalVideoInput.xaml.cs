/*
 * Hosts the configuration panels for external video inputs: lighting preprocessing, encoder
 * instances and thumbnail preview for each component in the current context. A selection combo
 * chooses which component's panels are shown. SetComponentContext replaces the component list and
 * calls InitializeInternal. InitializeInternal builds one set of panels per component, but only
 * once the first component is present in the parameter cache. If the cache is not ready yet, the
 * ConfigParamsRetrieved subscription retries the build later. A shared lock and the m_Initialized
 * flag make the build happen once per context, until RemoveComponentContext clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Browser;
using System.Windows.Controls.Primitives;
using System.Windows.Resources;
using SilverIon.Resources;

namespace SilverIon
{
    /// <summary>
    /// The External Video In parameter control
    /// </summary>
    public partial class ConfigExternalVideoInput : UserControl
    {
        /// <summary>
        /// Panels keyed by full component name. InitializeInternal fills all three dictionaries for
        /// every component, and ComboControl_SelectionChanged looks them up by the selected item's
        /// Tag.
        /// </summary>
        private Dictionary<string, ConfigVideoInputLighting> m_ConfigLightingList;
        private Dictionary<string, ConfigVideoInputThumbnail> m_ConfigThumbnailList;
        private Dictionary<string, ConfigMultipleInstance> m_EncoderMultiInstanceList;
        /// <summary>
        /// Component names in the current context. Element 0 decides whether the cache is ready and
        /// which component's panels are shown first.
        /// </summary>
        private List<string> m_Components = new List<string>();

        /// <summary>
        /// Set once the panels are built, so later paramlist results do not rebuild them. Cleared
        /// only by RemoveComponentContext.
        /// </summary>
        private bool m_Initialized = false;
        /// <summary>
        /// Taken by both public methods and by InitializeInternal. C# locks are reentrant, so
        /// SetComponentContext can call the other two while already holding it.
        /// </summary>
        private object m_LockObject = new object();

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigExternalVideoInput()
        {
            InitializeComponent();

            // The dictionaries are created only inside this branch, so in design mode they stay
            // null and no events are wired.
            if (!UIController.InDesignMode(this))
            {
                m_ConfigExternalVideoSel.SectionTitle = Strings.CFG_SECTION_VIDEOIN_SELECTION;
                m_ConfigExternalVideoThumbnail.SectionTitle = Strings.CFG_SECTION_VIDEOIN_PREVIEW;
                m_ConfigExternalVideoPrepro.SectionTitle = Strings.CFG_SECTION_VIDEOIN_PREPROC;
                m_ConfigExternalEnc.SectionTitle = Strings.CFG_SECTION_VIDEOIN_ENCODER;

                this.m_ConfigLightingList = new Dictionary<string, ConfigVideoInputLighting>();
                this.m_EncoderMultiInstanceList = new Dictionary<string, ConfigMultipleInstance>();
                this.m_ConfigThumbnailList = new Dictionary<string, ConfigVideoInputThumbnail>();

                // Every section starts collapsed and stays hidden until InitializeInternal finds
                // the first component in the cache.
                m_ExternalVideoSelStackPanel.Visibility = System.Windows.Visibility.Collapsed;
                m_SVExternalVideoInput.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigExternalVideoThumbnail.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigExternalEnc.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigExternalVideoPrepro.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigExternalVideoSel.Visibility = System.Windows.Visibility.Collapsed;

                m_ConfigExternalEnc.Visible = false;
                m_ConfigExternalVideoPrepro.Visible = false;

                this.m_ConfigExternalVideoSelControl.ComboControl.SelectionChanged += new SelectionChangedEventHandler(ComboControl_SelectionChanged);
                // Lets InitializeInternal run again whenever a paramlist retrieval completes. This
                // covers a SetComponentContext call made before the component was in the cache.
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ParamlistResult);
            }
        }

        /// <summary>
        /// Set list of components for current parameter display
        /// </summary>
        public void SetComponentContext(string[] componentNames)
        {
            // Replacing the context is atomic with respect to the paramlist handler, which also
            // reaches InitializeInternal under this lock.
            lock (m_LockObject)
            {
                //if there are existing components, remove
                if (m_Components.Count > 0)
                {
                    // Removing the old names first clears the dictionaries, collapses the sections
                    // and resets m_Initialized. Without it, InitializeInternal would return early
                    // and keep the old panels.
                    RemoveComponentContext(m_Components.ToArray());
                }

                // Duplicate names stay twice in this list, but the dictionary indexers in
                // InitializeInternal overwrite, so both share one panel set.
                m_Components.AddRange(componentNames);
                InitializeInternal();
            }

        }

        /// <summary>
        /// Remove list of components for current parameter display
        /// </summary>
        public void RemoveComponentContext(string[] componentNames)
        {
            lock (m_LockObject)
            {
                foreach (string componentName in componentNames)
                {
                    if (m_ConfigLightingList.ContainsKey(componentName))
                    {
                        m_ConfigLightingList.Remove(componentName);
                    }
                    if (m_EncoderMultiInstanceList.ContainsKey(componentName))
                    {
                        m_EncoderMultiInstanceList.Remove(componentName);
                    }
                    if (m_ConfigThumbnailList.ContainsKey(componentName))
                    {
                        m_ConfigThumbnailList.Remove(componentName);
                    }
                    // List.Remove drops only the first matching entry, so a name added twice
                    // leaves one copy behind.
                    m_Components.Remove(componentName);
                }

                m_ExternalVideoSelStackPanel.Visibility = System.Windows.Visibility.Collapsed;
                m_SVExternalVideoInput.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigExternalVideoPrepro.Content = null;
                m_ConfigExternalVideoPrepro.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigExternalEnc.Content = null;
                m_ConfigExternalEnc.Visibility = System.Windows.Visibility.Collapsed;
                m_ConfigExternalVideoThumbnail.Content = null;
                m_ConfigExternalVideoThumbnail.Visibility = System.Windows.Visibility.Collapsed;
                // Tells the selection control to drop these names from its choices, matching the
                // emptied dictionaries.
                m_ConfigExternalVideoSelControl.RemoveComponentContext(componentNames);
                m_ConfigExternalVideoSel.Visibility = System.Windows.Visibility.Visible;
                // Forces the next InitializeInternal call to rebuild instead of returning early.
                m_Initialized = false;
            }
        }

        private void InitializeInternal()
        {
            lock (m_LockObject)
            {
                // If the first component is not cached yet, nothing is built and m_Initialized
                // stays false, so the next successful paramlist result retries.
                if ((m_Components.Count > 0) && IonAPIResult_Paramlist.IsComponentExistFromCache(m_Components[0]))
                {
                    if (m_Initialized)
                    {
                        return;
                    }

                    foreach (string componentName in m_Components)
                    {
                        // Each name must split into at least two tokens. For example,
                        // device:cam1.video yields device, cam1 and video, giving device:cam1 as
                        // the base for the profile parameter paths.
                        string[] tokens = componentName.Split(new char[] { ':', '.' }, StringSplitOptions.RemoveEmptyEntries);
                        string deviceWithInstanceName = string.Format("device:{0}", tokens[1]);

                        m_ConfigLightingList[componentName] = new ConfigVideoInputLighting(componentName);
                        // Three encoder instances (two H.264 and one MJPEG), each paired with a
                        // profile parameter path on the device, such as
                        // device:cam1.primaryh264profile.
                        m_EncoderMultiInstanceList[componentName] = new ConfigMultipleInstance(componentName,
                            Strings.CFG_SECTION_VIDEOIN_ENCODER_SELECTION,
                            new List<InstanceInformation>()
                        {
                            new InstanceInformation("h264_1", Strings.CFG_SECTION_VIDEOIN_H264HI, new ConfigVideoInputCompressionH264(componentName, "h264_1"), string.Format("{0}.primaryh264profile", deviceWithInstanceName)),
                            new InstanceInformation("h264_2", Strings.CFG_SECTION_VIDEOIN_H264LO, new ConfigVideoInputCompressionH264(componentName, "h264_2"), string.Format("{0}.secondaryh264profile", deviceWithInstanceName)),
                            new InstanceInformation("mjpeg_1", Strings.CFG_SECTION_VIDEOIN_MJPEG, new ConfigVideoInputCompressionMJPEG(componentName, "mjpeg_1"), string.Format("{0}.primarymjpegprofile", deviceWithInstanceName))
                        });
                        m_ConfigThumbnailList[componentName] = new ConfigVideoInputThumbnail(componentName);
                    }

                    m_ExternalVideoSelStackPanel.Visibility = System.Windows.Visibility.Visible;
                    m_SVExternalVideoInput.Visibility = System.Windows.Visibility.Visible;
                    // The first component's panels are shown by default, before any combo
                    // selection.
                    m_ConfigExternalVideoPrepro.Content = m_ConfigLightingList[m_Components[0]];
                    m_ConfigExternalVideoPrepro.Visibility = System.Windows.Visibility.Visible;
                    m_ConfigExternalEnc.Content = m_EncoderMultiInstanceList[m_Components[0]];
                    m_ConfigExternalEnc.Visibility = System.Windows.Visibility.Visible;
                    m_ConfigExternalVideoThumbnail.Content = m_ConfigThumbnailList[m_Components[0]];
                    m_ConfigExternalVideoThumbnail.Visibility = System.Windows.Visibility.Visible;
                    // Hands the names to the selection control; its combo's SelectionChanged then
                    // drives the panel swaps below.
                    m_ConfigExternalVideoSelControl.SetComponentContext(m_Components.ToArray());
                    m_ConfigExternalVideoSel.Visibility = System.Windows.Visibility.Visible;

                    m_Initialized = true;
                }
            }
        }

        private void ComboControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected item is used. Its Tag must be a component name that is
            // present in the cache, otherwise the panels are left unchanged.
            if (e.AddedItems.Count > 0)
            {
                ListBoxItem selectedItem = e.AddedItems[0] as ListBoxItem;
                if (selectedItem != null)
                {
                    string tagData = selectedItem.Tag as string;
                    if ((tagData != null) &&
                        (IonAPIResult_Paramlist.IsComponentExistFromCache(tagData)))
                    {

                        // Light prepro settings
                        if (m_ConfigLightingList.ContainsKey(tagData))
                        {
                            m_ConfigExternalVideoPrepro.Content = m_ConfigLightingList[tagData];
                            m_ConfigExternalVideoPrepro.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigExternalVideoPrepro.Visibility = System.Windows.Visibility.Collapsed;
                        }

                        // Encoder settings
                        if (m_EncoderMultiInstanceList.ContainsKey(tagData))
                        {
                            m_ConfigExternalEnc.Content = m_EncoderMultiInstanceList[tagData];
                            m_ConfigExternalEnc.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigExternalEnc.Visibility = System.Windows.Visibility.Collapsed;
                        }

                        // Thumbnail settings
                        if (m_ConfigThumbnailList.ContainsKey(tagData))
                        {
                            m_ConfigExternalVideoThumbnail.Content = m_ConfigThumbnailList[tagData];
                            m_ConfigExternalVideoThumbnail.Visibility = System.Windows.Visibility.Visible;
                        }
                        else
                        {
                            m_ConfigExternalVideoThumbnail.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        private void Configuration_ParamlistResult(IonAPIResult result)
        {
            // retrieval of all paramlist is complete
            IonAPIResult_Paramlist param = result as IonAPIResult_Paramlist;
            // Only a successful paramlist result with a non-empty context triggers a build;
            // InitializeInternal still checks the cache and the flag itself.
            if ((param != null) &&
                (param.ResultStatus == ION_API_RESULT_STATUS.OK) &&
                (m_Components.Count > 0))
            {
                InitializeInternal();
            }
        }

        private void ExternalVideoInput_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // Delta is positive when the wheel rolls away from the user, so subtracting scrolls
            // up. For example, offset 300 with Delta 120 gives 180.
            m_SVExternalVideoInput.ScrollToVerticalOffset(m_SVExternalVideoInput.VerticalOffset - e.Delta);
        }
    }
}
