/*
 * Builds a panel for one category of PTZ custom queries: a combo box lists them, the chosen
 * query's result view is shown in m_pnlData, and executing sends that query by name to the device.
 * Results come back through the shared ExecutePtzCustomQueryResult event. They are written into
 * the selected query's view only when they match this panel's source and that query. Unlike the
 * command panel, there are no arguments, no validity check and no progress lock.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media;
using SilverIon.Resources;

namespace SilverIon
{
    public class PtzControlCustomQueries : PtzControlCustom
    {
        /// <summary>
        /// Set on execute and cleared by a matching result; it decides whether a failure result
        /// without a source belongs to this panel.
        /// </summary>
        private bool m_RequestPending = false;
        private SilverIon.PtzControlCustomQuery m_CurrentSelected;

        //---------------------------------------------------------------------
        public PtzControlCustomQueries(string Source, IList<PtzCustomQuery> Queries)
            : base(Source)
        {
            // The title comes from the first query's category, converted to a display text when
            // PTZ_CUSTOM_CONVERSION has an entry for it.
            string head = Queries[0].Category;
            if (IonAPIConstants.PTZ_CUSTOM_CONVERSION.ContainsKey(head))
                head = IonAPIConstants.PTZ_CUSTOM_CONVERSION[head];

            m_Title.SectionTitle = string.Format("{0} {1}", head, Strings.PTZ_CUSTOM_QUERY_TITLE);

            m_cboCommand.Items.Clear();
            foreach (PtzCustomQuery curQuery in Queries)
            {
                // Each query gets one result view, created here and kept in the item's Tag.
                SilverIon.PtzControlCustomQuery curControl = new PtzControlCustomQuery(curQuery);
                ComboBoxItem curItem = new ComboBoxItem();
                curItem.Tag = curControl;
                string val = curQuery.Name;
                if (IonAPIConstants.PTZ_CUSTOM_CONVERSION.ContainsKey(val))
                    val = IonAPIConstants.PTZ_CUSTOM_CONVERSION[val];
                curItem.Content = val;
                m_cboCommand.Items.Add(curItem);
            }

            if (Queries.Count > 0)
            {
                // Selecting the first item runs m_cboCommand_SelectionChanged, which shows that
                // query's view.
                m_cboCommand.SelectedIndex = 0;
            }

            UIController.GetInstance().IO.ExecutePtzCustomQueryResult += new IonAPIDispatcher_ResultHandler(IO_ExecutePtzCustomQueryResult);
        }

        //---------------------------------------------------------------------
        protected override void m_btnExecute_Click(object sender, RoutedEventArgs e)
        {
            if (m_CurrentSelected != null)
            {
                m_RequestPending = true;
                // The query is named by the view's ToString(), which returns the query's Name.
                UIController.GetInstance().IO.ExecutePtzCustomQuery(m_Source, m_CurrentSelected.ToString());
            }
        }

        //---------------------------------------------------------------------
        protected override void m_cboCommand_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox sel = sender as ComboBox;
            if (sel != null)
            {
                ComboBoxItem selItem = sel.SelectedItem as ComboBoxItem;
                if (selItem != null)
                {
                    PtzControlCustomQuery custom = selItem.Tag as PtzControlCustomQuery;
                    if (custom != null)
                    {
                        // Switching queries hides any earlier failure and empties the result
                        // field, so an old result is not left on screen when a query is selected
                        // again.
                        m_lblDataInvalid.Visibility = Visibility.Collapsed;
                        m_pnlData.Children.Clear();
                        m_pnlData.Children.Add(custom);
                        m_CurrentSelected = custom;
                        m_CurrentSelected.SetValue(string.Empty);
                    }
                }
            }
        }

        //---------------------------------------------------------------------
        private void IO_ExecutePtzCustomQueryResult(IonAPIResult result)
        {
            IonAPIResult_CustomQuery ptzResult = result as IonAPIResult_CustomQuery;
            if (ptzResult != null)
            {
                // A result without a Source is treated as this panel's failure only while a
                // request is pending.
                if (string.IsNullOrEmpty(ptzResult.Source))
                {
                    if ((ptzResult.ResultStatus != ION_API_RESULT_STATUS.OK) && (m_RequestPending == true))
                    {
                        m_lblDataInvalid.Foreground = new SolidColorBrush(Colors.Red);
                        m_lblDataInvalid.Text = Strings.PTZ_CUSTOM_QUERY_FAILED;
                        m_lblDataInvalid.Visibility = Visibility.Visible;
                        m_RequestPending = false;
                    }
                }
                else if (ptzResult.Source == m_Source)
                {
                    if (ptzResult.Query == m_CurrentSelected.ToString())
                    {
                        m_RequestPending = false;
                        if (ptzResult.ResultStatus != ION_API_RESULT_STATUS.OK)
                        {
                            m_lblDataInvalid.Foreground = new SolidColorBrush(Colors.Red);
                            m_lblDataInvalid.Text = Strings.PTZ_CUSTOM_QUERY_FAILED;
                            m_lblDataInvalid.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            m_lblDataInvalid.Visibility = Visibility.Collapsed;
                            // On success the error label is hidden and the returned value is
                            // written into the selected query's view.
                            m_CurrentSelected.SetValue(ptzResult.Value);                        
                        }
                    }
                }
            }
        }
    }
}
