/*
 * Tracks the current section and raises SectionChanged when Navigate moves to a different real
 * section. Requests for INVALID or CURRENT, and repeats of the current section, are ignored. Start
 * and Stop do nothing.
 */
using System;
using System.Windows;

namespace SilverIon
{
    public class UIController_Navigation
    {
        public enum SECTIONS
        {
            INVALID,
            CURRENT,
            LOGIN,
            STATUS,
            CONFIGURATION,
            DIAGNOSTICS,
            MAINTENANCE,
            LIVEVIEWER,
            RECORDING,
            DEVICES,
            EXTERNALDEVICES,
            REPORTING,
            NOTIFICATION,
            APPLICATION
        }
        /// <summary>
        /// Starting at INVALID means the first valid Navigate call always raises the event.
        /// </summary>
        private SECTIONS m_CurrentSection = SECTIONS.INVALID;
        public event UIController_SectionChanged_EventHandler SectionChanged;
        public void Start()
        {
        }

        public void Stop()
        {
        }

        public void Navigate(SECTIONS section)
        {
            if (section != SECTIONS.INVALID && SECTIONS.CURRENT != section)
            {
                if (section != m_CurrentSection)
                {
                    // The field is updated before handlers run, so handlers reading CurrentSection
                    // see the new section. If a handler throws, the exception is rethrown, later
                    // subscribers are not called, and the section stays changed.
                    m_CurrentSection = section;
                    if (SectionChanged != null)
                    {
                        try
                        {
                            SectionChanged(m_CurrentSection);
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }
            }
        }
        public SECTIONS CurrentSection
        {
            get
            {
                return m_CurrentSection;
            }
        }
    }
}
