/*
 * Sends media requests to the device's web service and turns each reply into a result object that
 * is raised as an event on the UI thread. Most public methods build a URL under m_BaseUrl and pass
 * it to SendIonAPICommand along with a completion handler. That handler parses the reply, either
 * as XML through ParseXML or as raw JPEG bytes, and posts it with UIThread.Post to a small method
 * that raises the matching event only if it has subscribers. Live MJPEG works differently: it
 * opens its own browser request and feeds the multipart stream to an IonAPIHelperMultipart reader,
 * which reports each frame through MjpegPartResult. The MJPEG path shares m_EventReader,
 * m_IsStreaming and m_Source, and it reconnects by itself when the stream ends while still marked
 * as streaming.
 */
using System;
using System.Net;
using System.Text;
using System.Xml.Linq;

using System.Net.Browser;

using System.Linq;

namespace SilverIon {
    public class IonAPIDispatcherMedia : IonAPIDispatcherBase {

        /// <summary>
        /// Result of Jpeg. Data holds the body bytes only when the reply was an image/jpeg of
        /// known, positive length.
        /// </summary>
        public class IonAPIResult_JpegResult : IonAPIResult {
            public byte[] Data { get; set; }
        }

        /// <summary>
        /// Result of GetDisplayOutputSnapshot. DisplayOutput echoes the requested output name,
        /// which travels through the privateToken of the request.
        /// </summary>
        public class IonAPIResult_GetDisplayOutputSnapshotResult : IonAPIResult {
            public string DisplayOutput { get; set; }
            public byte[] Data { get; set; }
        }

        /// <summary>
        /// Multipart reader for the live MJPEG stream. It is created on the first multipart reply,
        /// reused while streaming, and set back to null by MjpegStop after its handler is detached.
        /// </summary>
        private IonAPIHelperMultipart m_EventReader;

        /// <summary>
        /// Raised once per connection attempt with the outcome of opening the MJPEG stream. It is
        /// also raised when a reconnect is started or when a stream ends after MjpegStop.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler MjpegResult;
        /// <summary>
        /// Raised for each frame part the reader delivers, with an IonAPIResult_MjpegPart built
        /// from the part bytes.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler MjpegPartResult;

        /// <summary>
        /// True from the moment a multipart reply starts being read until MjpegStop. A null part
        /// arriving while this is true triggers a reconnect instead of an error.
        /// </summary>
        private bool m_IsStreaming;
        /// <summary>
        /// Source of the current stream, kept so the reconnect paths can call StartStreaming again
        /// without the caller.
        /// </summary>
        private string m_Source;

        /// <summary>
        /// StartStreaming only begins an asynchronous request, so the source is stored right after
        /// it. Both reconnect paths read it back from m_Source.
        /// </summary>
        public void Mjpeg(string source) {
            StartStreaming(source);
            m_Source = source;
        }

        /// <summary>
        /// Opens the MJPEG request and returns at once. The reply is handled in
        /// Mjpeg_ResponseReady. If building or sending the request throws, the failure is posted as
        /// an ERROR/FAIL MjpegResult instead of being thrown to the caller.
        /// </summary>
        private void StartStreaming(string source) {

            try {
                // The source is appended as given, without escaping, so it must already be valid
                // in a query string. The tick count makes each URL differ, so the same stream
                // request is never repeated verbatim, for example &unused=638000000000000000.
                Uri url = new Uri(m_BaseUrl, "/services/media.ion?sel=mjpeg&source=" + source + "&unused=" + DateTime.Now.Ticks.ToString());
                // BrowserHttp routes the request through the browser, so it carries the
                // credentials the user logged in with.
                HttpWebRequest webRequest = (HttpWebRequest)WebRequestCreator.BrowserHttp.Create(url);
                webRequest.Method = "GET";
                // This custom header and no-cache are sent with every MJPEG request.
                webRequest.Headers["x-ionsilverlight"] = "true";
                webRequest.Headers["Cache-Control"] = "no-cache";
                // Looks up the credential for this exact URL from the shared Credentials store of
                // the dispatcher.
                webRequest.Credentials = Credentials.GetCredential(url, null);
                // Without this setting, the browser stack would buffer the whole body before the
                // callback runs. An endless multipart stream would then never be handed to the
                // reader.
                webRequest.AllowReadStreamBuffering = false;
                // The request is passed as the async state so that the callback can call
                // EndGetResponse on it.
                webRequest.BeginGetResponse(new AsyncCallback(Mjpeg_ResponseReady), webRequest);
            }
            catch (Exception) {
                IonAPIResult result = new IonAPIResult();
                result.CallStatus = ION_API_CALL_STATUS.ERROR;
                result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
                UIThread.Post(PostMjpegResult, result);
            }
        }

