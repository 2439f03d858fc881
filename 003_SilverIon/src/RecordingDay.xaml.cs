/*
 * Shows one day's recorded clips for a video input as a collapsible panel, loading clip info on
 * the first expand or on refresh, and locks, unlocks or deletes the clips the user has checked.
 * Clip-info requests from every day pass through the static queue, so only the day at its head has
 * a request outstanding, and that day's result handler hands the turn to the next day. Lock,
 * unlock and delete send the checked names in batches of MAX_CLIP_PER_CALL. Each result handler
 * sends the next batch until m_ClipList is empty, then unsubscribes and re-enables the buttons.
 * The action buttons stay disabled from the start of a request until its last result is handled.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using SilverIon.Resources;

namespace SilverIon
{
    public partial class RecordingDay : UserControl
    {
        /// <summary>
        /// Largest number of clip names sent in one lock, unlock or delete call. For example, 60
        /// checked clips go out as batches of 25, 25 and 10, one batch after each result.
        /// </summary>
        private const int MAX_CLIP_PER_CALL = 25;

        private string m_VideoInput = String.Empty;
        private DateTime m_Day;
        private bool m_UseLocalTime;
        /// <summary>
        /// Set as soon as a refresh starts. The first expand of the date link triggers a load only
        /// while this is still false.
        /// </summary>
        private bool m_Populated;
        /// <summary>
        /// Number of clips checked when the current lock, unlock or delete began. Together with
        /// m_ClipList.Count, which holds the names not yet sent, it gives the progress as done =
        /// total - remaining.
        /// </summary>
        private int m_ClipListTotal;
        /// <summary>
        /// The panel starts collapsed. While this is true, UpdateUI hides the action buttons,
        /// header, progress text and clip panel, and shows "+".
        /// </summary>
        private bool m_Collapsed = true;

        /// <summary>
        /// Entries shown on the panel, keyed by clip name (the last path segment). It is used to
        /// find the entries named in lock, unlock and delete results and to drive select-all.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, RecordingEntry> m_RecTimeline =
            new System.Collections.Generic.Dictionary<string, RecordingEntry>();
        /// <summary>
        /// Names still to be sent in the running lock, unlock or delete. Each batch is removed from
        /// the front of the list before its call is made.
        /// </summary>
        private System.Collections.Generic.List<string> m_ClipList =
            new System.Collections.Generic.List<string>();
        /// <summary>
        /// Placeholder shown in the panel while clip info loads. It disappears when the result
        /// handler clears the panel.
        /// </summary>
        private TextBlock m_Inprogress = new TextBlock();
        private TextBlock m_NoClipFound = new TextBlock();
        /// <summary>
        /// Days waiting for clip info; only the head has a request outstanding, so the shared
        /// result event is answered by the day that asked.
        /// </summary>
        private static System.Collections.Generic.Queue<RecordingDay> s_ClipInfoQueue =
            new System.Collections.Generic.Queue<RecordingDay>();

        /// <summary>
        /// Stores the day, input and time mode, sets the localized captions, wires the click
        /// handlers and applies the collapsed layout. No clip info is requested until the date link
        /// is first clicked.
        /// </summary>
        public RecordingDay(string input, DateTime day, bool useLocalTime)
        {
            this.InitializeComponent();

            m_Day = day;
            m_VideoInput = input;
            m_UseLocalTime = useLocalTime;

            m_hlDate.Content = m_Day.ToShortDateString();
            m_hlSelect.Content = Strings.RECORDING_SELECTALL;
            m_btnLock.Content = Strings.RECORDING_LOCK;
            m_btnUnlock.Content = Strings.RECORDING_UNLOCK;
            m_btnDelete.Content = Strings.RECORDING_DELETE;

            m_Inprogress.Text = Strings.RECORDING_INPROGRESS;
            m_Inprogress.FontStyle = FontStyles.Italic;

            m_NoClipFound.Text = Strings.RECORDING_NOCLIPFOUND;
            m_NoClipFound.FontStyle = FontStyles.Italic;

            m_hlDate.Click += new RoutedEventHandler(m_hlDate_Click);
            m_hlSelect.Click += new RoutedEventHandler(m_hlSelect_Click);
            m_btnLock.Click += new RoutedEventHandler(m_btnLock_Click);
            m_btnUnlock.Click += new RoutedEventHandler(m_btnUnlock_Click);
            m_btnDelete.Click += new RoutedEventHandler(m_btnDelete_Click);
            
            UpdateUI();
        }

        #region UI Callbacks

        private void UpdateUI()
        {
            m_lblCollapse.Text = m_Collapsed ? "+" : "-";
            m_hlSelect.Visibility = m_Collapsed ? Visibility.Collapsed : Visibility.Visible;
            m_btnLock.Visibility = m_Collapsed ? Visibility.Collapsed : Visibility.Visible;
            m_btnUnlock.Visibility = m_Collapsed ? Visibility.Collapsed : Visibility.Visible;
            m_btnDelete.Visibility = m_Collapsed ? Visibility.Collapsed : Visibility.Visible;
            // Progress is shown only while the panel is expanded and names remain in m_ClipList.
            // The batch-start paths call this before removing the first batch, so the list still
            // holds the whole selection and the text appears.
            m_txtProgress.Visibility = (m_Collapsed || m_ClipList.Count == 0) ? Visibility.Collapsed : Visibility.Visible;
            m_grdHeader.Visibility = m_Collapsed ? Visibility.Collapsed : Visibility.Visible;
            m_RecordingPanel.Visibility = m_Collapsed ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// The panel starts collapsed, so the first click expands it. Because nothing has loaded
        /// yet, that click also starts the clip-info load.
        /// </summary>
        private void m_hlDate_Click(object sender, RoutedEventArgs e)
        {
            m_Collapsed = !m_Collapsed;
            UpdateUI();

            if (!m_Populated)
                m_btnRefresh_Click(sender, e);
        }

        /// <summary>
        /// Performs the same steps as m_btnRefresh_Click.
        /// </summary>
        private void m_hlRefresh_Click(object sender, RoutedEventArgs e)
        {
            DateTime start = m_Day;

            if (m_UseLocalTime)
                start = start.ToLocalTime();
            else
                start = start.ToUniversalTime();

            m_btnRefresh.IsEnabled = false;
            m_hlSelect.IsEnabled = false;
            m_btnLock.IsEnabled = false;
            m_btnUnlock.IsEnabled = false;
            m_btnDelete.IsEnabled = false;

            m_RecTimeline.Clear();
            m_RecordingPanel.Children.Clear();
            m_RecordingPanel.Children.Add(m_Inprogress);

            s_ClipInfoQueue.Enqueue(this);
            if (s_ClipInfoQueue.Count == 1)
                RequestClipInfo();

            m_Populated = true;
            m_hlSelect.Content = Strings.RECORDING_SELECTALL;
            m_hlDate.Focus();
        }

        private void m_hlSelect_Click(object sender, RoutedEventArgs e)
        {
            // The caption doubles as the toggle state. Under the select-all caption every entry is
            // checked and the caption flips; under the other caption every entry is unchecked.
            if (m_hlSelect.Content as string == Strings.RECORDING_SELECTALL)
            {
                foreach (RecordingEntry rec in m_RecTimeline.Values)
                    rec.Selected = true;
                m_hlSelect.Content = Strings.RECORDING_UNSELECTALL;
            }
            else
            {
                foreach (RecordingEntry rec in m_RecTimeline.Values)
                    rec.Selected = false;
                m_hlSelect.Content = Strings.RECORDING_SELECTALL;
            }

            m_hlDate.Focus();
        }

        /// <summary>
        /// Collects the names of the checked entries. If none are checked nothing is sent and the
        /// buttons stay enabled.
        /// </summary>
        private void m_btnLock_Click(object sender, RoutedEventArgs e)
        {
            m_ClipList.Clear();
            foreach (RecordingEntry rec in m_RecTimeline.Values)
            {
                if (rec.Selected)
                    m_ClipList.Add(rec.ClipName);
            }

            if (m_ClipList.Count > 0)
            {
                m_btnRefresh.IsEnabled = false;
                m_hlSelect.IsEnabled = false;
                m_btnLock.IsEnabled = false;
                m_btnUnlock.IsEnabled = false;
                m_btnDelete.IsEnabled = false;

                // Progress starts at 0 of the total, for example 0 of 60.
                m_ClipListTotal = m_ClipList.Count;
                m_txtProgress.Text = string.Format(Strings.RECORDING_PROGRESS_LOCK, 0, m_ClipListTotal);
                UpdateUI();

                // Takes the first batch off the front of the list; Media_ClipLock sends the rest
                // as each result comes in.
                int count = Math.Min(MAX_CLIP_PER_CALL, m_ClipList.Count);
                string[] quickList = m_ClipList.GetRange(0, count).ToArray();
                m_ClipList.RemoveRange(0, count);

                // The handler is attached once before the first call and stays attached across
                // batches. Media_ClipLock detaches it only after the last batch's result.
                UIController.GetInstance().Media.ClipLock += Media_ClipLock;
                UIController.GetInstance().Media.LockClip(quickList);
            }
        }

        /// <summary>
        /// Same batching as the lock path, driving UnlockClip and Media_ClipUnlock.
        /// </summary>
        private void m_btnUnlock_Click(object sender, RoutedEventArgs e)
        {
            m_ClipList.Clear();
            foreach (RecordingEntry rec in m_RecTimeline.Values)
            {
                if (rec.Selected)
                    m_ClipList.Add(rec.ClipName);
            }

            if (m_ClipList.Count > 0)
            {
                m_btnRefresh.IsEnabled = false;
                m_hlSelect.IsEnabled = false;
                m_btnLock.IsEnabled = false;
                m_btnUnlock.IsEnabled = false;
                m_btnDelete.IsEnabled = false;

                m_ClipListTotal = m_ClipList.Count;
                m_txtProgress.Text = string.Format(Strings.RECORDING_PROGRESS_UNLOCK, 0, m_ClipListTotal);
                UpdateUI();

                int count = Math.Min(MAX_CLIP_PER_CALL, m_ClipList.Count);
                string[] quickList = m_ClipList.GetRange(0, count).ToArray();
                m_ClipList.RemoveRange(0, count);

                UIController.GetInstance().Media.ClipUnlock += Media_ClipUnlock;
                UIController.GetInstance().Media.UnlockClip(quickList);
            }
        }

        /// <summary>
        /// Same batching as the lock path, through DeleteClip and Media_ClipDelete. Entries leave
        /// the panel only when a result names them.
        /// </summary>
        private void m_btnDelete_Click(object sender, RoutedEventArgs e)
        {
            m_ClipList.Clear();
            foreach (RecordingEntry rec in m_RecTimeline.Values)
            {
                if (rec.Selected)
                    m_ClipList.Add(rec.ClipName);
            }

            if (m_ClipList.Count > 0)
            {
                m_btnRefresh.IsEnabled = false;
                m_hlSelect.IsEnabled = false;
                m_btnLock.IsEnabled = false;
                m_btnUnlock.IsEnabled = false;
                m_btnDelete.IsEnabled = false;

                m_ClipListTotal = m_ClipList.Count;
                m_txtProgress.Text = string.Format(Strings.RECORDING_PROGRESS_DELETE, 0, m_ClipListTotal);
                UpdateUI();

                int count = Math.Min(MAX_CLIP_PER_CALL, m_ClipList.Count);
                string[] quickList = m_ClipList.GetRange(0, count).ToArray();
                m_ClipList.RemoveRange(0, count);

                UIController.GetInstance().Media.ClipDelete += Media_ClipDelete;
                UIController.GetInstance().Media.DeleteClip(quickList);
            }
        }

        #endregion UI Callbacks

        #region API Callbacks

        /// <summary>
        /// Handles the shared clip-info result for the day at the head of the queue. On OK it
        /// replaces the placeholder with one entry per clip; it then releases the queue and
        /// re-enables the controls.
        /// </summary>
        private void Media_ClipInfo(IonAPIResult result)
        {
            var clipInfo = result as IonAPIResult_ClipInfo;
            // On a failed or differently typed result the panel is left as it is. The refresh
            // already cleared the timeline, so the empty branch below swaps the placeholder for
            // the no-clip text.
            if (clipInfo != null && clipInfo.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                m_RecordingPanel.Children.Clear();

                foreach (IonAPIClip clip in clipInfo.ClipList())
                {
                    RecordingEntry rec = new RecordingEntry(clip.Name, clip.Start, clip.End, clip.Size, clip.IsLocked, m_UseLocalTime, clip.ClipAlarms);
                    m_RecordingPanel.Children.Add(rec);
                    m_RecTimeline[rec.ClipName] = rec;
                }
            }

            // Unsubscribing before the next day's request matters. Without it, this handler would
            // also receive that day's result and run again.
            UIController.GetInstance().Media.ClipInfo -= Media_ClipInfo;
            // Dequeues only when this day is the head, then passes the turn to the next waiting
            // day, if any.
            if (s_ClipInfoQueue.Count > 0 && s_ClipInfoQueue.Peek() == this)
                s_ClipInfoQueue.Dequeue();
            if (s_ClipInfoQueue.Count > 0)
                s_ClipInfoQueue.Peek().RequestClipInfo();
            m_btnRefresh.IsEnabled = true;

            // The actions are enabled only when there are entries to act on.
            if (m_RecTimeline.Count > 0)
            {
                m_hlSelect.IsEnabled = true;
                m_btnLock.IsEnabled = true;
                m_btnUnlock.IsEnabled = true;
                m_btnDelete.IsEnabled = true;
            }
            else
            {
                m_RecordingPanel.Children.Clear();
                m_RecordingPanel.Children.Add(m_NoClipFound);
            }

            UpdateUI();
        }

        /// <summary>
        /// Marks each clip named in a lock result as locked, then either sends the next batch or,
        /// when none remain, finishes the operation. Names not in the timeline are skipped. A
        /// result of another type updates nothing but still advances the batches.
        /// </summary>
        private void Media_ClipLock(IonAPIResult result)
        {
            var locked = result as IonAPIResult_Clips;
            if (locked != null)
            {
                foreach (IonAPIClip clip in locked.ClipList())
                {
                    if (m_RecTimeline.Keys.Contains(clip.Name))
                    {
                        m_RecTimeline[clip.Name].Locked = true;
                    }
                }
            }

            if (m_ClipList.Count > 0)
            {
                // Progress counts the clips already sent. With 60 checked, 35 remain after the
                // first result, so this shows 25 of 60 and the next 25 go out.
                m_txtProgress.Text = string.Format(Strings.RECORDING_PROGRESS_LOCK, (m_ClipListTotal - m_ClipList.Count), m_ClipListTotal);
                int count = Math.Min(MAX_CLIP_PER_CALL, m_ClipList.Count);
                string[] quickList = m_ClipList.GetRange(0, count).ToArray();
                m_ClipList.RemoveRange(0, count);
                UIController.GetInstance().Media.LockClip(quickList);
                return;
            }

            // Reached after the last batch's result. It unsubscribes so results of later lock
            // calls are not handled here, resets the total and hides the progress text.
            UIController.GetInstance().Media.ClipLock -= Media_ClipLock;
            m_ClipListTotal = 0;
            m_btnRefresh.IsEnabled = true;
            m_hlSelect.IsEnabled = true;
            m_btnLock.IsEnabled = true;
            m_btnUnlock.IsEnabled = true;
            m_btnDelete.IsEnabled = true;
            m_txtProgress.Visibility = Visibility.Collapsed;
            UpdateUI();
        }

        /// <summary>
        /// Same flow as Media_ClipLock, but it clears the lock flag on each named entry.
        /// </summary>
        private void Media_ClipUnlock(IonAPIResult result)
        {
            var unlocked = result as IonAPIResult_Clips;
            if (unlocked != null)
            {
                foreach (IonAPIClip clip in unlocked.ClipList())
                {
                    if (m_RecTimeline.Keys.Contains(clip.Name))
                    {
                        m_RecTimeline[clip.Name].Locked = false;
                    }
                }
            }

            if (m_ClipList.Count > 0)
            {
                m_txtProgress.Text = string.Format(Strings.RECORDING_PROGRESS_UNLOCK, (m_ClipListTotal - m_ClipList.Count), m_ClipListTotal);
                int count = Math.Min(MAX_CLIP_PER_CALL, m_ClipList.Count);
                string[] quickList = m_ClipList.GetRange(0, count).ToArray();
                m_ClipList.RemoveRange(0, count);
                UIController.GetInstance().Media.UnlockClip(quickList);
                return;
            }

            UIController.GetInstance().Media.ClipUnlock -= Media_ClipUnlock;
            m_ClipListTotal = 0;
            m_btnRefresh.IsEnabled = true;
            m_hlSelect.IsEnabled = true;
            m_btnLock.IsEnabled = true;
            m_btnUnlock.IsEnabled = true;
            m_btnDelete.IsEnabled = true;
            m_txtProgress.Visibility = Visibility.Collapsed;
            UpdateUI();
        }

        /// <summary>
        /// Same flow as Media_ClipLock, but each clip named in the result is removed from both the
        /// panel and the timeline.
        /// </summary>
        private void Media_ClipDelete(IonAPIResult result)
        {
            var deleted = result as IonAPIResult_Clips;
            if (deleted != null)
            {
                foreach (IonAPIClip clip in deleted.ClipList())
                {
                    if (m_RecTimeline.Keys.Contains(clip.Name))
                    {
                        RecordingEntry rec = m_RecTimeline[clip.Name];
                        m_RecordingPanel.Children.Remove(rec);
                        m_RecTimeline.Remove(clip.Name);
                    }
                }
            }

            if (m_ClipList.Count > 0)
            {
                m_txtProgress.Text = string.Format(Strings.RECORDING_PROGRESS_DELETE, (m_ClipListTotal - m_ClipList.Count), m_ClipListTotal);
                int count = Math.Min(MAX_CLIP_PER_CALL, m_ClipList.Count);
                string[] quickList = m_ClipList.GetRange(0, count).ToArray();
                m_ClipList.RemoveRange(0, count);
                UIController.GetInstance().Media.DeleteClip(quickList);
                return;
            }

            UIController.GetInstance().Media.ClipDelete -= Media_ClipDelete;
            m_ClipListTotal = 0;
            m_btnRefresh.IsEnabled = true;
            m_hlSelect.IsEnabled = true;
            m_btnLock.IsEnabled = true;
            m_btnUnlock.IsEnabled = true;
            m_btnDelete.IsEnabled = true;
            m_txtProgress.Visibility = Visibility.Collapsed;

            // If every entry was deleted, the no-clip text is shown instead of an empty panel.
            if (m_RecTimeline.Count == 0)
            {
                m_RecordingPanel.Children.Clear();
                m_RecordingPanel.Children.Add(m_NoClipFound);
            }

            UpdateUI();
        }

        /// <summary>
        /// Sends the clip-info request for this day. It runs only for the day at the head of
        /// s_ClipInfoQueue: from the refresh handler when the queue was empty, or from the previous
        /// day's Media_ClipInfo.
        /// </summary>
        private void RequestClipInfo()
        {
            TimeSpan oneDay = new TimeSpan(0, 23, 59, 59, 999);
            // Attaching the handler before the call ensures it is in place whenever the result is
            // raised.
            UIController.GetInstance().Media.ClipInfo += Media_ClipInfo;
            // The range covers the day up to 23:59:59.999, so the next midnight is excluded. The
            // start converted by the caller is not used; the raw day is passed.
            UIController.GetInstance().Media.GetClipInfo(m_VideoInput, m_Day, m_Day + oneDay, true);
        }
        #endregion API Callbacks
        /// <summary>
        /// Starts a reload of the day's clips. It disables the actions, clears the list, shows the
        /// placeholder and queues the clip-info request.
        /// </summary>
        private void m_btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            DateTime start = m_Day;

            if (m_UseLocalTime)
                start = start.ToLocalTime();
            else
                start = start.ToUniversalTime();

            m_btnRefresh.IsEnabled = false;
            m_hlSelect.IsEnabled = false;
            m_btnLock.IsEnabled = false;
            m_btnUnlock.IsEnabled = false;
            m_btnDelete.IsEnabled = false;

            // Old entries are dropped, and the in-progress placeholder shows until Media_ClipInfo
            // replaces it.
            m_RecTimeline.Clear();
            m_RecordingPanel.Children.Clear();
            m_RecordingPanel.Children.Add(m_Inprogress);

            // Joins the shared queue. The request is sent now only if no other day is waiting;
            // otherwise the day ahead sends it from its result handler.
            s_ClipInfoQueue.Enqueue(this);
            if (s_ClipInfoQueue.Count == 1)
                RequestClipInfo();

            // Marked populated at once, so collapsing and expanding again does not reload. The
            // select toggle caption is reset to match the fresh list.
            m_Populated = true;
            m_hlSelect.Content = Strings.RECORDING_SELECTALL;
            m_hlDate.Focus();
        }
    }
}
