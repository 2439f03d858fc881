using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.IO;
using System.Net.Browser;

namespace SilverIon
{
	/// <summary>
	/// View summary for PTZ Tour (only used in access and profile to set presets position and pan/tile/zoom speed)
	/// </summary>
	public class PtzTourInfo
	{
		public int Id;
		public string Display = String.Empty;
		public override string ToString()
		{
			return Display;
		}
	}
	/// <summary>
	/// The base dispatcher for all Ion API calls. Programmer should not
	/// create any layer of abstraction between IonAPIDispatcherBase and
	/// IonAPIController, unless the service is not applicable for all profiles.
	/// </summary>
	public class IonAPIDispatcherBase
	{
		/// <summary>
		/// Both prefixes are mapped to the client HTTP stack so that every WebRequest.Create for
		/// http or https goes through it, which lets the request carry explicit Credentials and
		/// read error responses.
		/// </summary>
		public IonAPIDispatcherBase()
		{
			// Custom registration for http calls.
			// WebRequest.RegisterPrefix is process-wide, so
			// no need to call this multiple times.
			WebRequest.RegisterPrefix("http://", WebRequestCreator.ClientHttp);
			WebRequest.RegisterPrefix("https://", WebRequestCreator.ClientHttp);
			// The event, GPS and MJPEG streams each hold a connection open; allow as many per host as a browser does.
			ServicePointManager.DefaultConnectionLimit = 6;
		}
		/// <summary>
		/// Base URL; e.g. http://localhost
		/// </summary>
		protected Uri m_BaseUrl;
		public Uri BaseUrl
		{
			get { return m_BaseUrl; }
			set 
			{ 
				m_BaseUrl = value; 
			}
		}

		/// <summary>
		/// Current UI thread.
		/// </summary>
		protected SynchronizationContext m_UIThread;
		public SynchronizationContext UIThread
		{
			get { return m_UIThread; }
			set { m_UIThread = value; }
		}

		/// <summary>
		/// ms_Credentials class contains both sets of credentials. 
		/// Credentials return set of credentials based on AuthType parameter.
		/// </summary>
		protected static IonCredentials ms_Credentials = new IonCredentials();
		public IonCredentials Credentials
		{
			get { return ms_Credentials; }
		}

        /// <summary>
        /// Static, so the logged-in state is shared by every dispatcher instance, just like the
        /// credentials and the blocked-call queue.
        /// </summary>
        protected static bool m_UserLoggedIn = false;
        public bool UserLoggedIn
        {
            get { return m_UserLoggedIn; }
            set { m_UserLoggedIn = value; }
        }

        /// <summary>
        /// Process-wide queue of commands that were refused twice with an authentication challenge;
        /// it is guarded by ms_BlockedCallsLock.
        /// </summary>
        protected static List<IonAPICommandContext> ms_BlockedCalls = new List<IonAPICommandContext>();
        protected static object ms_BlockedCallsLock = new object();

        /// <summary>
        /// Send blocks this thread until the credentials prompt has run on the UI thread. UIThread
        /// must be set before any request can be refused.
        /// </summary>
        protected void ForceUserUpdateCredentials()
        {
            UIThread.Send(IonAPIController.GetInstance().Security.PostCredentialsRefused, null);
        }

        /// <summary>
        /// Builds a fresh context with IsRetry false and no timeout. Throws ArgumentException when
        /// uri is null or renders as an empty string.
        /// </summary>
        protected void SendIonAPICommand(IonAPIHttpMethod method,
                                       Uri uri, 
                                       string payload,
                                       string contentType, 
                                       bool authRequired, 
                                       IonAPICommandCallback callback,
                                       object privateToken)
        {
            if (uri == null || string.IsNullOrEmpty(uri.ToString()))
            {
                throw new ArgumentException("Uri cannot be empty or null.");
            }

            IonAPICommandContext context = new IonAPICommandContext
            {
                Method = method,
                Uri = uri,
                Payload = payload,
                ContentType = contentType,
                AuthenticationRequired = authRequired,
                HttpStack = IonAPIHttpStack.ClientHttp,
                Callback = callback,
                KeepAliveCallback = null,
                PrivateToken = privateToken,
                AbortTimer = null,
                IsRetry = false,
                Request = null,
                Response = null
            };
            SendIonAPICommandInternal(context);
        }

