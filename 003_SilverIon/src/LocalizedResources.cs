/*
 * Exposes one shared Strings instance for data binding. The backing field is static, so a set
 * through any instance changes every instance, but only that instance raises PropertyChanged.
 */
using SilverIon.Resources;
using System.ComponentModel;
namespace SilverIon
{
    public class LocalizedResources : INotifyPropertyChanged
    {
        private static Strings m_Strings = new Strings();

        public Strings LocalizedStrings
        {
            get { return m_Strings; }
            set
            {
                m_Strings = value;
                OnPropertyChanged("LocalizedStrings");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
