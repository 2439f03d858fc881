/*
 * Confirms a display resolution change with a countdown. The constructor applies the new
 * resolution as volatile configuration under "<component>.resolution" and starts a one-second
 * timer counting down from 15. Keep stops the timer and closes the popup, leaving the new value in
 * place. Revert, or the countdown reaching zero, writes the old resolution back under the same key
 * and closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace SilverIon
{
    public partial class DisplayOutputResolutionDialog : UserControl
    {
        ModalPopup m_PopupParent;
        string m_ComponentName;
        string m_OldResolution;
        string m_NewResolution;

        /// <summary>
        /// Decremented once per one-second tick, so the automatic revert comes after about 15
        /// seconds.
        /// </summary>
        int m_CountdownSeconds = 15;
        DispatcherTimer m_CountdownTimer;

        public DisplayOutputResolutionDialog(ModalPopup popup, string componentName, string oldResolution, string newResolution)
        {
            InitializeComponent();

            m_PopupParent = popup;
            m_ComponentName = componentName;
            m_OldResolution = oldResolution;
            m_NewResolution = newResolution;

            m_lblQuestion.Text = SilverIon.Resources.Strings.CFG_SECTION_DISPLAYOUTPUT_KEEPSETTINGS;
            m_lblCountdown.Text = String.Format(SilverIon.Resources.Strings.CFG_SECTION_DISPLAYOUTPUT_COUNTDOWN, m_CountdownSeconds);
            m_btnOk.Content = SilverIon.Resources.Strings.CFG_SECTION_DISPLAYOUTPUT_KEEP;
            m_btnCancel.Content = SilverIon.Resources.Strings.CFG_SECTION_DISPLAYOUTPUT_REVERT;

            m_CountdownTimer = new DispatcherTimer();
            m_CountdownTimer.Interval = new TimeSpan(0, 0, 1);
            m_CountdownTimer.Tick += new EventHandler(OnCountdownTimerCallback);
            m_CountdownTimer.Start();

            Dictionary<string, string> s = new Dictionary<string, string>(1);
            s.Add(m_ComponentName + ".resolution", m_NewResolution);

            // The new resolution takes effect while the dialog is open, so the user sees it before
            // choosing.
            UIController.GetInstance().Configuration.SetVolatileConfig(s);
        }

        private void OnCountdownTimerCallback(object sender, EventArgs e)
        {
            m_CountdownSeconds--;
            m_lblCountdown.Text = String.Format(SilverIon.Resources.Strings.CFG_SECTION_DISPLAYOUTPUT_COUNTDOWN, m_CountdownSeconds);
            // Reuses the Revert handler with null arguments; it stops the timer, so the count does
            // not go below zero.
            if (m_CountdownSeconds == 0)
                OnRevertClick(null, null);
        }

        private void OnKeepChangeClick(object sender, RoutedEventArgs e)
        {
            m_CountdownTimer.Stop();
            m_PopupParent.HideModal();
        }

        private void OnRevertClick(object sender, RoutedEventArgs e)
        {
            m_CountdownTimer.Stop();

            Dictionary<string, string> s = new Dictionary<string, string>(1);
            s.Add(m_ComponentName + ".resolution", m_OldResolution);

            UIController.GetInstance().Configuration.SetVolatileConfig(s);
            m_PopupParent.HideModal();
        }
    }
}
