/*
 * Builds a panel that lists one category of PTZ custom commands in a combo box, shows the argument
 * editor of the chosen command and sends that command to the device. Each combo item carries its
 * own PtzControlCustomCommand in Tag, so changing the selection swaps which editor sits in
 * m_pnlData and becomes m_CurrentSelected. Editors report argument validity back through
 * UpdateValueValidity, which gates the execute button. Executing splits the arguments into normal
 * and big sets and marks a request pending. For commands with updates it also locks the panel
 * until a 100 % progress event or a failed result arrives through the two subscribed handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Media.Animation;
using SilverIon.Resources;

namespace SilverIon
{
    public class PtzControlCustomCommands : PtzControlCustom
    {
        /// <summary>
        /// Set when a command is sent and cleared by its result; it lets a failure result that has
        /// no source be tied to this panel's request.
        /// </summary>
        private bool m_RequestPending = false;
        /// <summary>
        /// Editor of the command currently selected in the combo box and shown in m_pnlData; null
        /// until the first selection.
        /// </summary>
        private SilverIon.PtzControlCustomCommand m_CurrentSelected;

        //---------------------------------------------------------------------
        public PtzControlCustomCommands(string Source, IList<PtzCustomCommand> Commands)
            : base(Source)
        {
            // The section title uses the category of the first command, mapped to a display text
            // when PTZ_CUSTOM_CONVERSION has an entry for it, otherwise used as is.
            string head = Commands[0].Category;
            if (IonAPIConstants.PTZ_CUSTOM_CONVERSION.ContainsKey(head))
                head = IonAPIConstants.PTZ_CUSTOM_CONVERSION[head];

            m_Title.SectionTitle = string.Format("{0} {1}", head, Strings.PTZ_CUSTOM_COMMAND_TITLE);

            m_cboCommand.Items.Clear();
            foreach (PtzCustomCommand curCommand in Commands)
            {
                // Each editor is created once and kept in the item's Tag, so values typed into it
                // stay with that command when the selection moves away and back.
                SilverIon.PtzControlCustomCommand curControl = new PtzControlCustomCommand(new PtzControlCustomCommand.ValueValidityDelegate(UpdateValueValidity), curCommand);
                ComboBoxItem curItem = new ComboBoxItem();
                curItem.Tag = curControl;
                string val = curCommand.Name;
                // Only the displayed name is converted; the editor's ToString() text, not this
                // display text, is what gets sent and matched against results.
                if (IonAPIConstants.PTZ_CUSTOM_CONVERSION.ContainsKey(val))
                    val = IonAPIConstants.PTZ_CUSTOM_CONVERSION[val];
                curItem.Content = val;
                m_cboCommand.Items.Add(curItem);
            }

            if (Commands.Count > 0)
            {
                // Selecting the first item raises m_cboCommand_SelectionChanged, which puts that
                // command's editor on screen and sets m_CurrentSelected.
                m_cboCommand.SelectedIndex = 0;
            }

            // Results and events arrive through shared controller events; the handlers below
            // filter them down to this panel's source and command.
            UIController.GetInstance().IO.ExecutePtzCustomCommandResult += new IonAPIDispatcher_ResultHandler(IO_ExecutePtzCustomCommandResult);
            UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);
        }

        //---------------------------------------------------------------------
        protected override void m_btnExecute_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is sent without a selection or while any argument value is invalid.
            if (m_CurrentSelected != null && m_CurrentSelected.ArgumentsValueValid())
            {
                if (m_CurrentSelected.NeedConfirmation)
                {
                    ModalPopup popup = new ModalPopup();
                    Confirmation confirm = new Confirmation();

                    popup.ShowModal(confirm);

                    // The send happens only from the OK handler, so cancelling leaves
                    // m_RequestPending and the panel unchanged.
                    confirm.m_btnOk.Click += (object s, RoutedEventArgs args) =>
                    {
                        popup.HideModal();
                        SendCustomCommand();
                    };
                    confirm.m_btnCancel.Click += (object s, RoutedEventArgs args) =>
                    {
                        popup.HideModal();
                    };
                }
                else
                    SendCustomCommand();
            }
        }

        //---------------------------------------------------------------------
        private void SendCustomCommand()
        {
            Dictionary<string, string> normalArgs = new Dictionary<string, string>();
            Dictionary<string, string> bigArgs = new Dictionary<string, string>();
            // A big value goes into bigArgs while its key is still listed in normalArgs with an
            // empty value, so normalArgs names every argument; for example a = "5" and a big b =
            // "xyz" give normalArgs {a: "5", b: ""} and bigArgs {b: "xyz"}.
            foreach (KeyValuePair<string, IArgValue> curArg in m_CurrentSelected.Arguments)
            {
                if (curArg.Value.IsBigValue == true)
                {
                    normalArgs.Add(curArg.Key, string.Empty);
                    bigArgs.Add(curArg.Key, curArg.Value.Value);
                }
                else
                    normalArgs.Add(curArg.Key, curArg.Value.Value);
            }

            m_RequestPending = true;

            // Only commands that report progress lock the panel; it is unlocked again when a
            // progress event reaches 100 % or the command fails.
            if (m_CurrentSelected.HasUpdates)
            {
                m_lblProgress.Text = "0 %";
                m_lblProgress.Visibility = Visibility.Visible;
                IsEnabled = false;
            }
            else
                m_lblProgress.Visibility = Visibility.Collapsed;
            // The command is identified by the editor's ToString() text, the same text
            // IO_ExecutePtzCustomCommandResult compares against a result's Source.
            UIController.GetInstance().IO.ExecutePtzCustomCommand(m_Source, m_CurrentSelected.ToString(), normalArgs, bigArgs);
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
                    PtzControlCustomCommand custom = selItem.Tag as PtzControlCustomCommand;
                    if (custom != null)
                    {
                        // Only one editor is shown at a time, so the panel is cleared before the
                        // new one is added.
                        m_pnlData.Children.Clear();
                        m_pnlData.Children.Add(custom);
                        m_CurrentSelected = custom;
                        // Validity is re-evaluated for the new command so the error label and
                        // execute button reflect its arguments, not those of the previous command.
                        UpdateValueValidity(m_CurrentSelected, m_CurrentSelected.ArgumentsValueValid());
                    }
                }
            }
            // Progress text from an earlier command is hidden on every selection change.
            m_lblProgress.Visibility = Visibility.Collapsed;
        }

        //---------------------------------------------------------------------
        private void UpdateValueValidity(PtzControlCustomCommand sender, bool DataValid)
        {
            // The label is shared with the failure message, so its text is reset to the
            // invalid-argument text each time validity is reported.
            m_lblDataInvalid.Text = Strings.PTZ_CUSTOM_ARGUMENT_VALUE_INVALID;
            if (m_CurrentSelected != null)
            {
                // Reports from editors that are not on screen leave the label's visibility as it
                // is.
                if (sender == m_CurrentSelected)
                {
                    m_lblDataInvalid.Visibility = DataValid ? Visibility.Collapsed : Visibility.Visible;
                }
            }
            else
                m_lblDataInvalid.Visibility = Visibility.Collapsed;

            // The execute button is enabled exactly when the error label is hidden.
            if (m_lblDataInvalid.Visibility == Visibility.Visible)
                m_btnExecute.IsEnabled = false;
            else
                m_btnExecute.IsEnabled = true;
        }

        //---------------------------------------------------------------------
        private void IO_ExecutePtzCustomCommandResult(IonAPIResult result)
        {
            IonAPIResult_CustomCommand ptzResult = result as IonAPIResult_CustomCommand;
            if (ptzResult != null)
            {
                // A result with no Source cannot be matched to a command. It counts as this
                // panel's failure only while a request is pending, and then it unlocks the panel
                // and shows the failure text.
                if (string.IsNullOrEmpty(ptzResult.Source))
                {
                    if ((ptzResult.ResultStatus != ION_API_RESULT_STATUS.OK) && (m_RequestPending == true))
                    {
                        IsEnabled = true;
                        m_lblDataInvalid.Text = Strings.PTZ_CUSTOM_COMMAND_FAILED;
                        m_lblDataInvalid.Visibility = Visibility.Visible;
                        m_RequestPending = false;
                    }
                }
                else if (ptzResult.Source == m_CurrentSelected.ToString())
                {
                    m_RequestPending = false;
                    if (ptzResult.ResultStatus != ION_API_RESULT_STATUS.OK)
                    {
                        IsEnabled = true;
                        m_lblDataInvalid.Text = Strings.PTZ_CUSTOM_COMMAND_FAILED;
                        m_lblDataInvalid.Visibility = Visibility.Visible;                        
                    }
                    else
                    {
                        // The panel is not unlocked here on success; a command with updates stays
                        // locked until its progress reaches 100 %. Re-running validity restores
                        // the invalid-argument text and the button state.
                        UpdateValueValidity(m_CurrentSelected, m_CurrentSelected.ArgumentsValueValid());
                    }
                }
            }
        }

        //---------------------------------------------------------------------
        private void System_EventsReceived(EventPart_Info[] eventList)
        {
            if (eventList != null)
            {
                foreach (EventPart_Info curEvent in eventList)
                {
                    try
                    {
                        // Only progress events from this panel's source are used, and only while a
                        // command is selected.
                        if ((curEvent.Type == "ptzcommandprogress") && (m_CurrentSelected != null))
                        {
                            if (curEvent.Source == m_Source)
                            {
                                try
                                {
                                    // The progress element carries the command name as an
                                    // attribute and the percentage as its text; a missing element
                                    // or non-integer text throws, and the error is shown in a
                                    // message box.
                                    string command = curEvent.Value.Element("progress").Attribute("command").Value;
                                    int percent = int.Parse(curEvent.Value.Element("progress").Value);

                                    // The label shows progress only for the selected command.
                                    if (command == m_CurrentSelected.Command)
                                    {
                                        m_lblProgress.Text = string.Format("{0} %", percent);
                                    }

                                    // A value of 100 re-enables the panel whichever command on
                                    // this source reported it.
                                    if (percent == 100)
                                    {
                                        IsEnabled = true;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.ToString());
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                }
            }
        }
    }
}
