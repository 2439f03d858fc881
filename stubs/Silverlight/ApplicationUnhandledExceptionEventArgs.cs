// Stands in for Silverlight's System.Windows.ApplicationUnhandledExceptionEventArgs, made from the WPF
// dispatcher's unhandled-exception arguments: Handled is passed back to them.
using System.Windows.Threading;

namespace System.Windows
{
    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        private readonly DispatcherUnhandledExceptionEventArgs m_Args;

        public ApplicationUnhandledExceptionEventArgs(DispatcherUnhandledExceptionEventArgs args)
        {
            m_Args = args;
        }

        public Exception ExceptionObject { get { return m_Args.Exception; } }

        public bool Handled
        {
            get { return m_Args.Handled; }
            set { m_Args.Handled = value; }
        }
    }
}
