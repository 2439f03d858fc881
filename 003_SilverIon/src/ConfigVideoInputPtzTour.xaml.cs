/*
 * Edits one PTZ tour, an ordered list of up to 32 steps that each pair a preset id with a
 * duration. The list is stored as text such as "3:10;5:20;" in a text box registered to the tour
 * attribute. Retrieving parameters parses that text into TourStep objects shown in the list box.
 * The buttons and the up-down controls rewrite the text from the list, and cancel re-parses the
 * last retrieved or saved snapshot. TourStep raises property-change notices so bound controls
 * follow edits to the preset and duration.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Text;
using System.ComponentModel;

namespace SilverIon
{
    public partial class ConfigVideoInputPtzTour : UserControl
    {

        #region Member variables

        /// <summary>
        /// Add refuses new steps at this count. Parsed or retrieved configs are not capped by it.
        /// </summary>
        private const int c_MaxPresetPerTour = 32;
        
        /// <summary>
        /// The last config text retrieved or saved successfully. Cancel restores the list from it.
        /// </summary>
        private string m_TourPresetConfig = string.Empty;
        /// <summary>
        /// Bound as the list box's ItemsSource, and it is the working copy every edit acts on.
        /// </summary>
        private SortableObservableCollection<TourStep> m_TourSteps = new SortableObservableCollection<TourStep>();

        private string m_VideoComponent;
        private int m_Id;

        #endregion

        private ConfigVideoInputPtzTour()
        {
            // prevent usage of the default parameterless constructor
        }

        public ConfigVideoInputPtzTour(string VideoComponent, int TourId)
        {
            m_Id = TourId;
            m_VideoComponent = VideoComponent;

            InitializeComponent();

            // translations
            m_lblPresetTourCfg.Text = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_TOUR_CFG;
            m_btnAddPreset.Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_TOUR_ADDPRESET;
            m_btnRemovePreset.Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_TOUR_REMOVEPRESET;

            // data bindings
            m_lstPresetTourSteps.ItemsSource = m_TourSteps;

            // generate attribute string for preset config and register to configuration manager
            string attributeName = string.Format("{0}.{1}{2}{3}", m_VideoComponent, "ptz", ".tour", m_Id.ToString());
            // Example: component "cam" with tour id 2 registers the text box for "cam.ptz.tour2".
            UIController.GetInstance().Configuration.RegisterUIElement_TextBox(m_txtPresetTourCfg, attributeName, IonAPIConfigUIElement.ParameterType.TEXT);

            // register events
            UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
            UIController.GetInstance().Configuration.ConfigCancel += new UIController_ConfigCancel_EventHandler(Configuration_ConfigCancel);
            UIController.GetInstance().Configuration.BeforeConfigSave += new UIController_BeforeConfigSave_EventHandler(Configuration_BeforeConfigSave);
            UIController.GetInstance().Configuration.AfterConfigSave += new UIController_AfterConfigSave_EventHandler(Configuration_AfterConfigSave);
        }

        #region Event handlers

        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            // The snapshot must be taken before parsing, because parsing reads only
            // m_TourPresetConfig and not the text box.
            m_TourPresetConfig = m_txtPresetTourCfg.Text;
            ParseTourPresetConfig();
        }

        void Configuration_ConfigCancel()
        {
            // Clearing the selection first means no step stays selected after the list is rebuilt
            // from the snapshot.
            m_lstPresetTourSteps.SelectedIndex = -1;            
            ParseTourPresetConfig();
        }

        void Configuration_BeforeConfigSave()
        {
            // reset list of selected presets to avoid confusion
            m_lstPresetTourSteps.SelectedIndex = -1;
            // Rebuilds the text from the list so the save writes the current order and values.
            UpdateTourPresetConfig();
        }

        void Configuration_AfterConfigSave(bool success, string message, bool ignoreNetworkRedirectSettings)
        {
            if (success)
            {
                // A failed save keeps the old snapshot, so a later cancel still restores the last
                // good config.
                m_TourPresetConfig = m_txtPresetTourCfg.Text;
            }
        }

        private void OnNumericUpDownValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // A value change counts only when a step is selected, and then the whole text is
            // rebuilt from the list.
            if (m_lstPresetTourSteps.SelectedIndex != -1)
            {
                m_txtPresetTourCfg.Text = string.Empty;
                UpdateTourPresetConfig();
            }
        }

        private void OnBtnMoveUpClick(object sender, RoutedEventArgs e)
        {
            int selectedIndex = m_lstPresetTourSteps.SelectedIndex;            
            // The first step cannot move up. For step i, it is removed and reinserted at i - 1,
            // then reselected there.
            if ((selectedIndex != -1) && (selectedIndex > 0))
            {
                TourStep tourstep = m_TourSteps.ElementAt(selectedIndex);
                m_TourSteps.RemoveAt(selectedIndex);
                m_TourSteps.Insert(selectedIndex - 1, tourstep);

                // refresh list
                m_lstPresetTourSteps.UpdateLayout();
                // The layout update comes before scrolling so the moved item is laid out before it
                // is brought into view.
                m_lstPresetTourSteps.ScrollIntoView(tourstep);
                m_lstPresetTourSteps.SelectedIndex = selectedIndex - 1;
                UpdateTourPresetConfig();
            }
        }

        private void OnBtnMoveDownClick(object sender, RoutedEventArgs e)
        {
            int selectedIndex = m_lstPresetTourSteps.SelectedIndex;

            if (selectedIndex != -1)
            {
                int maxIndex = m_TourSteps.Count - 1;

                // The last step cannot move down. Example: with 3 steps, index 2 is refused and
                // index 1 moves to 2.
                if (selectedIndex < maxIndex)
                {
                    TourStep tourstep = m_TourSteps.ElementAt(selectedIndex);
                    m_TourSteps.RemoveAt(selectedIndex);
                    m_TourSteps.Insert(selectedIndex + 1, tourstep);

                    // refresh list
                    m_lstPresetTourSteps.UpdateLayout();
                    m_lstPresetTourSteps.ScrollIntoView(tourstep);
                    m_lstPresetTourSteps.SelectedIndex = selectedIndex + 1;
                    UpdateTourPresetConfig();
                }
            }
        }

        private void OnBtnAddPresetClick(object sender, RoutedEventArgs e)
        {
            // New steps get preset 0 and duration 1, the lower bounds defined in TourStep.
            if (m_TourSteps.Count < c_MaxPresetPerTour)
            {
                TourStep tourstep = new TourStep();
                tourstep.PresetId = 0;
                tourstep.Duration = 1;

                m_TourSteps.Add(tourstep);

                // refresh list
                m_lstPresetTourSteps.UpdateLayout();
                m_lstPresetTourSteps.ScrollIntoView(tourstep);
                UpdateTourPresetConfig();
            }
        }

        private void OnBtnRemovePresetClick(object sender, RoutedEventArgs e)
        {
            int selectedIndex = m_lstPresetTourSteps.SelectedIndex;
            if (selectedIndex != -1)
            {
                // The selection is not moved to a neighbour after removal.
                m_TourSteps.RemoveAt(selectedIndex);
                UpdateTourPresetConfig();
            }
        }
        #endregion

        private void ParseTourPresetConfig()
        {
            // Example: "3:10;5:20;" becomes steps (3, 10) and (5, 20). An empty or missing config
            // gives an empty list.
            string[] tourSteps = m_TourPresetConfig.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            m_TourSteps.Clear();

            foreach (string tourStep in tourSteps)
            {
                string[] tourData = tourStep.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                // Entries without exactly two parts, such as "7" or "1:2:3", are dropped. Values
                // are not clamped to TourStep's ranges.
                if (tourData.Length == 2)
                {
                    TourStep newTourStep = new TourStep();
                    newTourStep.PresetId = Convert.ToInt32(tourData[0]);
                    newTourStep.Duration = Convert.ToInt32(tourData[1]);

                    m_TourSteps.Add(newTourStep);
                }
            }

            // refresh list
            m_lstPresetTourSteps.UpdateLayout();
        }

        private void UpdateTourPresetConfig()
        {
            StringBuilder presetTourConfig = new StringBuilder();

            // construct new config from the ordering in ListBox
            foreach (TourStep step in m_TourSteps)
            {
                // Each step adds "preset:duration;", so the text always ends in ';' and an empty
                // list gives an empty string.
                presetTourConfig.Append(string.Format("{0}:{1};", step.PresetId, step.Duration));
            }

            m_txtPresetTourCfg.Text = presetTourConfig.ToString();
        }

    }

    /// <summary>
    /// One tour step. Its bounds are exposed as read-only properties, and the setters neither clamp
    /// nor validate.
    /// </summary>
    public class TourStep : INotifyPropertyChanged
    {

        #region Member variables
        /// <summary>
        /// Presets run from 0 to 31 and durations from 1 to 60 seconds.
        /// </summary>
        private const int c_MinimumPresetId = 0;
        private const int c_MaximumPresetId = 31;
        private const int c_MinimumDuration = 1;
        private const int c_MaximumDuration = 60;

        private int m_PresetId = c_MinimumDuration;
        private int m_Duration = c_MinimumDuration;
        #endregion

        #region Constructors
        public TourStep()
        {
        }
        #endregion

        #region Properties

        public int PresetId
        {
            get
            {
                return m_PresetId;
            }

            set
            {
                // Setting a value always raises PropertyChanged, even when the value is unchanged.
                m_PresetId = value;
                NotifyPropertyChanged("PresetId");
            }
        }

        public int MinimumPresetId
        {
            get 
            {
                return c_MinimumPresetId;
            }
        }

        public int MaximumPresetId
        {
            get 
            { 
                return c_MaximumPresetId; 
            }
        }

        public int Duration
        {
            get
            {
                return m_Duration;
            }

            set
            {
                m_Duration = value;
                NotifyPropertyChanged("Duration");
            }
        }

        public int MinimumDuration
        {
            get 
            {
                return c_MinimumDuration;
            }
        }

        public int MaximumDuration
        { 
            get 
            { 
                return c_MaximumDuration; 
            } 
        }

        /// <summary>
        /// Localized label text returned by every instance, so a bound item template can show it
        /// beside the values.
        /// </summary>
        public string PresetString 
        { 
            get 
            {
                return SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_TOUR_PRESET;
            } 
        }

        public string SecondString 
        { 
            get 
            {
                return SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_PTZ_TOUR_SECONDS;
            } 
        }

        #endregion

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            // The null check covers the case where nothing has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

    }

}