        /// <summary>
        /// Same as the overload above, but arms a one-shot timer that aborts the request after
        /// timeout milliseconds. Timeout.Infinite as the period means it never repeats.
        /// </summary>
        protected void SendIonAPICommand(IonAPIHttpMethod method,
                                Uri uri,
                                string payload,
                                string contentType,
                                bool authRequired,
                                IonAPICommandCallback callback,
                                object privateToken,
                                int timeout)
        {
            if (uri == null || string.IsNullOrEmpty(uri.ToString()))
            {
                throw new ArgumentException("Uri cannot be empty or null.");
            }

            IonAPICommandContext context = new IonAPICommandContext
            {
                Method = method,
                Uri = uri,
                Payload = payload,
                ContentType = contentType,
                AuthenticationRequired = authRequired,
                HttpStack = IonAPIHttpStack.ClientHttp,
                Callback = callback,
                KeepAliveCallback = null,
                PrivateToken = privateToken,
                AbortTimer = null,
                IsRetry = false,
                Request = null,
                Response = null
            };
            // The timer is created before the send, so a very small timeout can fire before
            // Request is assigned; OnSendIonAPICommandTimeout checks for a null Request.
            context.AbortTimer = new Timer
                ( OnSendIonAPICommandTimeout
                , context
                , timeout
                , Timeout.Infinite );
            SendIonAPICommandInternal(context);
        }

        /// <summary>
        /// Keep-alive variant: the result goes to KeepAliveCallback together with the raw request,
        /// and response buffering is turned off so the body can be read as it streams.
        /// </summary>
        protected void SendIonAPICommandKeepAlive(IonAPIHttpMethod method,
                               Uri uri, 
                               string payload,
                               string contentType, 
                               bool authRequired,
                               IonAPICommandKeepAliveCallback callback, 
                               object privateToken)
        {
            if (uri == null || string.IsNullOrEmpty(uri.ToString()))
            {
                throw new ArgumentException("Uri cannot be empty or null.");
            }

            IonAPICommandContext context = new IonAPICommandContext
            {
                Method = method,
                Uri = uri,
                Payload = payload,
                ContentType = contentType,
                AuthenticationRequired = authRequired,
                HttpStack = IonAPIHttpStack.ClientHttp,
                Callback = null,
                KeepAliveCallback = callback,
                PrivateToken = privateToken,
                AbortTimer = null,
                IsRetry = false,
                Request = null,
                Response = null
            };
            SendIonAPICommandInternal(context);
        }

