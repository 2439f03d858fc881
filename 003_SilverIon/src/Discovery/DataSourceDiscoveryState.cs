/*
 * Tracks data sources announced through events on UIController.GetInstance().System, and fills in
 * their capabilities when a capabilities reply arrives. Discovery events build CameraInfo objects
 * keyed by "ip:port" and store them in a private dictionary and in a bindable list. A later
 * capabilities reply looks each device up by the same key, sets its support flags, appends its
 * streaming profiles and raises a done or error event. The constructor subscribes both handlers
 * and Dispose removes them. CurrentDataSource is set by callers and read back by the discovery
 * pages.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Linq;

using SilverIon;

namespace SilverIon.Discovery
{
    public class DataSourceDiscoveryState : IDisposable
    {
        public event GetDeviceCapabilitiesErrorHandler OnGetDeviceCapabilitiesError;
        public event GetDeviceCapabilitiesDoneHandler OnGetDeviceCapabilitiesDone;

        /// <summary>
        /// Set from outside this class. The capabilities handler passes it to the error event
        /// whichever device the reply concerned, and FinalDiscoveryView reads it to build its
        /// summary.
        /// </summary>
        public IDataSourceDiscoveryInfo CurrentDataSource;
        
        /// <summary>
        /// Keys have the form ip + ":" + port, the same string stored in CameraInfo.UniqueId, so
        /// discovery events and capabilities replies meet on it. CameraInfoList holds the same
        /// objects in arrival order for binding.
        /// </summary>
        private Dictionary<String, IDataSourceDiscoveryInfo> m_DataSources = new Dictionary<string, IDataSourceDiscoveryInfo>();
        public ObservableCollection<CameraInfo> CameraInfoList = new ObservableCollection<CameraInfo>();
        /// <summary>
        /// Through these handlers the event source keeps a reference to this object until Dispose
        /// removes them.
        /// </summary>
        public DataSourceDiscoveryState()
        {
            UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);
            UIController.GetInstance().System.DiscoverDeviceCapabilitiesResult += new IonAPIDispatcher_ResultHandler(System_DiscoverDeviceCapabilitiesResult);
        }

        /// <summary>
        /// Returns null for an unknown id; a null id throws, as Dictionary does for null keys.
        /// </summary>
        public IDataSourceDiscoveryInfo GetDataSourceInfo(String id)
        {
            if (m_DataSources.ContainsKey(id))
                return m_DataSources[id];
            else
                return null;
        }

        void System_DiscoverDeviceCapabilitiesResult(IonAPIResult result)
        {
            IonAPIResult_DiscoverDeviceCapabilities capabilitiesResult = result as IonAPIResult_DiscoverDeviceCapabilities;
            // The error is reported against CurrentDataSource, not the device named in the reply.
            // Without an error handler the reply is still dropped.
            if (capabilitiesResult.XmlPayload == null)
            {
                if (OnGetDeviceCapabilitiesError != null)
                    OnGetDeviceCapabilitiesError(CurrentDataSource);
                return;
            }
            if (capabilitiesResult.ResultStatus == ION_API_RESULT_STATUS.FAIL)
            {
                if (OnGetDeviceCapabilitiesError != null)
                    OnGetDeviceCapabilitiesError(CurrentDataSource);
                return;
            }

            CameraInfo ci = null;
            // Devices are handled in document order, so devices before a failing one have already
            // been updated and announced by the time the error event is raised.
            foreach (XElement device in from dev in capabilitiesResult.XmlPayload.Descendants("device")
                               select dev)
            {
                String key = device.Attribute("ip").Value + ":" + device.Attribute("port").Value;
                // An unknown key aborts the rest of the reply, so each device must first have
                // arrived through a devicediscovered event.
                if (m_DataSources.ContainsKey(key))
                    ci = m_DataSources[key] as CameraInfo;   
                else
                {
                    if (OnGetDeviceCapabilitiesError != null)
                        OnGetDeviceCapabilitiesError(CurrentDataSource);
                    return;
                }

                // Convert.ToBoolean accepts "true" and "false" in any case. A missing attribute
                // makes Attribute return null and .Value throw, and this handler has no catch.
                ci.SupportMulticast = Convert.ToBoolean(device.Attribute("support.multicast").Value);
                ci.SupportRtspTcp = Convert.ToBoolean(device.Attribute("support.rtsp.tcp").Value);
                ci.SupportRtspHttp = Convert.ToBoolean(device.Attribute("support.rtsp.http").Value);
            
                foreach (XElement profile in from prof in device.Descendants("streaming.profiles").Descendants("profile")
                                    select prof)
                {
                    String encoding = profile.Attribute("video.encoding").Value;
                    // Only H.264 and MJPEG profiles are kept, compared case-insensitively;
                    // profiles with any other encoding are skipped without notice.
                    if (String.Compare(encoding, "h264", StringComparison.OrdinalIgnoreCase) == 0 ||
                        String.Compare(encoding, "mjpeg", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        CameraStreamingProfile csp = new CameraStreamingProfile();
                        csp.Token = profile.Attribute("token").Value;
                        csp.Bitrate = profile.Attribute("bitrate").Value;
                        csp.Framerate = profile.Attribute("framerate").Value;
                        csp.Resolution = profile.Attribute("resolution").Value;
                        csp.Encoding = profile.Attribute("video.encoding").Value;
                        // Missing URI elements become empty strings, which the profile's
                        // SupportedTransports treats as a transport not offered.
                        csp.VideoStreamingUri = profile.Element("streaming.uri") == null ? String.Empty : profile.Element("streaming.uri").Value;
                        csp.VideoHttpStreamingUri = profile.Element("rtsp.http.streaming.uri") == null ? String.Empty : profile.Element("rtsp.http.streaming.uri").Value;
                        csp.VideoMulticastStreamingUri = profile.Element("rtsp.multicast.streaming.uri") == null ? String.Empty : profile.Element("rtsp.multicast.streaming.uri").Value;
                        csp.VideoTcpStreamingUri = profile.Element("rtsp.tcp.streaming.uri") == null ? String.Empty : profile.Element("rtsp.tcp.streaming.uri").Value;
                        csp.JpegUri = profile.Element("jpeg.uri") == null ? String.Empty : profile.Element("jpeg.uri").Value;
                        // Profiles are appended to whatever the list already holds; nothing here
                        // clears it first.
                        ci.Profiles.Add(csp);
                    }
                }

                // Raised once per device in the reply, after its profiles have been added.
                if (OnGetDeviceCapabilitiesDone != null)
                    OnGetDeviceCapabilitiesDone(m_DataSources[key]);
            }
        }
        void System_EventsReceived(SilverIon.EventPart_Info[] eventList)
        {
            if (eventList != null)
            {
                foreach (EventPart_Info evt in eventList)
                {
                    // The try wraps each event, so a malformed event is only logged and the rest
                    // of the list is still processed. Within one event, devices read before the
                    // exception are already stored.
                    try
                    {
                        if (evt.Type == "devicediscovered")
                        {
                            foreach (CameraInfo ci in from entry in evt.Value.Descendants("device")
                                                      select new CameraInfo()
                                                      {
                                                          Protocol = entry.Attribute("protocols").Value,
                                                          UniqueId = entry.Attribute("ip").Value + ":" + entry.Attribute("port").Value,
                                                          IpAddress = entry.Attribute("ip").Value,
                                                          Port = entry.Attribute("port").Value,
                                                          Model = entry.Attribute("model").Value,
                                                          Name = entry.Attribute("name").Value
                                                      })
                            {
                                // A device seen again under the same ip:port keeps its first
                                // CameraInfo, and later announcements of it are ignored.
                                if (!m_DataSources.ContainsKey(ci.UniqueId))
                                {
                                    m_DataSources[ci.UniqueId] = ci;
                                    CameraInfoList.Add(ci);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(ex.Message);
                    }
                }
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Removing a new delegate instance works because delegates with the same target and
            // method compare equal.
            UIController.GetInstance().System.EventsReceived -= new UIController_EventsReceived_EventHandler(System_EventsReceived);
            UIController.GetInstance().System.DiscoverDeviceCapabilitiesResult -= new IonAPIDispatcher_ResultHandler(System_DiscoverDeviceCapabilitiesResult);
        }

        #endregion
    }
}
