/*
 * Declares the callback signatures shared across the program. There are parameterless
 * notifications for cache, selection, discovery, display and navigation events. Raw HTTP
 * completion callbacks carry the response, an ION_API_CALL_STATUS and a caller-supplied token.
 * Dispatcher result handlers each take either the base IonAPIResult or one specific result type.
 * Two callbacks cover multipart data, and one passes an updated preset collection.
 */
using System.Net;

namespace SilverIon
{
    public delegate void ApplicationPackageCacheUpdatedHandler();

    public delegate void ApplicationPackageSelectedPackageChanged();

    public delegate void DiscoverHandler();

    public delegate void IdentifyDisplaysHandler();

    /// <summary>
    /// The token is typed as object, so any caller-chosen value can travel with the request and
    /// come back with its response.
    /// </summary>
    public delegate void IonAPICommandCallback(HttpWebResponse response, ION_API_CALL_STATUS callStatus, object privateToken);

    /// <summary>
    /// Same as IonAPICommandCallback except that it also passes the HttpWebRequest.
    /// </summary>
    public delegate void IonAPICommandKeepAliveCallback(HttpWebRequest request, HttpWebResponse response, ION_API_CALL_STATUS callStatus, object privateToken);

    public delegate void IonAPIDispatcher_AddDeviceMaintenanceResultHandler(IonAPIResult_AddDeviceMaintenance result);

    public delegate void IonAPIDispatcher_AddDeviceResultHandler(IonAPIResult_AddDevice result);

    public delegate void IonAPIDispatcher_AddScheduledDownloadResultHandler(IonAPIResult_AddScheduledDownload result);

    /// <summary>
    /// This has the same signature as IonAPIDispatcher_ResultHandler, but C# delegate types are
    /// distinct, so one cannot be assigned to the other without wrapping.
    /// </summary>
    public delegate void IonAPIDispatcher_ForceUpdateDeviceStatusResultHandler(IonAPIResult result);

    public delegate void IonAPIDispatcher_QueryDeviceMaintenanceResultHandler(IonAPIResult_QueryDeviceMaintenance result);

    public delegate void IonAPIDispatcher_QueryDeviceStatusResultHandler(IonAPIResult_QueryDeviceStatus result);

    public delegate void IonAPIDispatcher_QueryScheduledDownloadResultHandler(IonAPIResult_QueryScheduledDownload result);

    public delegate void IonAPIDispatcher_QueryUnitVideoInputResultHandler(IonAPIResult_QueryUnitVideoInput result);

    public delegate void IonAPIDispatcher_RemoveDeviceMaintenanceResultHandler(IonAPIResult_RemoveDeviceMaintenance result);

    public delegate void IonAPIDispatcher_RemoveDeviceResultHandler(IonAPIResult_RemoveDevice result);

    public delegate void IonAPIDispatcher_RemoveScheduledDownloadResultHandler(IonAPIResult_RemoveScheduledDownload result);

    public delegate void IonAPIDispatcher_ResultHandler(IonAPIResult result);

    public delegate void IonAPIDispatcher_UpdateScheduledDownloadResultHandler(IonAPIResult_UpdateScheduledDownload result);

    /// <summary>
    /// Reports a count of bytes.
    /// </summary>
    public delegate void IonAPIHelper_MultipartDataReceived(int nbBytes);

    /// <summary>
    /// Receives the bytes of one part.
    /// </summary>
    public delegate void IonAPIHelper_MultipartHandler(byte[] part);

    public delegate void NavigationCompletedHandler();

    public delegate void PresetUpdatedHandler(PresetCollection presetCollection);
}
