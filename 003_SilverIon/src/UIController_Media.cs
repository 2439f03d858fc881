/*
 * Connects the media part of the Ion API to the UI. Its public methods forward requests to
 * m_IonApi.Media, and the handlers attached in Start turn the dispatcher's results into this
 * class's own events, so Start has to run before any result reaches subscribers. Clip info and PTZ
 * position queries set UIController's busy state before sending, and their result handlers clear
 * it. It also listens for system events and turns edge recording state changes into updates of the
 * recording mode configuration attribute, followed by an OnRecordingStateChanged event. Most
 * handlers swallow exceptions that subscribers throw.
 */
using System;
using System.Xml.Linq;

namespace SilverIon
{
    public class UIController_Media
    {
        IonAPIController m_IonApi;

        /// <summary>
        /// Raised with the event source and the new raw mode, "RecordContinuous" or "NotRecorded".
        /// </summary>
        public event UIController_RecordingStateChanged_Handler OnRecordingStateChanged;
        public event UIController_MjpegReceived_EventHandler MjpegReceived;
        public event UIController_MjpegState_EventHandler MjpegStateChanged;
        public event IonAPIDispatcher_ResultHandler ClipInfo;
        public event IonAPIDispatcher_ResultHandler ClipLock;
        public event IonAPIDispatcher_ResultHandler ClipUnlock;
        public event IonAPIDispatcher_ResultHandler ClipDelete;
        public event IonAPIDispatcher_ResultHandler PtzPositionQuery;
        public event IonAPIDispatcher_ResultHandler JpegUploadTriggered;
        public event UIController_JpegReceived_EventHandler JpegReceived;
        public event UIController_DisplayOutputSnapshotReceived_EventHandler DisplayOutputSnapshotReceived;
        public event IonAPIDispatcher_ResultHandler TriggerAutoFocusResult;
        public event UIController_TestDataSourceConnection_EventHandler TestDataSourceConnectionResult;

        /// <summary>
        /// The constructor only stores the controller; nothing is subscribed until Start.
        /// </summary>
        public UIController_Media(IonAPIController apiController)
        {
            m_IonApi = apiController;
        }

        /// <summary>
        /// Attaches one handler per Media result event, plus the system events handler. Calling
        /// Start twice attaches each handler twice, so every result would raise its event twice.
        /// </summary>
        public void Start()
        {
            m_IonApi.Media.MjpegPartResult += new IonAPIDispatcher_ResultHandler(Media_MjpegPartResult);
            m_IonApi.Media.MjpegResult += new IonAPIDispatcher_ResultHandler(Media_MjpegResult);
            m_IonApi.Media.ClipInfoResult += new IonAPIDispatcher_ResultHandler(Media_ClipInfoResult);
            m_IonApi.Media.DeleteClipsResult += new IonAPIDispatcher_ResultHandler(Media_DeleteClipsResult);
            m_IonApi.Media.LockClipsResult += new IonAPIDispatcher_ResultHandler(Media_LockClipsResult);
            m_IonApi.Media.UnlockClipsResult += new IonAPIDispatcher_ResultHandler(Media_UnlockClipsResult);
            m_IonApi.Media.QueryPtzPositionResult += new IonAPIDispatcher_ResultHandler(Media_QueryPtzPositionResult);
            m_IonApi.Media.TriggerJpegUploadResult += new IonAPIDispatcher_ResultHandler(Media_TriggerJpegUploadResult);
            m_IonApi.Media.JpegResult += new IonAPIDispatcher_ResultHandler(Media_JpegResult);
            m_IonApi.Media.GetDisplayOutputSnapshotResult += new IonAPIDispatcher_ResultHandler(Media_GetDisplayOutputSnapshotResult);
            m_IonApi.Media.TriggerAutoFocusResult += new IonAPIDispatcher_ResultHandler(Media_TriggerAutoFocusResult);
            m_IonApi.Media.TestDataSourceConnectionResult += new IonAPIDispatcher_ResultHandler(Media_TestDataSourceConnectionResult);
                        
            UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);            
        }
        /// <summary>
        /// Each removal builds a new delegate, which still matches the one added in Start because
        /// delegates compare equal by target and method.
        /// </summary>
        public void Stop()
        {
            m_IonApi.Media.MjpegPartResult -= new IonAPIDispatcher_ResultHandler(Media_MjpegPartResult);
            m_IonApi.Media.JpegResult -= new IonAPIDispatcher_ResultHandler(Media_JpegResult);
            m_IonApi.Media.ClipInfoResult -= new IonAPIDispatcher_ResultHandler(Media_ClipInfoResult);
            m_IonApi.Media.DeleteClipsResult -= new IonAPIDispatcher_ResultHandler(Media_DeleteClipsResult);
            m_IonApi.Media.LockClipsResult -= new IonAPIDispatcher_ResultHandler(Media_LockClipsResult);
            m_IonApi.Media.UnlockClipsResult -= new IonAPIDispatcher_ResultHandler(Media_UnlockClipsResult);
            m_IonApi.Media.QueryPtzPositionResult -= new IonAPIDispatcher_ResultHandler(Media_QueryPtzPositionResult);
            m_IonApi.Media.TriggerJpegUploadResult -= new IonAPIDispatcher_ResultHandler(Media_TriggerJpegUploadResult);
            m_IonApi.Media.GetDisplayOutputSnapshotResult -= new IonAPIDispatcher_ResultHandler(Media_GetDisplayOutputSnapshotResult);
            m_IonApi.Media.TestDataSourceConnectionResult -= new IonAPIDispatcher_ResultHandler(Media_TestDataSourceConnectionResult);
        }

