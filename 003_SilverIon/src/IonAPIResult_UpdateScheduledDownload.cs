/*
 * Reads an update reply exactly like an add reply, keeping its uniqueid list.
 */
using System.Windows;
using System.Windows.Controls;

namespace SilverIon
{
    public class IonAPIResult_UpdateScheduledDownload : IonAPIResult_AddScheduledDownload
    {
    }
}