        /// <summary>
        /// Runs on a background thread when the MJPEG reply headers arrive. Every path, including
        /// exceptions, ends by posting one MjpegResult, and only the multipart case goes on to
        /// deliver frames.
        /// </summary>
        void Mjpeg_ResponseReady(IAsyncResult asyncResult) {

            IonAPIResult ionApiResult = new IonAPIResult();
            try
            {
                HttpWebRequest webRequest = asyncResult.AsyncState as HttpWebRequest;
                webRequest.Headers["x-ionsilverlight"] = "true";
                // EndGetResponse throws on network or HTTP errors. That exception lands in the
                // catch below as ERROR/FAIL.
                HttpWebResponse webResponse = webRequest.EndGetResponse(asyncResult) as HttpWebResponse;

                if (webResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {

                    // A reply that is not multipart/x-mixed-replace is not a frame stream. In that
                    // case the reported content length decides between retrying and failing.
                    if (webResponse.ContentType.IndexOf("multipart/x-mixed-replace") == -1)
                    {
                        // A length of -1 means the length is unknown. This case is treated as a
                        // stream that should be retried: any old reader is stopped, and a fresh
                        // request goes out for the same source.
                        if (webResponse.ContentLength == -1)
                        {
                            //start again
                            if (m_EventReader != null)
                            {
                                MjpegStop();
                            }
                            // A new request is started from inside the callback. Its own result
                            // arrives later through another call to this method, while the OK
                            // posted here only reports that the retry was issued.
                            StartStreaming(m_Source);

                            ionApiResult.CallStatus = ION_API_CALL_STATUS.COMPLETED;
                            ionApiResult.ResultStatus = ION_API_RESULT_STATUS.OK;
                        }
                        else
                        {
                            // A finite, non-multipart body is reported as completed but failed,
                            // and no reader is started.
                            ionApiResult.CallStatus = ION_API_CALL_STATUS.COMPLETED;
                            ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
                        }
                    }
                    else
                    {
                        ionApiResult.CallStatus = ION_API_CALL_STATUS.COMPLETED;
                        ionApiResult.ResultStatus = ION_API_RESULT_STATUS.OK;

                        // The reader is created and subscribed only once. A second multipart reply
                        // reuses the same reader, so the part handler is never attached twice.
                        if (m_EventReader == null)
                        {
                            m_EventReader = new IonAPIHelperMultipart();
                            m_EventReader.PartResult += m_EventReader_PartResult;
                        }
                        // This is set before ReadParts so that a null part reported while reading
                        // is treated as a dropped stream to reconnect, not as a stop.
                        m_IsStreaming = true;
                        // The reader splits the body on the "--mjpegvideo" boundary. The request
                        // is passed along, presumably so the reader can end it when stopped.
                        m_EventReader.ReadParts("--mjpegvideo", webResponse.GetResponseStream(), true, webRequest);
                    }
                }
                else
                {
                    // Any HTTP status other than 200 counts as an error, and no reader is started.
                    ionApiResult.CallStatus = ION_API_CALL_STATUS.ERROR;
                    ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
                }
            }
            catch
            {
                ionApiResult.CallStatus = ION_API_CALL_STATUS.ERROR;
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request MJPEG - Result received and ready to dispatch");
            // The result is posted on the UI thread in every case, so subscribers can touch UI
            // objects directly.
            UIThread.Post(PostMjpegResult, ionApiResult);
        }

        /// <summary>
        /// Called by the multipart reader for each part. A null part is handled as the end of the
        /// stream, and any non-null part is a frame.
        /// </summary>
        void m_EventReader_PartResult(byte[] part) {

            if (part == null) {

                // The stream ended while still marked as streaming, so it reconnects. MjpegStop
                // clears the flag and the reader, and StartStreaming requests the stream again for
                // m_Source.
                if (m_IsStreaming) {
                    if (m_EventReader != null) {
                        MjpegStop();
                    }
                    StartStreaming(m_Source);
                }
                else {
                    // The stream ended after MjpegStop had cleared the flag, so the end is
                    // reported as an error instead of restarting.
                    IonAPIResult result = new IonAPIResult();
                    result.CallStatus = ION_API_CALL_STATUS.ERROR;
                    result.ResultStatus = ION_API_RESULT_STATUS.FAIL;
                    UIThread.Post(PostMjpegResult, result);
                }
            }
            else {
                IonAPIResult_MjpegPart result = new IonAPIResult_MjpegPart();
                result.CallStatus = ION_API_CALL_STATUS.COMPLETED;
                result.ResultStatus = ION_API_RESULT_STATUS.OK;
                // Parse fills the result from the raw part bytes before it is posted.
                result.Parse(part);
                UIThread.Post(PostMjpegPartResult, result);
            }
        }

        /// <summary>
        /// Runs on the UI thread. It raises the event only when there is a subscriber, so a result
        /// with no listeners is dropped.
        /// </summary>
        private void PostMjpegResult(object obj) {
            if (MjpegResult != null) {
                MjpegResult(obj as IonAPIResult);
            }
        }

        private void PostMjpegPartResult(object obj) {
            if (MjpegPartResult != null) {
                MjpegPartResult(obj as IonAPIResult);
            }
        }

        /// <summary>
        /// Does nothing when no reader exists, so calling it twice or before any stream is
        /// harmless.
        /// </summary>
        public void MjpegStop() {
            if (m_EventReader != null) {
                // The flag is cleared before Stop. If the reader reports a null part while
                // stopping, the part handler then sees false and posts an error rather than
                // opening a new stream.
                m_IsStreaming = false;
                m_EventReader.Stop();
                // The handler is detached so that this reader can no longer drive reconnects once
                // it is replaced.
                m_EventReader.PartResult -= m_EventReader_PartResult;
                m_EventReader = null;
            }
        }


        /// <summary>
        /// Raised with an IonAPIResult_JpegResult for each Jpeg call.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler JpegResult;

        /// <summary>
        /// Requests a single JPEG still for the source, which is appended unescaped. The reply is
        /// handled in client_JpegCompleted.
        /// </summary>
        public void Jpeg(string source) {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?sel=jpeg&source=" + source + "&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, true, client_JpegCompleted, null);
        }

        /// <summary>
        /// Reads the whole image into Data when the reply is a 200 image/jpeg with a positive
        /// content length. A non-200 status is marked ERROR/FAIL.
        /// </summary>
        private void client_JpegCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken) {

            IonAPIResult_JpegResult ionApiResult = new IonAPIResult_JpegResult();

            if (webResponse.StatusCode == HttpStatusCode.OK)
            {
                // A 200 reply that is not image/jpeg, or that has a length of 0 or -1, skips the
                // read. The statuses then stay as the new result object left them.
                if (webResponse.ContentType.IndexOf("image/jpeg") != -1 && webResponse.ContentLength > 0)
                {
                    try
                    {
                        using (System.IO.Stream _imageStream = webResponse.GetResponseStream())
                        {
                            // The buffer is sized from the Content-Length header. For example, a
                            // header of 5120 gives a 5120-byte array that is filled by one Read
                            // call.
                            byte[] data = new byte[webResponse.ContentLength];
                            // Seek moves to the start of the stream before reading.
                            _imageStream.Seek(0, System.IO.SeekOrigin.Begin);
                            _imageStream.Read(data, 0, (int)webResponse.ContentLength);
                            ionApiResult.Data = data;

                            // Success is marked only after the read, so an exception while reading
                            // leaves the statuses unset, as the catch below notes.
                            ionApiResult.CallStatus = ION_API_CALL_STATUS.COMPLETED;
                            ionApiResult.ResultStatus = ION_API_RESULT_STATUS.OK;
                        }
                    }
                    catch (Exception)
                    {
                        //fall through to error end
                    }
                }
            }
            else
            {
                // Only the non-200 branch sets an explicit failure. The other unsuccessful paths
                // post the result with its default statuses.
                ionApiResult.CallStatus = ION_API_CALL_STATUS.ERROR;
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request JPEG - Result received and ready to dispatch");
            UIThread.Post(PostJpegResult, ionApiResult);
        }

        private void PostJpegResult(object obj) {
            if (JpegResult != null) {
                JpegResult(obj as IonAPIResult);
            }
        }

        /// <summary>
        /// Raised with an IonAPIResult_ClipInfo for each ClipInfo call.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler ClipInfoResult;

        /// <summary>
        /// The caller supplies ready-made query pairs such as "a=1&amp;b=2". They are inserted
        /// between sel=clipinfo and the tick stamp without any escaping.
        /// </summary>
        public void ClipInfo(string queryString) {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?sel=clipinfo&" + queryString + "&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, true, client_ClipInfoCompleted, null);
        }

