/*
 * Shows the state of up to six I/O points of one board as coloured ellipses with status text,
 * either as input pins or as output relays. The constructor picks the component name prefix,
 * colours and active/inactive state values by type, subscribes to configuration and system events,
 * and starts with every row hidden and inactive. Configuration_ConfigParamsRetrieved reveals the
 * rows whose component exists in a retrieved parameter list and paints them from the attribute
 * cache. System_EventsReceived repaints single pins as state-change events arrive and writes the
 * new value back under the same cache key. For output relays, clicking an ellipse requests the
 * opposite state through SetVolatileConfig.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Collections.Generic;

namespace SilverIon
{
    public partial class DiagIO : UserControl
	{
		/// <summary>
		/// boardID 0 is handled as the unsuffixed board: its label stays empty and its component
		/// names carry no ':n' suffix when probed. type fixes the prefix and state values that
		/// every handler later compares against, and they are assigned before the event
		/// subscriptions below.
		/// </summary>
		public DiagIO(int boardID, DiaIoType type)
		{
			InitializeComponent();
            m_Board = boardID;
            // Input rows cannot be switched from the UI, so the click hint is hidden; output rows
            // show it because OnIoStatusMouseLeftButtonUp toggles relays.
            if (type == DiaIoType.Input)
            {
                m_IoType = DiaIoType.Input;
                m_ComponentName = "inputpin_";
                m_UINameFormat = SilverIon.Resources.Strings.IO_IN;
                m_ActiveColor = new SolidColorBrush(Colors.Green);
                m_ActiveValue = "on";
                m_InactiveValue = "off";
                m_lblClickHint.Visibility = Visibility.Collapsed;
            }
            else
            {
                m_IoType = DiaIoType.Output;
                m_ComponentName = "outputrelay_";
                m_UINameFormat = SilverIon.Resources.Strings.IO_OUT;
                m_ActiveColor = new SolidColorBrush(Colors.Red);
                m_ActiveValue = "closed";
                m_InactiveValue = "open";
                m_lblClickHint.Visibility = Visibility.Visible;
                m_lblClickHint.Text = SilverIon.Resources.Strings.IOSTATE_CLICK_HINT;
            }
            // Subscriptions are skipped in the designer, so the control can render there without a
            // running UIController.
            if (!UIController.InDesignMode(this))
            {
                UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);
                UIController.GetInstance().Configuration.ConfigParamsRetrieved += new IonAPIDispatcher_ResultHandler(Configuration_ConfigParamsRetrieved);
            }
			m_BoardName.Text = (boardID == 0)? string.Empty: "Board " + boardID.ToString();
            // All six rows start hidden. Only Configuration_ConfigParamsRetrieved makes a row
            // visible, so a pin that never appears in a parameter list stays hidden even if
            // state-change events arrive for it.
            m_IO1.Visibility = Visibility.Collapsed;
            m_IO2.Visibility = Visibility.Collapsed;
            m_IO3.Visibility = Visibility.Collapsed;
            m_IO4.Visibility = Visibility.Collapsed;
            m_IO5.Visibility = Visibility.Collapsed;
            m_IO6.Visibility = Visibility.Collapsed;
            // The pin number 1 to 6 is passed as the single format argument for each row label.
            m_lblName1.Text = string.Format(m_UINameFormat, 1);
            m_lblName2.Text = string.Format(m_UINameFormat, 2);
            m_lblName3.Text = string.Format(m_UINameFormat, 3);
            m_lblName4.Text = string.Format(m_UINameFormat, 4);
            m_lblName5.Text = string.Format(m_UINameFormat, 5);
            m_lblName6.Text = string.Format(m_UINameFormat, 6);
            // Every row begins with the inactive colour and text until a configuration result or
            // an event reports otherwise.
            IoStatus1.Fill = m_InactiveColor;
            IoStatus2.Fill = m_InactiveColor;
            IoStatus3.Fill = m_InactiveColor;
            IoStatus4.Fill = m_InactiveColor;
            IoStatus5.Fill = m_InactiveColor;
            IoStatus6.Fill = m_InactiveColor;
            m_lblStatus1.Text = IonAPIConstants.POSSIBLE_IOSTATUS[m_InactiveValue];
            m_lblStatus2.Text = IonAPIConstants.POSSIBLE_IOSTATUS[m_InactiveValue];
            m_lblStatus3.Text = IonAPIConstants.POSSIBLE_IOSTATUS[m_InactiveValue];
            m_lblStatus4.Text = IonAPIConstants.POSSIBLE_IOSTATUS[m_InactiveValue];
            m_lblStatus5.Text = IonAPIConstants.POSSIBLE_IOSTATUS[m_InactiveValue];
            m_lblStatus6.Text = IonAPIConstants.POSSIBLE_IOSTATUS[m_InactiveValue];
		}

        /// <summary>
        /// Reacts to every configuration result and ignores any result that is not a parameter
        /// list. The six pins are probed by component name in paramList, but the state itself is
        /// read from the static attribute cache under '&lt;component&gt;.state'.
        /// </summary>
        private void Configuration_ConfigParamsRetrieved(IonAPIResult result)
        {
            IonAPIResult_Paramlist paramList = result as IonAPIResult_Paramlist;
            if (paramList != null)
            {
                // Example for board 2 of an input control: the names probed are inputpin_1:2
                // through inputpin_6:2, and pin 3's state is read from inputpin_3:2.state.
                for (int i = 1; i <= 6; i++)
                {
                    string iostatusName;
                    // For board 0, we don't specify the board index
                    // e.g. inputpin_1:0 vs inputpin_1
                    iostatusName = m_ComponentName + i.ToString() + (m_Board == 0 ? "" : ":" + m_Board.ToString());

                    bool isStatePresent = paramList.HasComponent(iostatusName);
                    if (isStatePresent == true)
                    {
                        // A row becomes visible as soon as its component exists, even when no
                        // cached state is found; in that case it keeps the colour and text it
                        // already had.
                        IonAPIAttribute attrib = IonAPIResult_Paramlist.AttributeFromCache(iostatusName + ".state");
                        switch (i)
                        {
                            case 1:
                                m_IO1.Visibility = System.Windows.Visibility.Visible;
                                if (attrib != null)
                                {
                                    // Any value other than the active one is painted in the
                                    // inactive colour, not only the inactive value, while the
                                    // label text is looked up in POSSIBLE_IOSTATUS by the raw
                                    // value.
                                    IoStatus1.Fill = (attrib.Value == m_ActiveValue) ? m_ActiveColor : m_InactiveColor;
                                    m_lblStatus1.Text = IonAPIConstants.POSSIBLE_IOSTATUS[attrib.Value];
                                }
                                break;
                            case 2:
                                m_IO2.Visibility = System.Windows.Visibility.Visible;
                                if (attrib != null)
                                {
                                    IoStatus2.Fill = (attrib.Value == m_ActiveValue) ? m_ActiveColor : m_InactiveColor;
                                    m_lblStatus2.Text = IonAPIConstants.POSSIBLE_IOSTATUS[attrib.Value];
                                }
                                break;
                            case 3:
                                m_IO3.Visibility = System.Windows.Visibility.Visible;
                                if (attrib != null)
                                {
                                    IoStatus3.Fill = (attrib.Value == m_ActiveValue) ? m_ActiveColor : m_InactiveColor;
                                    m_lblStatus3.Text = IonAPIConstants.POSSIBLE_IOSTATUS[attrib.Value];
                                }
                                break;
                            case 4:
                                m_IO4.Visibility = System.Windows.Visibility.Visible;
                                if (attrib != null)
                                {
                                    IoStatus4.Fill = (attrib.Value == m_ActiveValue) ? m_ActiveColor : m_InactiveColor;
                                    m_lblStatus4.Text = IonAPIConstants.POSSIBLE_IOSTATUS[attrib.Value];
                                }
                                break;
                            case 5:
                                m_IO5.Visibility = System.Windows.Visibility.Visible;
                                if (attrib != null)
                                {
                                    IoStatus5.Fill = (attrib.Value == m_ActiveValue) ? m_ActiveColor : m_InactiveColor;
                                    m_lblStatus5.Text = IonAPIConstants.POSSIBLE_IOSTATUS[attrib.Value];
                                }
                                break;
                            case 6:
                                m_IO6.Visibility = System.Windows.Visibility.Visible;
                                if (attrib != null)
                                {
                                    IoStatus6.Fill = (attrib.Value == m_ActiveValue) ? m_ActiveColor : m_InactiveColor;
                                    m_lblStatus6.Text = IonAPIConstants.POSSIBLE_IOSTATUS[attrib.Value];
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a batch of system events one item at a time. A failure while parsing one item is
        /// written to the debug output and the loop goes on with the next item, so one bad event
        /// does not block the rest of the batch.
        /// </summary>
        private void System_EventsReceived(EventPart_Info[] eventList)
        {
            if (eventList != null)
            {
                foreach (EventPart_Info currItem in eventList)
                {
                    try
                    {
                        // Toggle Iostatus pin value for on IOStatus state change for Input pins
                        if (currItem.Type == "statechange" || currItem.Type == "outputrelaystatechange")
                        {
                            // The prefix selects input or output events to match this control's
                            // type, but it does not filter by board; that check follows.
                            if (currItem.Source.StartsWith(m_ComponentName))
                            {
                                try
                                {
                                    //Parse board id
                                    string strBoardId = "0";
                                    // A source such as outputrelay_4:2 splits into 'outputrelay_4'
                                    // and '2'. Without a colon the board defaults to 0, matching
                                    // the unsuffixed names used for board 0. A non-numeric board
                                    // part makes int.Parse throw, which the catch below logs.
                                    string[] parts = currItem.Source.Split(new char[] { ':' });
                                    if (parts.Count() > 1)
                                    {
                                        strBoardId = parts[1];
                                    }
                                    if (int.Parse(strBoardId) != m_Board)
                                    {
                                        // Input pin IOStatus refresh is not for this board
                                        continue;
                                    }

                                    // Parse the pin number from the component name
                                    string[] substrings = parts[0].Split(new char[] { '_' });
                                    // The pin number is the part after the only underscore, so
                                    // 'outputrelay_4' gives 4. Names with more or fewer
                                    // underscores are skipped without a message, and pin numbers
                                    // outside 1 to 6 update the cache but no row.
                                    if (substrings.Length == 2)
                                    {
                                        uint pinNumber = uint.Parse(substrings[1]);
                                        bool isStateActive = (currItem.Value.Value == m_ActiveValue);
                                        // The new value is stored under '<component>.state', the
                                        // same key form that Configuration_ConfigParamsRetrieved
                                        // reads back through AttributeFromCache.
                                        IonAPIConfiguration.UpdateComponentValue(parts[0] + ".state", currItem.Value.Value);
                                        switch (pinNumber)
                                        {
                                            case 1:
                                                IoStatus1.Fill = isStateActive ? m_ActiveColor : m_InactiveColor;
                                                m_lblStatus1.Text = IonAPIConstants.POSSIBLE_IOSTATUS[currItem.Value.Value];
                                                break;
                                            case 2:
                                                IoStatus2.Fill = isStateActive ? m_ActiveColor : m_InactiveColor;
                                                m_lblStatus2.Text = IonAPIConstants.POSSIBLE_IOSTATUS[currItem.Value.Value];
                                                break;
                                            case 3:
                                                IoStatus3.Fill = isStateActive ? m_ActiveColor : m_InactiveColor;
                                                m_lblStatus3.Text = IonAPIConstants.POSSIBLE_IOSTATUS[currItem.Value.Value];
                                                break;
                                            case 4:
                                                IoStatus4.Fill = isStateActive ? m_ActiveColor : m_InactiveColor;
                                                m_lblStatus4.Text = IonAPIConstants.POSSIBLE_IOSTATUS[currItem.Value.Value];
                                                break;
                                            case 5:
                                                IoStatus5.Fill = isStateActive ? m_ActiveColor : m_InactiveColor;
                                                m_lblStatus5.Text = IonAPIConstants.POSSIBLE_IOSTATUS[currItem.Value.Value];
                                                break;
                                            case 6:
                                                IoStatus6.Fill = isStateActive ? m_ActiveColor : m_InactiveColor;
                                                m_lblStatus6.Text = IonAPIConstants.POSSIBLE_IOSTATUS[currItem.Value.Value];
                                                break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Debug.WriteLine("Exception caught - " + ex.ToString());
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine("Exception caught - " + ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Only output relays respond. The requested state is chosen from the ellipse's current
        /// colour: the active colour asks for the inactive value, and any other colour asks for the
        /// active one, so a gray 'open' relay asks for 'closed'. The ellipse is not repainted here;
        /// its colour changes only when one of the two handlers above reports a state.
        /// </summary>
        private void OnIoStatusMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Set ioStatus pin of Output Relay as input/output pin is an input pin
            if (m_IoType == DiaIoType.Output)
            {
                Ellipse ioStatus = sender as Ellipse;
                if (ioStatus != null)
                {
                    string iostatusName;
                    // The pin number comes from the ellipse's name, so IoStatus3 becomes '3'. The
                    // board suffix is always appended, which gives outputrelay_3:0 for board 0.
                    iostatusName = m_ComponentName + ioStatus.Name.Replace("IoStatus", "") + string.Format(":{0}", m_Board);
                    string strVal;
                    // The cast relies on Fill being a SolidColorBrush, which is what the
                    // constructor and both handlers assign.
                    if ((ioStatus.Fill as SolidColorBrush).Color == m_ActiveColor.Color)
                    {
                        strVal = m_InactiveValue;
                    }
                    else
                    {
                        strVal = m_ActiveValue;
                    }

                    // Each click sends exactly one '.state' entry.
                    Dictionary<string, string> components = new Dictionary<string, string>(1);
                    components.Add(iostatusName + ".state", strVal);
                    UIController.GetInstance().Configuration.SetVolatileConfig(components);
                }
            }
        }

        // Parameters that will possibly vary depending on whether Input or Output Pin
        private string m_ComponentName = "inputpin_";
        private string m_UINameFormat = SilverIon.Resources.Strings.IO_IN;
        private SolidColorBrush m_ActiveColor = new SolidColorBrush(Colors.Green);
        /// <summary>
        /// The same gray brush serves both pin types, and the constructor does not overwrite it.
        /// </summary>
        private SolidColorBrush m_InactiveColor = new SolidColorBrush(Colors.Gray);
        private string m_ActiveValue = "on";
        private string m_InactiveValue = "off";

        /// <summary>
        /// Used both as the component-name suffix and to filter incoming events; 0 stands for names
        /// without a suffix.
        /// </summary>
        private int m_Board;
        private DiaIoType m_IoType;
	}
}
