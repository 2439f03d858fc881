/*
 * Collects the parameters for a bus access control report, lists units as selectable bus entries
 * and asks the reporting service to build the report. The constructor fills the labels and combo
 * boxes and sets a default seven-day window. Loading the control starts a unit query, and its
 * asynchronous result rebuilds the bus filter panel sorted by name. Generating a report checks
 * both times and that at least one bus is selected, marks the failing field red and stops if any
 * check fails, or else sends a dictionary of string arguments. Each result handler unsubscribes
 * itself when its result arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SilverIon
{
	public partial class WindowInterlockReporting : UserControl
	{
		public WindowInterlockReporting()
		{
			// Required to initialize variables
			InitializeComponent();

			// In design mode the constructor returns before resources are read or Loaded is
			// hooked, so the designer never reaches the UIController or starts a unit query.
			if (UIController.InDesignMode(this))
				return;


			// populate all text strings
			m_lblWindowTitle.WindowTitle = SilverIon.Resources.Strings.CFG_SECTION_REPORTING;
			m_lblReporting.Text = SilverIon.Resources.Strings.REPORTING_HEADER;
			m_sectionReport.SectionTitle = SilverIon.Resources.Strings.REPORTING_SELECTION;
			m_lblReportType.Text = SilverIon.Resources.Strings.REPORTING_REPORTTYPE;
			m_lblReportFormat.Text = SilverIon.Resources.Strings.REPORTING_REPORTFORMAT;
			m_sectionReportParams.SectionTitle = string.Format("{0} - {1}", SilverIon.Resources.Strings.REPORTING_REPORTPARAMS, SilverIon.Resources.Strings.REPORTTYPE_BUSACCESSCONTROL);
			m_lblStartTime.Text = SilverIon.Resources.Strings.REPORTING_STARTTIME;
			m_lblEndTime.Text = SilverIon.Resources.Strings.REPORTING_ENDTIME;
			m_lblBusFilter.Text = SilverIon.Resources.Strings.REPORTING_BUSFILTER;
			m_btnRefresh.Content = SilverIon.Resources.Strings.CFG_SECTION_VIDEOIN_REFRESH;
			m_lblOrderBy.Text = SilverIon.Resources.Strings.REPORTING_ORDERBY;
			m_lblIncludeSyncEvents.Text = SilverIon.Resources.Strings.REPORTING_INCLUDESYNCEVENTS;
			m_btnGenerateReport.Content = SilverIon.Resources.Strings.BTN_GENERATEREPORT;
			m_hlViewReport.Content = string.Empty;

			// report type
			m_cboReportType.Items.Add(SilverIon.Resources.Strings.REPORTTYPE_BUSACCESSCONTROL);
			m_cboReportType.SelectedIndex = 0;

			// report format
			m_cboReportFormat.Items.Add(SilverIon.Resources.Strings.REPORTFORMAT_PDF);
			m_cboReportFormat.Items.Add(SilverIon.Resources.Strings.REPORTFORMAT_CSV);
			m_cboReportFormat.SelectedIndex = 0;

			// order by
			m_cboOrderBy.Items.Add(SilverIon.Resources.Strings.REPORTORDERBY_BUSNAME_TIME);
			m_cboOrderBy.Items.Add(SilverIon.Resources.Strings.REPORTORDERBY_BUSNAME_REVERSETIME);
			// Index 1 makes reverse time, newest first, the default order.
			m_cboOrderBy.SelectedIndex = 1;
			m_chkIncludeSyncEvents.IsChecked = true;


			// hook loaded so we can refresh
			this.Loaded += new RoutedEventHandler(WindowReporting_Loaded);

			// set the default from/to time to be last 7 days
			m_txtStartTime.Text = DateTime.Today.AddDays(-6).ToString("G");
			// Today is midnight, so adding 86399 seconds gives 23:59:59 today. With the start at
			// midnight six days earlier, the window covers seven whole calendar days, today
			// included.
			m_txtEndTime.Text = DateTime.Today.AddSeconds(60 * 60 * 24 - 1).ToString("G");
		}


		void WindowReporting_Loaded(object sender, RoutedEventArgs e)
		{
			RefreshDevices();
		}


		private void m_btnRefresh_Click(object sender, RoutedEventArgs e)
		{
			// clear out the current unit listing
			m_pnlBusFilter.Children.Clear();

			// re-query
			RefreshDevices();
		}


		private void RefreshDevices()
		{
			// The handler is subscribed before the query starts so the result cannot be missed.
			// The handler removes itself once the result arrives.
			UIController.GetInstance().UnitManagement.QueryAllUnitsHandler += new IonAPIDispatcher_ResultHandler(UnitManagement_QueryAllUnitsHandler);
			UIController.GetInstance().UnitManagement.QueryAllUnits(false);
		}

		private static int CompareIonAPIUnit(IonAPIUnit x, IonAPIUnit y)
		{
			// Uses culture-sensitive string comparison of unit names, so the bus list appears in
			// the user's alphabetical order.
			return string.Compare(x.Name, y.Name);
		}

		void UnitManagement_QueryAllUnitsHandler(IonAPIResult result)
		{
			IonAPIResult_QueryAllUnits args = result as IonAPIResult_QueryAllUnits;
			if (args != null)
			{
				// make a list of all the units
				List<IonAPIUnit> units = new List<IonAPIUnit>(args.UnitList());

				units.Sort(new Comparison<IonAPIUnit>(CompareIonAPIUnit));

				// rebuild the unit listing
				m_pnlBusFilter.Children.Clear();
				foreach (IonAPIUnit unit in units)
				{
					// add the entry
					BusEntry entry = new BusEntry(unit);
					// The unit is kept in Tag as well, but report generation reads the unit
					// through the entry's Unit property.
					entry.Tag = unit;
					entry.MouseLeftButtonDown += new MouseButtonEventHandler(BusEntry_MouseLeftButtonDown);
					m_pnlBusFilter.Children.Add(entry);
				}
			}

			// A new delegate instance still removes the earlier subscription, because delegates
			// compare equal when their target and method match.
			UIController.GetInstance().UnitManagement.QueryAllUnitsHandler -= new IonAPIDispatcher_ResultHandler(UnitManagement_QueryAllUnitsHandler);
		}


		private void BusEntry_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// if we aren't holding CTRL, then deselect all
			if ((Keyboard.Modifiers & ModifierKeys.Control) == 0)
			{
				// Without Ctrl held, every other entry is deselected, giving single selection. The
				// clicked entry is skipped, so its own state is left to the entry itself.
				foreach (BusEntry e2 in m_pnlBusFilter.Children)
				{
					if (e2 != sender)
						e2.Selected = false;
				}
			}
		}

		private void m_btnGenerateReport_Click(object sender, RoutedEventArgs e)
		{
			// reset the report link
			m_hlViewReport.Content = "";
			m_hlViewReport.IsEnabled = false;

			// get the format we are using
			string fmt;
			switch (m_cboReportFormat.SelectedIndex)
			{
				case 0:	// pdf
					fmt = "pdf";
					break;
				case 1:	// csv
					fmt = "csv";
					break;
				// Covers index -1 (nothing selected) by falling back to PDF.
				default:
					fmt = "pdf";
					break;
			}

			// validate the start time can be parsed
			DateTime startTime;
			// Parses with the current culture, the same culture the "G" defaults were written in,
			// so the default text always parses.
			bool bStart = DateTime.TryParse(m_txtStartTime.Text, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AssumeLocal, out startTime);
			if (bStart)
				m_txtStartTime.Foreground = new SolidColorBrush(Colors.Black);
			else
			{
				m_txtStartTime.Foreground = new SolidColorBrush(Colors.Red);
				return;
			}

			// validate the end time can be parsed
			DateTime endTime;
			bool bEnd = DateTime.TryParse(m_txtEndTime.Text, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.AssumeLocal, out endTime);
			if (bEnd)
				m_txtEndTime.Foreground = new SolidColorBrush(Colors.Black);
			else
			{
				m_txtEndTime.Foreground = new SolidColorBrush(Colors.Red);
				return;
			}

			// build up the bus filter string
			int iSelectedCount = 0;
			StringBuilder sb = new StringBuilder();
			foreach (BusEntry e2 in m_pnlBusFilter.Children)
			{
				if (e2.Selected)
				{
					// The comma goes only before the second and later ids, so selected ids 4 and 9
					// give "4,9".
					sb.AppendFormat("{0}{1}", (iSelectedCount > 0 ? "," : ""), e2.Unit.Id);
					++iSelectedCount;
				}
			}
			if (iSelectedCount > 0)
				m_lblBusFilter.Foreground = new SolidColorBrush(Colors.Black);
			else
			{
				// With no bus selected, the filter label turns red and no request is sent.
				m_lblBusFilter.Foreground = new SolidColorBrush(Colors.Red);
				return;
			}

			// get the sort order
			OrderBy order = OrderBy.NameTime;
			// There is no default case, so any other index keeps NameTime.
			switch (m_cboOrderBy.SelectedIndex)
			{
				case 0:
					order = OrderBy.NameTime;
					break;
				case 1:
					order = OrderBy.NameReverseTime;
					break;
			}

			// gather up all the parameters we need
			Dictionary<string, string> args = new Dictionary<string, string>();
			args["reporttype"] = "busoperation";
			args["reportformat"] = fmt;
			args["busfilter"] = sb.ToString();
			// Local times are sent as UTC in invariant-culture format, so the service reads the
			// same instant whatever the user's locale.
			args["start"] = startTime.ToUniversalTime().ToString(System.Globalization.CultureInfo.InvariantCulture);
			args["end"] = endTime.ToUniversalTime().ToString(System.Globalization.CultureInfo.InvariantCulture);
			// Sends the enum member name, for example "NameReverseTime".
			args["orderby"] = order.ToString();
			// IsChecked is a nullable bool, so an indeterminate (null) state is sent as "False".
			args["includesyncevents"] = (m_chkIncludeSyncEvents.IsChecked == true ? "True" : "False");

			// disable the buttons while we gather
			m_btnGenerateReport.IsEnabled = false;
			m_hlViewReport.Content = SilverIon.Resources.Strings.REPORTING_GENERATINGREPORT;
			m_hlViewReport.IsEnabled = false;

			// start off the report generation
			UIController.GetInstance().Reporting.BuildReportHandler += new IonAPIDispatcher_ResultHandler(Reporting_BuildReportHandler);
			// The generate button stays disabled until the result handler runs, so this button can
			// have only one build request in flight.
			UIController.GetInstance().Reporting.BuildReport(args);
		}


		void Reporting_BuildReportHandler(IonAPIResult result)
		{
			// The handler unsubscribes first, so a later build result does not run this code a
			// second time.
			UIController.GetInstance().Reporting.BuildReportHandler -= new IonAPIDispatcher_ResultHandler(Reporting_BuildReportHandler);

			// reenable the generate button
			m_btnGenerateReport.IsEnabled = true;

			// show results
			IonAPIResult_BuildReport r = result as IonAPIResult_BuildReport;
			// The link is enabled only when the call completed and the result is OK. Otherwise the
			// link stays disabled from the click and shows the failure text.
			if (r != null && r.CallStatus == ION_API_CALL_STATUS.COMPLETED && r.ResultStatus == ION_API_RESULT_STATUS.OK)
			{
				// show the link to open the report
				m_hlViewReport.Content = SilverIon.Resources.Strings.BTN_VIEWREPORT;
				m_hlViewReport.NavigateUri = new Uri(r.ReportUrl);
				// "_blank" makes the link open the report in a new browser window.
				m_hlViewReport.TargetName = "_blank";
				m_hlViewReport.IsEnabled = true;
			}
			else
			{
				m_hlViewReport.Content = SilverIon.Resources.Strings.REPORTING_GENERATINGREPORTFAILED;
			}
		}
	}
}
