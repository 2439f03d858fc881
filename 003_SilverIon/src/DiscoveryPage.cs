/*
 * Base page for the wizard steps: a step can override ValidateForErrors and ViewType and set
 * m_LastError, which GetErrorDetails returns for display when validation fails.
 */
using System.Windows.Controls;
using System;

namespace SilverIon
{
    public class DiscoveryPage : System.Windows.Controls.Navigation.Page
    {
        protected String m_LastError = String.Empty;
        protected IonAPIConstants.DiscoveryViews m_ViewType = IonAPIConstants.DiscoveryViews.SourceSelectionView;

        public DiscoveryPage()
            : base()
        { }

        public virtual bool ValidateForErrors()
        {
            return true;
        }

        public virtual IonAPIConstants.DiscoveryViews ViewType { get { return IonAPIConstants.DiscoveryViews.Unknown; } }

        public String GetErrorDetails()
        {
            return m_LastError;
        }

    }
}