        /// <summary>
        /// Also used for retries and for dequeued calls. It builds a new HttpWebRequest on every
        /// call, so credentials are read again each time and pick up any update.
        /// </summary>
        protected void SendIonAPICommandInternal(IonAPICommandContext context)
        {
            if (context.HttpStack == IonAPIHttpStack.ClientHttp)
            {
                context.Request = (HttpWebRequest) WebRequestCreator.ClientHttp.Create(context.Uri);
                context.Response = null;

                // Server->Client authentication for ClientHttp.
                if (context.AuthenticationRequired)
                {
                    // Default credentials are switched off so that only the IonCredentials pair,
                    // chosen by AuthenticationMethod, is sent.
                    context.Request.UseDefaultCredentials = false;
                    context.Request.Credentials = Credentials.GetCredential(context.Uri, null);
                }
            }
            else
            {
                context.Request = (HttpWebRequest) WebRequestCreator.BrowserHttp.Create(context.Uri);
                context.Response = null;
            }

            // Any method other than Get is sent as POST.
            context.Request.Method = (context.Method == IonAPIHttpMethod.Get ? "GET" : "POST");
            context.Request.Headers["Cache-Control"] = "no-cache";
            context.Request.Headers["x-ionsilverlight"] = "true";
            // Without buffering, the response can be consumed as it arrives instead of after the
            // whole body has been downloaded.
            if (context.KeepAliveCallback != null)
            {
                context.Request.AllowReadStreamBuffering = false;
            }

            if (context.ContentType != null)
            {
                context.Request.ContentType = context.ContentType;
            }

            // Skips logging for the echo and sysinfo URIs.
            if (!context.Uri.ToString().Contains("echo") && 
                !context.Uri.ToString().Contains("sysinfo"))
            {
                App.Log("SendIonAPICommand request: " + context.Uri.ToString());
            }

            // A body is written only when Payload is non-empty. A null or empty payload goes
            // straight to the response, which is why callers pass " " to force a POST body.
            if (!string.IsNullOrEmpty(context.Payload))
            {
                context.Request.BeginGetRequestStream(OnSendIonAPICommandWriteRequestStream, context);
            }
            else
            {
                context.Request.BeginGetResponse(OnSendIonAPICommandCompleted, context);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. If writing fails, the exception is logged and the callback
        /// is invoked with an ERROR status.
        /// </summary>
        protected void OnSendIonAPICommandWriteRequestStream(IAsyncResult asyncResult)
        {
            var webRequestAndPayload = asyncResult.AsyncState as IonAPICommandContext;
            try
            {
                using (System.IO.Stream stream = webRequestAndPayload.Request.EndGetRequestStream(asyncResult))
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        writer.Write(webRequestAndPayload.Payload);
                    }
                }
                webRequestAndPayload.Request.BeginGetResponse(OnSendIonAPICommandCompleted, webRequestAndPayload);
            }
            catch
            {
                App.Log("OnSendIonAPICommandWriteRequestStream: EXCEPTION");
                if (webRequestAndPayload.AbortTimer != null)
                {
                    webRequestAndPayload.AbortTimer.Dispose();
                    webRequestAndPayload.AbortTimer = null;
                }
                InvokeCallback(webRequestAndPayload, null, ION_API_CALL_STATUS.ERROR, "OnSendIonAPICommandWriteRequestStream");
            }
        }

        /// <summary>
        /// Completion handler for every command. It works out a status and delivers exactly one
        /// callback, except when the call is retried or queued after an authentication challenge;
        /// then it returns without calling back.
        /// </summary>
        protected void OnSendIonAPICommandCompleted(IAsyncResult asyncResult)
        {
            IonAPICommandContext commandContext = asyncResult.AsyncState as IonAPICommandContext;

            HttpWebResponse webResponse = null;
            ION_API_CALL_STATUS callStatus = ION_API_CALL_STATUS.ERROR;
            try
            {
                // The abort timer is disposed first so a late tick cannot abort a request that has
                // already completed.
                if (commandContext.AbortTimer != null)
                {
                    commandContext.AbortTimer.Dispose();
                    commandContext.AbortTimer = null;
                }
                webResponse = (HttpWebResponse) commandContext.Request.EndGetResponse(asyncResult);

                if (webResponse.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    callStatus = ION_API_CALL_STATUS.COMPLETED;
                }
                else
                {
                    callStatus = ION_API_CALL_STATUS.ERROR;
                    App.Log("OnSendIonAPICommandCompleted: ERROR");
                }
            }
            catch (WebException e)
            {
                // Error responses such as 401 arrive as a WebException, and the response itself is
                // carried on e.Response.
                webResponse = e.Response as HttpWebResponse;
                if (e.Status == WebExceptionStatus.RequestCanceled)
                {
                    callStatus = ION_API_CALL_STATUS.CANCELLED;
                    App.Log("OnSendIonAPICommandCompleted: WEBEXCEPTION-CANCELLED");
                }
                else
                {
                    callStatus = ION_API_CALL_STATUS.ERROR;
                    App.Log("OnSendIonAPICommandCompleted: WEBEXCEPTION-ERROR");
                }

                if (webResponse != null)
                {
                    if (webResponse.Headers["www-authenticate"] == null) // No Authentication
                    {
                        App.Log("OnSendIonAPICommandCompleted: WEBEXCEPTION, www-authenticate header not found.");
                    }
                    else                                                 // Authentication required
                    {
                        // A challenge is handled only after login. Before login, the error falls
                        // through to the caller's callback.
                        if (UserLoggedIn)
                        {
                            // The first refusal is resent once with the same context. A second
                            // refusal queues the call until new credentials arrive instead of
                            // looping forever.
                            if (!commandContext.IsRetry)
                            {
                                App.Log("OnSendIonAPICommandCompleted: WEBEXCEPTION-UNAUTHORIZED, retrying...");
                                commandContext.IsRetry = true;
                                SendIonAPICommandInternal(commandContext);
                            }
                            else
                            {
                                App.Log("OnSendIonAPICommandCompleted: WEBEXCEPTION-UNAUTHORIZED");

                                // Enqueue command context to call back later.
                                QueueBlockedIonAPICommand(commandContext);
                            }
                            // Returning here means the original callback fires only after the
                            // retried or dequeued request completes.
                            return;
                        }
                        else
                        {
                            App.Log("OnSendIonAPICommandCompleted: WEBEXCEPTION, user not logged in.");
                        }
                    }
                }
                else
                {
                    App.Log("OnSendIonAPICommandCompleted: WEBEXCEPTION, WebResponse is null.");
                }
            }
            catch (Exception)
            {
                webResponse = null;
                callStatus = ION_API_CALL_STATUS.ERROR;
                App.Log("OnSendIonAPICommandCompleted: EXCEPTION");
            }

            InvokeCallback(commandContext, webResponse, callStatus, "OnSendIonAPICommandCompleted");
        }

