/*
 * A diagnostics panel of input-pin and output-relay controls, one per board index. The constructor
 * creates a hidden DiagIO for each board index in both sections. The Loaded handler hides sections
 * whose product feature is off and requests pin and relay configuration if it has not been
 * fetched. Configuration results then reveal the control of each board that has at least one pin
 * or relay, while the pre-retrieval event and the Loaded check hide the loading text once data is
 * present or no request is needed.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Resources;

namespace SilverIon
{
    public partial class WindowDiagnostics : UserControl
    {
        /// <summary>
        /// Keyed by board index from 0 to MAX_BOARD_COUNT - 1 and fully filled in the constructor,
        /// so the result handler can index any board in that range.
        /// </summary>
        Dictionary<int, DiagIO> m_DiagInputList;
        Dictionary<int, DiagIO> m_DiagOutputList;

        public WindowDiagnostics()
        {
            InitializeComponent();

            if (!UIController.InDesignMode(this))
            {
                this.Loaded += new RoutedEventHandler(WindowDiagnostics_Loaded);

                // Panel tittle
                m_lblWindowTitle.WindowTitle = SilverIon.Resources.Strings.CFG_SECTION_DIAG;
                m_lblWelcome.Text = SilverIon.Resources.Strings.IO_HEADER;
                m_Loading.Text = SilverIon.Resources.Strings.CFG_LOADING;

                m_InputsStatus.SectionTitle = SilverIon.Resources.Strings.DIAG_IO_INPUT_TITLE;
                m_OutputsStatus.SectionTitle = SilverIon.Resources.Strings.DIAG_IO_OUTPUT_TITLE;

                // Cretae a first control for inputs, hidden by default
                m_DiagInputList = new Dictionary<int, DiagIO>();
                for (int i = 0; i < IonAPIConstants.MAX_BOARD_COUNT; i++)    // NOTE:  Must use 0 based index because # of buttons shown are based upon instance
                {
                    m_DiagInputList[i] = new DiagIO(i, DiaIoType.Input);
                    m_DiagInputList[i].Visibility = Visibility.Collapsed;
                    m_DiagInputList[i].HorizontalAlignment = HorizontalAlignment.Left;
                    // Controls are added in board order, so the visible ones appear sorted by
                    // board.
                    m_InputsPanel.Children.Add(m_DiagInputList[i]);
                }

                // Cretae a first control for outpus, hidden by default
                m_DiagOutputList = new Dictionary<int, DiagIO>();
                for (int i = 0; i < IonAPIConstants.MAX_BOARD_COUNT; i++)    // NOTE:  Must use 0 based index because # of buttons shown are based upon instance
                {
                    m_DiagOutputList[i] = new DiagIO(i, DiaIoType.Output);
                    m_DiagOutputList[i].Visibility = Visibility.Collapsed;
                    m_DiagOutputList[i].HorizontalAlignment = HorizontalAlignment.Left;
                    m_OutputsPanel.Children.Add(m_DiagOutputList[i]);
                }

                UIController.GetInstance().Configuration.ConfigParamsRetrieved +=
                    new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);

                UIController.GetInstance().Configuration.PreConfigParamsRetrieved +=
                    new IonAPIDispatcher_ResultHandler(Configuration_PreConfigParamsRetrieved);
            }
        }

        void WindowDiagnostics_Loaded(object sender, RoutedEventArgs e)
        {
            if (!IonAPIConfiguration.IsProductFeatureEnabled("input.pin"))
                m_InputsStatus.Visibility = Visibility.Collapsed;
            if (!IonAPIConfiguration.IsProductFeatureEnabled("output.relay"))
                m_OutputsStatus.Visibility = Visibility.Collapsed;

            var configRequested = false;
            // A fetch happens only when the schema knows pins or relays and at least one of the
            // two wildcards is not yet retrieved; both are then requested in a single call.
            if (IonAPIController.GetInstance().Configuration.IsSchemaComponentExist("inputpin_[index]") ||
                IonAPIController.GetInstance().Configuration.IsSchemaComponentExist("outputrelay_[index]"))
            {
                if(!IonAPIController.GetInstance().Configuration.IsComponentRetreived("inputpin_*:*.*", true) ||
                    !IonAPIController.GetInstance().Configuration.IsComponentRetreived("outputrelay_*:*.*", true))
                {
                    UIController.GetInstance().Configuration.GetConfigForComponent("inputpin_*:*.*,outputrelay_*:*.*");
                    configRequested = true;
                }
            }

            // With no request outstanding, the loading text is hidden at once; otherwise it stays
            // until a result arrives.
            if (!configRequested)
                m_Loading.Visibility = Visibility.Collapsed;
        }

        void Configuration_PreConfigParamsRetrieved(IonAPIResult result)
        {
            // Either check alone hides the loading text: as soon as pins or relays exist in the
            // schema and have been retrieved, the panel counts as loaded.
            if (IonAPIController.GetInstance().Configuration.IsSchemaComponentExist("inputpin_[index]") &&
                IonAPIController.GetInstance().Configuration.IsComponentRetreived("inputpin_*:*.*", true))
                m_Loading.Visibility = Visibility.Collapsed;
            if (IonAPIController.GetInstance().Configuration.IsSchemaComponentExist("outputrelay_[index]") &&
                IonAPIController.GetInstance().Configuration.IsComponentRetreived("outputrelay_*:*.*", true))
                m_Loading.Visibility = Visibility.Collapsed;
        }

        void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramRes = result as IonAPIResult_Paramlist;
            // Results of other types, and results without pins or relays, leave every control as
            // it is.
            if (paramRes != null)
            {
                // Cache and parse any inputpin entry
                paramRes.ComponentNames("inputpin_", true);

                for (int inst = 0; inst < IonAPIConstants.MAX_BOARD_COUNT; inst++)
                {
                    for (int pin = 1; pin <= IonAPIConstants.MAX_IO_INPUT_COUNT; pin++)
                    {
                        // Board 0 uses unqualified keys, so pin 3 is "inputpin_3" on board 0 and
                        // "inputpin_3:2" on board 2. The first pin found shows that board's
                        // control and ends the probe; nothing collapses a shown control again, so
                        // a board stays visible even if a later result lacks it.
                        string pinsKey = "inputpin_" + pin.ToString() + (inst == 0 ? "" : ":" + inst.ToString());

                        if (paramRes.HasComponent(pinsKey))
                        {
                            m_DiagInputList[inst].Visibility = Visibility.Visible;
                            break;
                        }
                    }

                    for (int relay = 1; relay <= IonAPIConstants.MAX_IO_OUTPUT_COUNT; relay++)
                    {
                        // Relays are probed the same way, from 1 to MAX_IO_OUTPUT_COUNT, stopping
                        // at the first relay that exists for this board.
                        string relaysKey = "outputrelay_" + relay.ToString() + (inst == 0 ? "" : ":" + inst.ToString());

                        if (paramRes.HasComponent(relaysKey))
                        {
                            m_DiagOutputList[inst].Visibility = Visibility.Visible;
                            break;
                        }
                    }
                }               
            }
        }

        // Help to solve mouse wheel on the scroll viewer
        private void ScrollViewer_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            ((ScrollViewer)sender).ScrollToVerticalOffset(
                 ((ScrollViewer)sender).VerticalOffset - e.Delta);
        }
    }
}
