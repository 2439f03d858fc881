/*
 * Reads a remove reply exactly like an add reply, keeping its uniqueid list.
 */
using System.Windows;
using System.Windows.Controls;

namespace SilverIon
{
    public class IonAPIResult_RemoveScheduledDownload : IonAPIResult_AddScheduledDownload
    {
    }
}