        /// <summary>
        /// This follows the same pattern as the other XML handlers in this class. It reads the
        /// whole body as text, parses it as XML, and lets the typed result set its own ResultStatus
        /// from the document.
        /// </summary>
        private void client_ClipInfoCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken) {

            IonAPIResult_ClipInfo ionApiResult = new IonAPIResult_ClipInfo();
            // CallStatus is taken from the sender as is, so a transport error stays visible even
            // though ResultStatus becomes FAIL below.
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                // If webResponse is null, or the body is not well-formed XML, the exception is
                // caught below and the result is posted as FAIL.
                using (System.IO.Stream _resultStream = webResponse.GetResponseStream())
                {

                    using (System.IO.StreamReader _xmlReader = new System.IO.StreamReader(_resultStream))
                    {
                        string localXML = _xmlReader.ReadToEnd();
                        XDocument xDocument = XDocument.Parse(localXML);
                        // ParseXML both fills the result fields and returns the status, so a
                        // document it rejects still posts normally with that status.
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xDocument);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request ClipInfo - Result received and ready to dispatch");
            // As with every XML handler here, posting happens after the try block, so the event
            // fires on success and on failure alike.
            UIThread.Post(PostClipInfoResult, ionApiResult);
        }

        private void PostClipInfoResult(object obj) {
            if (ClipInfoResult != null) {
                ClipInfoResult(obj as IonAPIResult_ClipInfo);
            }
        }

        /// <summary>
        /// Raised with an IonAPIResult_Clips for each LockClips call.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler LockClipsResult;

        /// <summary>
        /// The clip list travels in the POST body, not in the URL, so cliplist stays empty in the
        /// query.
        /// </summary>
        public void LockClips(string[] clipList) {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?action=lockclips&cliplist=&unused=" + DateTime.Now.Ticks.ToString());

            // Builds one XML body such as
            // <media.ion><lockclips><clip>a</clip><clip>b</clip></lockclips></media.ion>. An empty
            // array yields a lockclips element with no children.
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<media.ion><lockclips>");
            foreach (string s in clipList) {
                // Each entry is inserted as is, so it must already be text that is valid inside an
                // XML element.
                sb.AppendFormat("<clip>{0}</clip>", s);
            }
            sb.Append("</lockclips></media.ion>");

            // Sends the body as text/xml. The reply is parsed by client_LockClipsCompleted.
            SendIonAPICommand(IonAPIHttpMethod.Post, url, sb.ToString(), "text/xml", true, client_LockClipsCompleted, null);
        }

        /// <summary>
        /// Parses the lock reply into an IonAPIResult_Clips, with ResultStatus set by its ParseXML
        /// or by FAIL on any exception.
        /// </summary>
        private void client_LockClipsCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken) {

            IonAPIResult_Clips ionApiResult = new IonAPIResult_Clips();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream _resultStream = webResponse.GetResponseStream())
                {

                    using (System.IO.StreamReader _xmlReader = new System.IO.StreamReader(_resultStream))
                    {
                        string localXML = _xmlReader.ReadToEnd();
                        XDocument xDocument = XDocument.Parse(localXML);
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xDocument);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request LockClips - Result received and ready to dispatch");
            UIThread.Post(PostLockClipsResult, ionApiResult);
        }

