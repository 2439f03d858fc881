/*
 * Observable collection of ExternalDevice objects, with nothing added to it.
 */
using System.Collections.ObjectModel;
using SilverIon.Resources;

namespace SilverIon
{
    public class ExternalDeviceList : ObservableCollection<ExternalDevice>
    {
    }
}
