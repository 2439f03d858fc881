/*
 * Observable collection of strings, with nothing added to it.
 */
using System;
using System.Collections.ObjectModel;
using SilverIon.Resources;

namespace SilverIon
{
    public class ProtocolList : ObservableCollection<String>
    {
    }
}