        /// <summary>
        /// A callback that throws is logged and swallowed so it cannot crash the async thread.
        /// The callback runs on whatever thread completed the request.
        /// </summary>
        private void InvokeCallback(IonAPICommandContext commandContext, HttpWebResponse webResponse, ION_API_CALL_STATUS callStatus, string caller)
        {
            try
            {
                if (commandContext.Callback != null)
                {
                    // Callback is most likely happend on UI thread.
                    commandContext.Callback(webResponse, callStatus, commandContext.PrivateToken);
                }
                else if (commandContext.KeepAliveCallback != null)
                {
                    // Callback is most likely happend on UI thread.
                    commandContext.KeepAliveCallback(commandContext.Request, webResponse, callStatus, commandContext.PrivateToken);
                }
            }
            catch
            {
                App.Log(caller + ": CALLBACK-EXCEPTION");
            }
        }

        /// <summary>
        /// The abort makes EndGetResponse throw a WebException with status RequestCanceled, which
        /// is reported as CANCELLED.
        /// </summary>
        protected void OnSendIonAPICommandTimeout(object state)
        {
            IonAPICommandContext commandContext = state as IonAPICommandContext;
            if (commandContext.Request != null)
            {
                commandContext.Request.Abort();
            }
        }

        /// <summary>
        /// Only the first blocked call triggers the credentials prompt; later ones just wait in the
        /// queue. The prompt runs while the lock is held.
        /// </summary>
        protected void QueueBlockedIonAPICommand(IonAPICommandContext context)
        {
            lock (ms_BlockedCallsLock)
            {
                if (ms_BlockedCalls.Count == 0)
                {
                    ForceUserUpdateCredentials();
                }
                ms_BlockedCalls.Add(context);
            }
        }

        /// <summary>
        /// Copies the queue and clears it under the lock, then resends outside it. A call that is
        /// refused again re-enters the queue and starts a new prompt. IsRetry stays true on these
        /// contexts.
        /// </summary>
        protected void DequeueAllBlockedIonAPICommands()
        {
            List<IonAPICommandContext> members = new List<IonAPICommandContext>();
            lock (ms_BlockedCallsLock)
            {
                members.AddRange(ms_BlockedCalls);
                ms_BlockedCalls.Clear();
            }

            foreach (var element in members)
            {
                SendIonAPICommandInternal(element);
            }
        }

        /// <summary>
        /// Discards the queued calls without invoking their callbacks.
        /// </summary>
        protected void DropAllBlockedIonAPICommands()
        {
            lock (ms_BlockedCallsLock)
            {
                ms_BlockedCalls.Clear();
            }
        }
    }

    /// <summary>
    /// A data structure that holds all the states for a particular Ion API command.
    /// This list will get increased as complexity of implementation increases.
    /// </summary>
    public class IonAPICommandContext
    {
        /// <summary>
        /// HttpMethod to use in HttpWebRequest.Method.
        /// </summary>
        public IonAPIHttpMethod Method { get; set; }

