// Stands in for Silverlight's System.Windows.Deployment: Current.Dispatcher is the application's UI thread
// dispatcher (the calling thread's one when no application runs).
using System.Windows.Threading;

namespace System.Windows
{
    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher
        {
            get { return Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher; }
        }
    }
}
