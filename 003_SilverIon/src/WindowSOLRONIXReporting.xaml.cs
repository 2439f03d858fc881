/*
 * Lets the user choose report type, format, period, detail level, ordering and devices, and sends
 * the choices as a string dictionary to the reporting dispatcher. The constructor fills the labels
 * and combo boxes, and their item order is what the generate handler maps by SelectedIndex. On
 * Loaded, a unit query fills the bus filter panel with BusEntry controls sorted by name. The
 * selection-changed handlers show or hide the period, detail-level and device areas. Generate
 * builds the dictionary, disables itself, subscribes a one-shot result handler and calls
 * BuildReport. That handler re-enables the button and shows either a link to the report URL or a
 * failure text.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Text;
using System.Globalization;

namespace SilverIon
{
    //
    // Device Maintenance Reporting View
    //
    public partial class WindowSOLRONIXReporting : UserControl
    {
        //
        // Constructor
        public WindowSOLRONIXReporting()
        {
            this.InitializeComponent();

            // In the designer, the constructor stops right after InitializeComponent. The resource
            // strings, defaults and the Loaded handler, which reaches the dispatcher, are then
            // never set up.
            if (UIController.InDesignMode(this))
            {
                return;
            }

            // Set the text from the resource strings.
            m_lblWindowTitle.WindowTitle = SilverIon.Resources.Strings.CFG_SECTION_REPORTING;
            m_lblReporting.Text = SilverIon.Resources.Strings.REPORTING_HEADER;
            m_sectionReport.SectionTitle = SilverIon.Resources.Strings.REPORTING_SELECTION;
            m_lblReportType.Text = SilverIon.Resources.Strings.REPORTING_REPORTTYPE;
            m_lblReportFormat.Text = SilverIon.Resources.Strings.REPORTING_REPORTFORMAT;
            m_sectionReportParams.SectionTitle = SilverIon.Resources.Strings.REPORTING_REPORTPARAMS;
            m_lblStartTime.Text = SilverIon.Resources.Strings.REPORTING_STARTDATE;
            m_lblEndTime.Text = SilverIon.Resources.Strings.REPORTING_ENDTIME;
            m_lblDetailLevel.Text = SilverIon.Resources.Strings.REPORTING_DETAILLEVEL;
            m_btnRefresh.Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_REFRESH;
            m_lblOrderBy.Text = SilverIon.Resources.Strings.REPORTING_ORDERBY;
            m_btnGenerateReport.Content = SilverIon.Resources.Strings.BTN_GENERATEREPORT;
            m_hlViewReport.Content = String.Empty;

            // Set default start and end times.
            m_dateStart.SelectedDate = DateTime.Now.Subtract(new TimeSpan(7 /* Days */, 0, 0, 0));
            // The pickers start seven days back from now, while the text boxes span today minus
            // six days at 00:00 to today at 23:59:59. For example, on the 10th the start picker
            // shows the 3rd and the start text shows the 4th. The generate handler reads only the
            // pickers; these text boxes are not read there.
            m_dateEnd.SelectedDate = DateTime.Now;
            m_txtStartTime.Text = DateTime.Today.AddDays(-6.0D).ToString("G");
            m_txtEndTime.Text = DateTime.Today.AddSeconds(
                86399	// secs in a day - 1sec, 23:59:59 on the end day
                ).ToString("G");

            // Set up the report type selector.
            m_cboReportType.Items.Add(SilverIon.Resources.Strings.REPORTTYPE_SYSTEMEVENTS);
            m_cboReportType.Items.Add(SilverIon.Resources.Strings.REPORTTYPE_AUDITS);
            m_cboReportType.Items.Add(SilverIon.Resources.Strings.REPORTTYPE_OPERATIONALEFFICIENCY);
            m_cboReportType.Items.Add(SilverIon.Resources.Strings.REPORTTYPE_OPERATIONALSTATUS);
            // Item order matters: indices 0 to 3 map to systemevents, auditevents,
            // operationalefficiency and operationalstatus in the generate handler. Reordering or
            // adding items here must be mirrored there.
            m_cboReportType.SelectedIndex = 0;

            // Set up the report formatter.
            m_cboReportFormat.Items.Add(SilverIon.Resources.Strings.REPORTFORMAT_PDF);
            m_cboReportFormat.Items.Add(SilverIon.Resources.Strings.REPORTFORMAT_CSV);
            // Index 0 maps to pdf and index 1 to csv when the report is generated.
            m_cboReportFormat.SelectedIndex = 0;

            // Set up the detail level entries.
            m_cboDetailLevel.Items.Add(SilverIon.Resources.Strings.REPORTDETAILLEVEL_FLEETAGGREGATE);
            m_cboDetailLevel.Items.Add(SilverIon.Resources.Strings.REPORTDETAILLEVEL_SYSTEM);
            m_cboDetailLevel.Items.Add(SilverIon.Resources.Strings.REPORTDETAILLEVEL_SYSTEMDETAILED);
            // The detail level is later matched by its displayed text against these same resource
            // strings, not by index.
            m_cboDetailLevel.SelectedIndex = 0;

            // Set up the order by entries.
            m_cboOrderBy.Items.Add(SilverIon.Resources.Strings.REPORTORDERBY_ONBOARDNAME_TIME);
            m_cboOrderBy.Items.Add(SilverIon.Resources.Strings.REPORTORDERBY_ONBOARDNAME_REVERSETIME);
            // Index 0 maps to NameTime and index 1 to NameReverseTime.
            m_cboOrderBy.SelectedIndex = 0;

            // Set up the device filter.
            this.Loaded += new RoutedEventHandler(WindowReporting_Loaded);
        }

        private void WindowReporting_Loaded(object sender, RoutedEventArgs e)
        {
            // Start refreshing the list of devices.
            RefreshDevices();
        }

        private void m_btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Force update the list of devices
            m_pnlBusFilter.Children.Clear();
            // Clearing here empties the panel straight away. The result handler clears it again
            // before adding the new entries.
            RefreshDevices();
        }

        /// <summary>
        /// Only a result of type IonAPIResult_QueryAllUnits fills the panel; any other result
        /// leaves it as it was. The handler is removed in both cases, so it runs once per
        /// RefreshDevices call.
        /// </summary>
        private void UnitManagement_QueryAllUnitsHandler(IonAPIResult result)
        {
            IonAPIResult_QueryAllUnits qauResult = result as IonAPIResult_QueryAllUnits;
            if (qauResult != null)
            {
                List<IonAPIUnit> unitList = new List<IonAPIUnit>(qauResult.UnitList());
                // string.Compare orders by name using the current culture, and a null name sorts
                // before any other name.
                unitList.Sort(CompareIonAPIUnit);

                m_pnlBusFilter.Children.Clear();
                foreach (IonAPIUnit unit in unitList)
                {
                    // The entry keeps its unit; the generate handler reads busEntry.Unit.Id from
                    // it.
                    BusEntry busEntry = new BusEntry(unit);
                    busEntry.Tag = unit;
                    busEntry.MouseLeftButtonDown +=new MouseButtonEventHandler(BusEntry_MouseLeftButtonDown);

                    m_pnlBusFilter.Children.Add(busEntry);
                }

            }

            UIController.GetInstance().UnitManagement.QueryAllUnitsHandler -= UnitManagement_QueryAllUnitsHandler;
        }

        private void BusEntry_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Check to see if the control button is pressed, and if it is not then we can uncheck all items
            if ((Keyboard.Modifiers & ModifierKeys.Control) == 0)
            {
                // The loop casts every child to BusEntry, so the panel must hold only BusEntry
                // controls or the cast throws.
                foreach (BusEntry busEntry in m_pnlBusFilter.Children)
                {
                    // Go through all items and uncheck
                    if (busEntry != sender) busEntry.Selected = false;
                }
            }
        }

        private void m_cboReportType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string selectedValue = m_cboReportType.SelectedValue as string;
            // The branch is chosen by comparing the displayed text with the resource strings, so
            // it follows the item text rather than its position.
            if (selectedValue == SilverIon.Resources.Strings.REPORTTYPE_OPERATIONALEFFICIENCY)
            {
                // Show detail level selector for operational efficiency. Start and End Time must remain
                // visible, too.
                m_grdDetailLevel.Visibility = Visibility.Visible;
                m_grdPeriod.Visibility = Visibility.Visible;                
            }
            else if (selectedValue == SilverIon.Resources.Strings.REPORTTYPE_OPERATIONALSTATUS)
            {
                // Show detail level selector, but hide Start/End Time for the Operational Status Report.
                m_grdDetailLevel.Visibility = Visibility.Visible;
                m_grdPeriod.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Hide detail level selector for other reports
                m_grdDetailLevel.Visibility = Visibility.Collapsed;
                m_grdPeriod.Visibility = Visibility.Visible;
            }
        }

        private void m_cboDetailLevel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string selectedValue = m_cboDetailLevel.SelectedValue as string;
            // A device list is needed only for the system detailed level; the other levels send
            // "*" for all devices.
            if (selectedValue == SilverIon.Resources.Strings.REPORTDETAILLEVEL_SYSTEMDETAILED)
            {
                // Show device list for system detailed
                m_grdDeviceSelection.Visibility = Visibility.Visible;
                m_btnRefresh.Visibility = Visibility.Visible;
            }
            else
            {
                // Hide device list otherwise
                m_grdDeviceSelection.Visibility = Visibility.Collapsed;
                m_btnRefresh.Visibility = Visibility.Collapsed;
            }
        }

        private void RefreshDevices()
        {
            // The handler is attached before the query is issued, so a result raised during the
            // call is not missed. The handler detaches itself when it runs.
            UIController.GetInstance().UnitManagement.QueryAllUnitsHandler += UnitManagement_QueryAllUnitsHandler;
            UIController.GetInstance().UnitManagement.QueryAllUnits(false);
        }

        static private int CompareIonAPIUnit(IonAPIUnit x, IonAPIUnit y)
        {
            // Compares with the current culture's rules, so name order can differ between locales.
            return string.Compare(x.Name, y.Name);
        }

        private void m_btnGenerateReport_Click(object sender, RoutedEventArgs e)
        {
            // Disable the generate report entry, and display the text for a generating a new report.

            m_hlViewReport.Content = "";
            m_hlViewReport.IsEnabled = false;

            // Normalize report format entry.
            string reportFormat;
            // Any unexpected index, including -1 when nothing is selected, falls back to pdf.
            switch (m_cboReportFormat.SelectedIndex)
            {
                case 0:
                    reportFormat = "pdf";
                    break;
                case 1:
                    reportFormat = "csv";
                    break;
                default:
                    reportFormat = "pdf";
                    break;
            }

            // Get the start and end times as DateTimes.
            if (!m_dateStart.SelectedDate.HasValue || !m_dateEnd.SelectedDate.HasValue)
            {
                return;
            }
            DateTime since = m_dateStart.SelectedDate.Value.Date;
            // Spans whole local days. For example, with start on the 3rd and end on the 10th,
            // since is the 3rd at 00:00:00.000 and until is the 10th at 23:59:59.999.
            DateTime until = m_dateEnd.SelectedDate.Value.Date.AddDays(1.0D).AddMilliseconds(-1);
            SOLRONIXReportOrderBy orderBy = SOLRONIXReportOrderBy.NameTime;
            // orderBy stays NameTime for any index other than 1.
            switch (m_cboOrderBy.SelectedIndex)
            {
                case 0:
                    orderBy = SOLRONIXReportOrderBy.NameTime;
                    break;
                case 1:
                    orderBy = SOLRONIXReportOrderBy.NameReverseTime;
                    break;
            }

            // Build the select dictionary
            Dictionary<string, string> selection = new Dictionary<string, string>();

            // These branches follow the combo's item order. The reporttype entry must be set here
            // because the check below reads it through the indexer.
            if(m_cboReportType.SelectedIndex == 0)
            {
                selection["reporttype"] = "systemevents";
            }
            else if(m_cboReportType.SelectedIndex == 1)
            {
                selection["reporttype"] = "auditevents";
            }
            else if(m_cboReportType.SelectedIndex == 2)
            {
                selection["reporttype"] = "operationalefficiency";
            }
            else if (m_cboReportType.SelectedIndex == 3)
            {
                selection["reporttype"] = "operationalstatus";
            }

            selection["reportformat"] = reportFormat;
            // Both bounds are converted from local time to UTC and formatted with the invariant
            // culture, so the text does not depend on the user's regional settings.
            selection["start"] = since.ToUniversalTime().ToString(System.Globalization.CultureInfo.InvariantCulture);
            selection["end"] = until.ToUniversalTime().ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The enum member's name is sent, that is "NameTime" or "NameReverseTime".
            selection["orderby"] = orderBy.ToString();
            // The detaillevel and devices keys are added only for the two operational report
            // types; the other types send neither.
            if (selection["reporttype"] == "operationalefficiency" ||
                selection["reporttype"] == "operationalstatus")
            {
                string detailLevel = m_cboDetailLevel.SelectedValue as string;
                if (detailLevel == SilverIon.Resources.Strings.REPORTDETAILLEVEL_FLEETAGGREGATE)
                {
                    selection["detaillevel"] = "fleetaggregate";
                    selection["devices"] = "*";
                }
                else if (detailLevel == SilverIon.Resources.Strings.REPORTDETAILLEVEL_SYSTEM)
                {
                    selection["detaillevel"] = "system";
                    selection["devices"] = "*";
                }
                else
                {
                    // Otherwise, system detailed
                    // Compile list of devices.
                    StringBuilder deviceEntries = new StringBuilder();
                    int count = 0;
                    foreach (BusEntry busEntry in m_pnlBusFilter.Children)
                    {
                        if (busEntry.Selected)
                        {
                            // Builds a comma-separated list of the selected units' Ids. For
                            // example, selected Ids 5 and 9 give "5,9". With nothing selected, an
                            // empty string is sent.
                            deviceEntries.AppendFormat("{0}{1}",
                                (count > 0) ? "," : "",
                                busEntry.Unit.Id);
                            count++;
                        }
                    }

                    selection["detaillevel"] = "systemdetailed";
                    selection["devices"] = deviceEntries.ToString();
                }
            }

            // Disable the submit button until we get a response.
            m_btnGenerateReport.IsEnabled = false;

            m_hlViewReport.Content = SilverIon.Resources.Strings.REPORTING_GENERATINGREPORT;
            m_hlViewReport.IsEnabled = false;

            // Now call into the API dispatcher to build a report from the selection.
            UIController.GetInstance().Reporting.BuildReportHandler += new IonAPIDispatcher_ResultHandler(Reporting_BuildReportHandler);
            UIController.GetInstance().Reporting.BuildReport(selection);
        }

        private void Reporting_BuildReportHandler(IonAPIResult result)
        {
            // Remove the handler first, so that we don't call into this again if
            // the report is generated successfully..
            UIController.GetInstance().Reporting.BuildReportHandler -= Reporting_BuildReportHandler;

            // Re-enable the submit button.
            m_btnGenerateReport.IsEnabled = true;

            IonAPIResult_BuildReport buildReportResult = result as IonAPIResult_BuildReport;
            // Success requires the result to be of the build-report type and to be both COMPLETED
            // and OK. Otherwise the failure text is shown and the link stays disabled.
            if ((buildReportResult != null) && (buildReportResult.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (buildReportResult.ResultStatus == ION_API_RESULT_STATUS.OK))
            {
                // Display the link to view the report.
                m_hlViewReport.Content = SilverIon.Resources.Strings.BTN_VIEWREPORT;
                // ReportUrl must be an absolute URI; the single-argument Uri constructor throws
                // for relative or malformed text.
                m_hlViewReport.NavigateUri = new Uri(buildReportResult.ReportUrl);
                // "_blank" opens the report in a new browser window or tab rather than replacing
                // the application page.
                m_hlViewReport.TargetName = "_blank";
                m_hlViewReport.IsEnabled = true;
            }
            else
            {
                // Display the message for a report generation failure.
                m_hlViewReport.Content = SilverIon.Resources.Strings.REPORTING_GENERATINGREPORTFAILED;
            }
        }
    }
}
