/*
 * Holds one video input's name, display name and selection flag as a bindable item. Each setter
 * stores the value and then raises PropertyChanged with that property's name, so bound controls
 * refresh.
 */
namespace SilverIon {
    
    
    public class ScheduledDownloadVideoInputContext : System.ComponentModel.INotifyPropertyChanged {
        
        private string m_InputName = string.Empty;
        
        private string m_FriendlyName = string.Empty;
        
        private bool m_Selected = false;
        
        public string InputName {
            get {
                return m_InputName;
            }
            set {
                m_InputName = value;
                this.NotifyPropertyChanged("InputName");
            }
        }
        
        public string FriendlyName {
            get {
                return m_FriendlyName;
            }
            set {
                m_FriendlyName = value;
                this.NotifyPropertyChanged("FriendlyName");
            }
        }
        
        public bool Selected {
            get {
                return m_Selected;
            }
            set {
                m_Selected = value;
                this.NotifyPropertyChanged("Selected");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises the event only when a handler is attached. The setters call it on every
        /// assignment, even when the new value equals the old one.
        /// </summary>
        private void NotifyPropertyChanged(string info) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }
    }
}