        /// <summary>
        /// The Uri that is passed in to create HttpRequest.
        /// </summary>
        public Uri Uri { get; set; }

        /// <summary>
        /// The http payload/body to be included in the command.
        /// Example: POST method to upload a file.
        /// </summary>
        public string Payload { get; set; }
        /// <summary>
        /// Content type of payload.
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// Authentication requirement of the command.
        /// </summary>
        public bool AuthenticationRequired { get; set; }

        /// <summary>
        /// Http Stack the command should be sent over. 
        /// </summary>
        /// <remarks>
        /// Please see http://msdn.microsoft.com/en-us/library/dd470100(v=vs.95).aspx for more details.
        /// </remarks>
        public IonAPIHttpStack HttpStack { get; set; }

        /// <summary>
        /// The callback function that will be call after the Http response is returned.
        /// </summary>
        public IonAPICommandCallback Callback { get; set; }

        /// <summary>
        /// Special handling for charting type of API call.
        /// </summary>
        public IonAPICommandKeepAliveCallback KeepAliveCallback { get; set; }

        /// <summary>
        /// Private data context to be passed back to caller along with result.
        /// </summary>
        public object PrivateToken { get; set; }

        /// <summary>
        /// Timer to abort the request if it goes too long.
        /// </summary>
        public Timer AbortTimer { get; set; }

        /// <summary>
        /// Indicate that the request has been tried.
        /// This will prevent infinite loop when a command requires authentication 
        /// from server but the credential is invalid.
        /// </summary>
        public bool IsRetry { get; set; }

        /// <summary>
        /// The actual request instance pass to C# framework to make the call.
        /// </summary>
        public HttpWebRequest Request { get; set; }

        /// <summary>
        /// The response from framework. DO NOT modify the state of this property.
        /// </summary>
        public HttpWebResponse Response { get; set; }
    }

    /// <summary>
    /// Supplies one NetworkCredential built from the configured AuthenticationMethod, whatever the
    /// uri or the auth type the server asks for.
    /// </summary>
    public class IonCredentials : ICredentials
    {
        public IonCredentials()
        {
            Reset();
        }

        /// <summary>
        /// Three types of user credential are supported.
        /// Standard - standard Username and Password are being pass
        /// TwoPassword - Username is used as user name 
        ///               and Password + System PassPhrase are used as password.
        /// DualLogin - Username + Username2 are used as user name
        ///             and Password + Password2 are used as password.
        /// </summary>
        public IonAuthenticationMethod AuthenticationMethod { get; set; }


        /// <summary>
        /// First username/password pair to be used for first authentication type.
        /// </summary>
        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Second username/password pair to be used for second authentication type.
        /// </summary>
        public string Username2 { get; set; }
        public string Password2 { get; set; }

        /// <summary>
        /// PassPHrase to be used to server authentication.
        /// </summary>
        public string SystemPassphrase { get; set; }

        /// <summary>
        /// Reset all user credential to empty.
        /// </summary>
        public void Reset()
        {
            AuthenticationMethod = IonAuthenticationMethod.Standard;
            Username = string.Empty;
            Password = string.Empty;
            Username2 = string.Empty;
            Password2 = string.Empty;
            SystemPassphrase = string.Empty;
        }

        /// <summary>
        /// Return user credential based on AuthenticationMethod property.
        /// </summary>
        /// <param name="uri">Server side resource Uri being requested.</param>
        /// <param name="authType">Server requested authentication type.</param>
        public NetworkCredential GetCredential(Uri uri, String authType)
        {
            string username = null;
            string password = null;

            switch (AuthenticationMethod)
            {
                case IonAuthenticationMethod.Standard:
                    username = Username;
                    password = Password;
                    break;
                case IonAuthenticationMethod.TwoPassword:
                    username = Username;
                    password = string.Format("{0}:{1}", Password,SystemPassphrase);
                    break;
                case IonAuthenticationMethod.DualLogin:
                    username = string.Format("{0}:{1}", Username, Username2);
                    password = string.Format("{0}:{1}", Password, Password2);
                    break;
            }

            return new NetworkCredential(username, password);
        }
    }
}