        /// <summary>
        /// Handles one batch of system events; a null batch is ignored.
        /// </summary>
        private void System_EventsReceived(EventPart_Info[] eventList)
        {
            if (eventList != null)
            {
                foreach(EventPart_Info eventPart in eventList)
                {
                    try
                    {
                        // Only edge recording state changes are handled; every other event type is
                        // passed over.
                        if (eventPart.Type == "edgerecordingstatechange")
                        {
                            // The configuration key is the event source with
                            // ".recording.recordingmode" appended, so the source has to use the
                            // same naming as the configuration keys.
                            IonAPIAttribute attr = IonAPIConfiguration.Attribute(eventPart.Source + ".recording.recordingmode");

                            if (attr != null)
                            {
                                // "on" stores "RecordContinuous", and any other value stores
                                // "NotRecorded". These are the raw values that
                                // RecordingInputStatus.Status maps to its recording and idle
                                // labels.
                                if (eventPart.Value.Value == "on")
                                {
                                    attr.Value = "RecordContinuous";
                                }
                                else
                                {
                                    attr.Value = "NotRecorded";
                                }
                            }
                        
                            // If the attribute was not found, attr.Value throws here. The catch
                            // below then skips the notification for this event, and the loop goes
                            // on with the next one.
                            if (OnRecordingStateChanged != null)
                            {
                                OnRecordingStateChanged(eventPart.Source, attr.Value);
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Frames arrive later through Media_MjpegPartResult as MjpegReceived events, and the
        /// stream's start or failure arrives as MjpegStateChanged.
        /// </summary>
        public void MjpegStream(string source)
        {
            m_IonApi.Media.Mjpeg(source);
        }

        public void MjpegStreamStop()
        {
            m_IonApi.Media.MjpegStop();
        }

        public void GetJpeg(string source)
        {
            m_IonApi.Media.Jpeg(source);
        }

        /// <summary>
        /// Builds the query string for a clip info request. For example, an empty source, both
        /// dates set to DateTime.MinValue and showClipNames false give
        /// "sources=videoinput_*:*&amp;showclipnames=false".
        /// </summary>
        public void GetClipInfo(string source, DateTime start, DateTime end, bool showClipNames)
        {
            string parameters = string.Empty;

            if (string.IsNullOrEmpty(source)) // Source is empty, use all inputs
            {
                parameters += "sources=videoinput_*:*";
            }
            else
            {
                parameters += "sources=" + source;
            }

            // DateTime.MinValue means no bound. Any other value is converted to UTC and written
            // with millisecond precision and a trailing Z.
            if (start != DateTime.MinValue)
            {
                parameters += "&start=" + start.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
            }

            if (end != DateTime.MinValue)
            {
                parameters += "&end=" + end.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
            }

            if (!showClipNames)
            {
                parameters += "&showclipnames=false";
            }
         	
            // The busy state is cleared in Media_ClipInfoResult when any result arrives,
            // successful or failed.
            UIController.GetInstance().NotifyBusyState(true);
            m_IonApi.Media.ClipInfo(parameters);
        }

        public void DeleteClip(string[] clipList)
        {
            m_IonApi.Media.DeleteClips(clipList);
        }

        public void LockClip(string[] clipList)
        {
            m_IonApi.Media.LockClips(clipList);
        }

        public void UnlockClip(string[] clipList)
        {
            m_IonApi.Media.UnlockClips( clipList );
        }

        public void StartOnDemandRecording(string input)
        {
            m_IonApi.Media.StartOnDemandRecording(input);
        }

        public void StopOnDemandRecording(string input)
        {
            m_IonApi.Media.StopOnDemandRecording(input);
        }

        public void ResetSenor(string input)
        {
            m_IonApi.Media.ResetSensor(input);
        }

        public void TriggerAutoFocus(string input)
        {
            m_IonApi.Media.TriggerAutoFocus(input);
        }

        public void TriggerWhiteBalance(string input)
        {
            m_IonApi.Media.TriggerWhiteBalance(input);
        }

        public void QueryPtzPosition(string input)
        {
            // The busy state is cleared in Media_QueryPtzPositionResult when any result arrives.
            UIController.GetInstance().NotifyBusyState(true);
            m_IonApi.Media.QueryPtzPosition(input);
        }

        public void TriggerJpegUpload()
        {
            m_IonApi.Media.TriggerJpegUpload();
        }

        public void GetDisplayOutputSnapshot(string output)
        {
            m_IonApi.Media.GetDisplayOutputSnapshot(output);
        }

        public void TestDataSourceConnection(string datasource)
        {
            m_IonApi.Media.TestDataSourceConnection(datasource);
        }

        public void ResetCalibration(string input)
        {
            m_IonApi.Media.ResetCalibration(input);
        }

        private void Media_MjpegResult(IonAPIResult result)
        {
            // An ERROR call status or a FAIL result reports the stream as stopped; every other
            // combination reports it as running.
            if ( ( result.CallStatus == ION_API_CALL_STATUS.ERROR ) || ( result.ResultStatus == ION_API_RESULT_STATUS.FAIL ) )
            {
                if (MjpegStateChanged != null)
                {
                    MjpegStateChanged(false);
                }
            }
            else
            {
                if (MjpegStateChanged != null)
                {
                    MjpegStateChanged(true);
                }
            }
        }
      
        private void Media_MjpegPartResult(IonAPIResult result)
        {
            // The cast happens before the status check. Only a COMPLETED call with an OK result
            // forwards the frame to MjpegReceived.
            IonAPIResult_MjpegPart mjpegResult = result as IonAPIResult_MjpegPart;

            if ((result.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (result.ResultStatus == ION_API_RESULT_STATUS.OK))
            {
                if (MjpegReceived != null)
                {
                    MjpegReceived(mjpegResult.MjpegPart);
                }
            }
        }

        private void Media_JpegResult(IonAPIResult result)
        {
            // Same rule as for MJPEG parts: the data reaches JpegReceived only for a COMPLETED
            // call with an OK result.
            IonAPIDispatcherMedia.IonAPIResult_JpegResult jpegResult = result as IonAPIDispatcherMedia.IonAPIResult_JpegResult;

            if ((result.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (result.ResultStatus == ION_API_RESULT_STATUS.OK))
            {
                if (JpegReceived != null)
                {
                    JpegReceived(jpegResult.Data);
                }
            }
        }

        private void Media_ClipInfoResult(IonAPIResult result)
        {
            // The busy state is cleared before subscribers run, so it is cleared even for a failed
            // result or a subscriber that throws.
            UIController.GetInstance().NotifyBusyState(false);

            // Subscribers receive the raw result and check its status themselves; any exception
            // they throw is swallowed. The lock, unlock, delete, PTZ, upload and autofocus
            // handlers below follow the same pattern.
            if (ClipInfo != null)
            {
                try
                {
                    ClipInfo(result);
                }
                catch (Exception)
                {
                }
            }
        }

        private void Media_LockClipsResult(IonAPIResult result)
        {
            if (ClipLock != null)
            {
                try
                {
                    ClipLock(result);
                }
                catch (Exception)
                {
                }
            }
        }

        private void Media_UnlockClipsResult(IonAPIResult result)
        {
            if (ClipUnlock != null)
            {
                try
                {
                    ClipUnlock(result);
                }
                catch (Exception)
                {
                }
            }
        }

        private void Media_DeleteClipsResult(IonAPIResult result)
        {
            if (ClipDelete != null)
            {
                try
                {
                    ClipDelete(result);
                }
                catch (Exception)
                {
                }
            }
        }

        private void Media_QueryPtzPositionResult(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);

            if (PtzPositionQuery != null)
            {
                try
                {
                    PtzPositionQuery(result);
                }
                catch (Exception)
                {
                }
            }
        }

        private void Media_TriggerJpegUploadResult(IonAPIResult result)
        {
            if (JpegUploadTriggered != null)
            {
                try
                {
                    JpegUploadTriggered(result);
                }
                catch (Exception)
                {
                }
            }
        }

        private void Media_GetDisplayOutputSnapshotResult(IonAPIResult result)
        {
            IonAPIDispatcherMedia.IonAPIResult_GetDisplayOutputSnapshotResult outputResult = result as IonAPIDispatcherMedia.IonAPIResult_GetDisplayOutputSnapshotResult;

            // Only a successful result raises DisplayOutputSnapshotReceived, carrying the output
            // name and its data.
            if ((result.CallStatus == ION_API_CALL_STATUS.COMPLETED) && (result.ResultStatus == ION_API_RESULT_STATUS.OK))
            {
                if (DisplayOutputSnapshotReceived != null)
                {
                    DisplayOutputSnapshotReceived(outputResult.DisplayOutput, outputResult.Data);
                }
            }
        }
        
        private void Media_TriggerAutoFocusResult(IonAPIResult result)
        {
            if (TriggerAutoFocusResult != null)
            {
                try
                {
                    TriggerAutoFocusResult(result);
                }
                catch (Exception)
                {
                }
            }
        }

        private void Media_TestDataSourceConnectionResult(IonAPIResult result)
        {
            // A result whose call did not complete raises no event at all.
            if (result.CallStatus == ION_API_CALL_STATUS.COMPLETED)
            {
                if (TestDataSourceConnectionResult != null)
                {
                    // An exception here from a malformed response, or a missing element or
                    // attribute, is swallowed, like the other result handlers.
                    try
                    {
                        XDocument xml = XDocument.Parse(result.RawResponse);
                        // The response is expected to nest ionrsp, media.ion,
                        // testdatasourceconnection and connectionresult. The connectionresult
                        // element carries a datasource attribute and holds the status as its text.
                        XElement attributeElement = xml.Element("ionrsp").Element("media.ion").Element("testdatasourceconnection").Element("connectionresult");

                        string datasource = attributeElement.Attribute("datasource").Value;
                        string status = attributeElement.Value;

                        TestDataSourceConnectionResult(datasource, status);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