        private void PostLockClipsResult(object obj) {
            if (LockClipsResult != null) {
                LockClipsResult(obj as IonAPIResult_Clips);
            }
        }

        /// <summary>
        /// Raised with an IonAPIResult_Clips for each UnlockClips call.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler UnlockClipsResult;

        /// <summary>
        /// Uses the same body layout as LockClips, with an unlockclips element, and the same rule
        /// that entries are inserted unescaped.
        /// </summary>
        public void UnlockClips(string[] clipList) {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?action=unlockclips&cliplist=&unused=" + DateTime.Now.Ticks.ToString());

            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<media.ion><unlockclips>");
            foreach (string s in clipList) {
                sb.AppendFormat("<clip>{0}</clip>", s);
            }
            sb.Append("</unlockclips></media.ion>");

            SendIonAPICommand(IonAPIHttpMethod.Post, url, sb.ToString(), "text/xml", true, client_UnlockClipsCompleted, null);
        }


        /// <summary>
        /// Parses the unlock reply the same way as the lock reply. Any exception becomes FAIL.
        /// </summary>
        private void client_UnlockClipsCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken) {

            IonAPIResult_Clips ionApiResult = new IonAPIResult_Clips();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream _resultStream = webResponse.GetResponseStream())
                {

                    using (System.IO.StreamReader _xmlReader = new System.IO.StreamReader(_resultStream))
                    {
                        string localXML = _xmlReader.ReadToEnd();
                        XDocument xDocument = XDocument.Parse(localXML);
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xDocument);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request UnlockClips - Result received and ready to dispatch");
            UIThread.Post(PostUnlockClipsResult, ionApiResult);
        }

        private void PostUnlockClipsResult(object obj) {
            if (UnlockClipsResult != null) {
                UnlockClipsResult(obj as IonAPIResult_Clips);
            }
        }

        /// <summary>
        /// Raised with an IonAPIResult_Clips for each DeleteClips call.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler DeleteClipsResult;

        /// <summary>
        /// Uses the same body layout as LockClips, with a deleteclips element. An empty array still
        /// sends a request with no clip entries.
        /// </summary>
        public void DeleteClips(string[] clipList) {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?action=deleteclips&cliplist=&unused=" + DateTime.Now.Ticks.ToString());

            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<media.ion><deleteclips>");
            foreach (string s in clipList) {
                sb.AppendFormat("<clip>{0}</clip>", s);
            }
            sb.Append("</deleteclips></media.ion>");

            SendIonAPICommand(IonAPIHttpMethod.Post, url, sb.ToString(), "text/xml", true, client_DeleteClipsCompleted, null);
        }

        /// <summary>
        /// Parses the delete reply into an IonAPIResult_Clips. Any read or parse exception becomes
        /// FAIL.
        /// </summary>
        private void client_DeleteClipsCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken) {

            IonAPIResult_Clips ionApiResult = new IonAPIResult_Clips();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream _resultStream = webResponse.GetResponseStream())
                {

                    using (System.IO.StreamReader _xmlReader = new System.IO.StreamReader(_resultStream))
                    {
                        string localXML = _xmlReader.ReadToEnd();
                        XDocument xDocument = XDocument.Parse(localXML);
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xDocument);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request DeleteClips - Result received and ready to dispatch");
            UIThread.Post(PostDeleteClipsResult, ionApiResult);
        }

        private void PostDeleteClipsResult(object obj) {
            if (DeleteClipsResult != null) {
                DeleteClipsResult(obj as IonAPIResult_Clips);
            }
        }

        public event IonAPIDispatcher_ResultHandler StartOnDemandRecordingResult;

        /// <summary>
        /// The input is passed as the sources parameter, unescaped, so a caller can list several
        /// sources in whatever form the service accepts.
        /// </summary>
        public void StartOnDemandRecording(string input) {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?sel=startondemandrecording&sources=" + input + "&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, true, client_StartOnDemandRecordingCompleted, null);
        }

        /// <summary>
        /// Parses the reply and posts it, so StartOnDemandRecordingResult is raised from this
        /// handler.
        /// </summary>
        private void client_StartOnDemandRecordingCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken) {

            // A plain IonAPIResult is used, so ParseXML only yields the status and no extra
            // fields.
            IonAPIResult ionApiResult = new IonAPIResult();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream _resultStream = webResponse.GetResponseStream())
                {

                    using (System.IO.StreamReader _xmlReader = new System.IO.StreamReader(_resultStream))
                    {
                        string localXML = _xmlReader.ReadToEnd();
                        XDocument xDocument = XDocument.Parse(localXML);
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xDocument);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request StartOnDemandRecording - Result received and ready to dispatch");
            UIThread.Post(PostStartOnDemandRecordingResult, ionApiResult);
        }

        private void PostStartOnDemandRecordingResult(object obj) {
            if (StartOnDemandRecordingResult != null) {
                StartOnDemandRecordingResult(obj as IonAPIResult);
            }
        }

        public event IonAPIDispatcher_ResultHandler StopOnDemandRecordingResult;

        public void StopOnDemandRecording(string input) {
            // This request stamps its URL with a time parameter instead of unused, and the tick
            // value still makes each URL unique.
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?sel=stopondemandrecording&sources=" + input + "&time=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, true, client_StopOnDemandRecordingCompleted, null);
        }

        /// <summary>
        /// Parses the reply and posts it, so StopOnDemandRecordingResult is raised from this
        /// handler.
        /// </summary>
        private void client_StopOnDemandRecordingCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken) {

            // A plain IonAPIResult is used, as for the start request.
            IonAPIResult ionApiResult = new IonAPIResult();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream _resultStream = webResponse.GetResponseStream())
                {

                    using (System.IO.StreamReader _xmlReader = new System.IO.StreamReader(_resultStream))
                    {
                        string localXML = _xmlReader.ReadToEnd();
                        XDocument xDocument = XDocument.Parse(localXML);
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xDocument);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request StopOnDemandRecording - Result received and ready to dispatch");
            UIThread.Post(PostStopOnDemandRecordingResult, ionApiResult);
        }

        private void PostStopOnDemandRecordingResult(object obj) {
            if (StopOnDemandRecordingResult != null) {
                StopOnDemandRecordingResult(obj as IonAPIResult);
            }
        }

        #region ResetSensor
        public event IonAPIDispatcher_ResultHandler ResetSensorResult;

        /// <summary>
        /// A POST with an empty body whose only parameters are the action and the source in the
        /// URL.
        /// </summary>
        public void ResetSensor(string videoInput)
        {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?action=resetsensor&source=" + videoInput + "&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Post, url, "", null, true, client_ResetSensorCompleted, null);
        }

        private void client_ResetSensorCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {

            // The reset reply is parsed with IonAPIResult_Clips, but the event is raised as a
            // plain IonAPIResult.
            IonAPIResult_Clips ionApiResult = new IonAPIResult_Clips();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream _resultStream = webResponse.GetResponseStream())
                {

                    using (System.IO.StreamReader _xmlReader = new System.IO.StreamReader(_resultStream))
                    {
                        string localXML = _xmlReader.ReadToEnd();
                        XDocument xDocument = XDocument.Parse(localXML);
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xDocument);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request ResetSensor - Result received and ready to dispatch");
            UIThread.Post(PostResetSensorResult, ionApiResult);
        }

        private void PostResetSensorResult(object obj)
        {
            if (ResetSensorResult != null)
            {
                ResetSensorResult(obj as IonAPIResult);
            }
        }
        #endregion

        #region ResetCalibration

        /// <summary>
        /// Sends the deletecalibration action for the input. No completion handler is passed, so no
        /// result event is raised for this call.
        /// </summary>
        public void ResetCalibration(string videoInput)
        {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?action=deletecalibration&source=" + videoInput + "&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Post, url, "", null, true, null, null);
        }
        #endregion

        #region TriggerAutoFocus
        public event IonAPIDispatcher_ResultHandler TriggerAutoFocusResult;

        /// <summary>
        /// A POST with an empty body. The reply is handled by client_TriggerAutoFocusCompleted.
        /// </summary>
        public void TriggerAutoFocus(string videoInput)
        {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?action=triggerautofocus&source=" + videoInput + "&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Post, url, "", null, true, client_TriggerAutoFocusCompleted, null);
        }

        private void client_TriggerAutoFocusCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {

            // The reply is parsed with IonAPIResult_Clips, and any exception becomes FAIL.
            IonAPIResult_Clips ionApiResult = new IonAPIResult_Clips();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream _resultStream = webResponse.GetResponseStream())
                {

                    using (System.IO.StreamReader _xmlReader = new System.IO.StreamReader(_resultStream))
                    {
                        string localXML = _xmlReader.ReadToEnd();
                        XDocument xDocument = XDocument.Parse(localXML);
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xDocument);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request TriggerAutoFocus - Result received and ready to dispatch");
            UIThread.Post(PostTriggerAutoFocusResult, ionApiResult);
        }

        private void PostTriggerAutoFocusResult(object obj)
        {
            if (TriggerAutoFocusResult != null)
            {
                TriggerAutoFocusResult(obj as IonAPIResult);
            }
        }
        #endregion

        #region TriggerWhiteBalance
        public event IonAPIDispatcher_ResultHandler TriggerWhiteBalanceResult;

        /// <summary>
        /// A POST with an empty body. The reply is handled by client_TriggerWhiteBalanceCompleted.
        /// </summary>
        public void TriggerWhiteBalance(string videoInput)
        {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?action=triggerwhitebalance&source=" + videoInput + "&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Post, url, "", null, true, client_TriggerWhiteBalanceCompleted, null);
        }

        private void client_TriggerWhiteBalanceCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {

            // The reply is parsed with IonAPIResult_Clips, and any exception becomes FAIL.
            IonAPIResult_Clips ionApiResult = new IonAPIResult_Clips();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream _resultStream = webResponse.GetResponseStream())
                {

                    using (System.IO.StreamReader _xmlReader = new System.IO.StreamReader(_resultStream))
                    {
                        string localXML = _xmlReader.ReadToEnd();
                        XDocument xDocument = XDocument.Parse(localXML);
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xDocument);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request TriggerWhiteBalance - Result received and ready to dispatch");
            UIThread.Post(PostTriggerWhiteBalanceResult, ionApiResult);
        }

        private void PostTriggerWhiteBalanceResult(object obj)
        {
            if (TriggerWhiteBalanceResult != null)
            {
                TriggerWhiteBalanceResult(obj as IonAPIResult);
            }
        }
        #endregion

        #region QueryPtzPosition
        public event IonAPIDispatcher_ResultHandler QueryPtzPositionResult;

        public void QueryPtzPosition(string videoInput)
        {
            // Unlike the other requests, this one goes to io.ion rather than media.ion. It is a
            // GET that passes an empty body.
            Uri url = new Uri(m_BaseUrl, "/services/io.ion?sel=queryptzposition&source=" + videoInput + "&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Get, url, "", null, true, client_QueryPtzPositionCompleted, null);
        }

        private void client_QueryPtzPositionCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {

            // The PTZ position fields are filled by the ParseXML method of
            // IonAPIResult_QueryPtzPosition.
            IonAPIResult_QueryPtzPosition ionApiResult = new IonAPIResult_QueryPtzPosition();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream _resultStream = webResponse.GetResponseStream())
                {

                    using (System.IO.StreamReader _xmlReader = new System.IO.StreamReader(_resultStream))
                    {
                        string localXML = _xmlReader.ReadToEnd();
                        XDocument xDocument = XDocument.Parse(localXML);
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xDocument);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request QueryPtzPosition - Result received and ready to dispatch");
            UIThread.Post(PostQueryPtzPositionResult, ionApiResult);
        }

        private void PostQueryPtzPositionResult(object obj)
        {
            if (QueryPtzPositionResult != null)
            {
                QueryPtzPositionResult(obj as IonAPIResult_QueryPtzPosition);
            }
        }
        #endregion

        /// <summary>
        /// Raised with an IonAPIResult_TriggerJpegUpload for each TriggerJpegUpload call.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler TriggerJpegUploadResult;

        public void TriggerJpegUpload()
        {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?action=triggerjpegupload&unused=" + DateTime.Now.Ticks.ToString());
            // A POST with a null body and no source, so it only names the action.
            SendIonAPICommand(IonAPIHttpMethod.Post, url, null, null, true, client_TriggerJpegUploadCompleted, null);
        }

        private void client_TriggerJpegUploadCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken)
        {

            // The upload reply is parsed into its own result type, and any read or parse exception
            // becomes FAIL.
            IonAPIResult_TriggerJpegUpload ionApiResult = new IonAPIResult_TriggerJpegUpload();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try
            {
                using (System.IO.Stream _resultStream = webResponse.GetResponseStream())
                {

                    using (System.IO.StreamReader _xmlReader = new System.IO.StreamReader(_resultStream))
                    {
                        string localXML = _xmlReader.ReadToEnd();
                        XDocument xDocument = XDocument.Parse(localXML);
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xDocument);
                    }
                }
            }
            catch (Exception)
            {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request TriggerJpegUpload - Result received and ready to dispatch");
            UIThread.Post(PostTriggerJpegUploadResult, ionApiResult);
        }

        private void PostTriggerJpegUploadResult(object obj)
        {
            if (TriggerJpegUploadResult != null)
            {
                TriggerJpegUploadResult(obj as IonAPIResult_TriggerJpegUpload);
            }
        }

        public event IonAPIDispatcher_ResultHandler GetDisplayOutputSnapshotResult;

        public void GetDisplayOutputSnapshot(string output) {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?sel=getdisplayoutputsnapshot&output=" + output + "&unused=" + DateTime.Now.Ticks.ToString());
            // The output name is passed as the private token, so the completion handler can tell
            // which output the snapshot belongs to.
            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, true, client_GetDisplayOutputSnapshotCompleted, output);
        }

        private void client_GetDisplayOutputSnapshotCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken) {

            // Follows the same rules as client_JpegCompleted. DisplayOutput is set only when the
            // reply is a 200 image/jpeg of positive length.
            IonAPIResult_GetDisplayOutputSnapshotResult ionApiResult = new IonAPIResult_GetDisplayOutputSnapshotResult();

            if (webResponse.StatusCode == HttpStatusCode.OK) {
                if (webResponse.ContentType.IndexOf("image/jpeg") != -1 && webResponse.ContentLength > 0) {
                    try {
                        // The cast holds because GetDisplayOutputSnapshot always passes a string
                        // as the token.
                        ionApiResult.DisplayOutput = (string)privateToken;
                        using (System.IO.Stream _imageStream = webResponse.GetResponseStream()) {
                            byte[] data = new byte[webResponse.ContentLength];
                            _imageStream.Seek(0, System.IO.SeekOrigin.Begin);
                            _imageStream.Read(data, 0, (int)webResponse.ContentLength);
                            ionApiResult.Data = data;

                            ionApiResult.CallStatus = ION_API_CALL_STATUS.COMPLETED;
                            ionApiResult.ResultStatus = ION_API_RESULT_STATUS.OK;
                        }
                    }
                    catch (Exception) {
                        //fall through to error end
                    }
                }
            }
            else {
                // Only a non-200 status sets explicit failure. A wrong content type or a read
                // error leaves the default statuses.
                ionApiResult.CallStatus = ION_API_CALL_STATUS.ERROR;
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request DisplayOutputSnapshot - Result received and ready to dispatch");
            UIThread.Post(PostDisplayOutputSnapshotResult, ionApiResult);
        }

        private void PostDisplayOutputSnapshotResult(object obj) {
            if (GetDisplayOutputSnapshotResult != null) {
                GetDisplayOutputSnapshotResult(obj as IonAPIResult);
            }
        }

        public event IonAPIDispatcher_ResultHandler TestDataSourceConnectionResult;

        /// <summary>
        /// The datasource name is appended unescaped. The reply carries only a status, with no
        /// extra fields.
        /// </summary>
        public void TestDataSourceConnection(string datasource) {
            Uri url = new Uri(m_BaseUrl, "/services/media.ion?sel=testdatasourceconnection&datasource=" + datasource + "&unused=" + DateTime.Now.Ticks.ToString());
            SendIonAPICommand(IonAPIHttpMethod.Get, url, null, null, true, client_TestDataSourceConnectionCompleted, null);
        }

        private void client_TestDataSourceConnectionCompleted(HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, object privateToken) {

            // A plain IonAPIResult is used, so the only outcome is the status returned by
            // ParseXML, or FAIL on any exception.
            IonAPIResult ionApiResult = new IonAPIResult();
            ionApiResult.CallStatus = callStatus;
            ionApiResult.PrivateToken = privateToken;

            try {
                using (System.IO.Stream _resultStream = webResponse.GetResponseStream()) {

                    using (System.IO.StreamReader _xmlReader = new System.IO.StreamReader(_resultStream)) {
                        string localXML = _xmlReader.ReadToEnd();
                        XDocument xDocument = XDocument.Parse(localXML);
                        ionApiResult.ResultStatus = ionApiResult.ParseXML(xDocument);
                    }
                }
            }
            catch (Exception) {
                ionApiResult.ResultStatus = ION_API_RESULT_STATUS.FAIL;
            }

            App.Log("Request TestDataSourceConnection - Result received and ready to dispatch");
            UIThread.Post(PostTestDataSourceConnectionResult, ionApiResult);
        }

        /// <summary>
        /// Runs on the UI thread and raises the event only when there is a subscriber.
        /// </summary>
        private void PostTestDataSourceConnectionResult(object obj) {
            if (TestDataSourceConnectionResult != null) {
                TestDataSourceConnectionResult(obj as IonAPIResult);
            }
        }
    }
}
