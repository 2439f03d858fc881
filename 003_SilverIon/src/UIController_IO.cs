/*
 * Wraps the PTZ and I/O part of the Ion API for the UI: public methods build query strings for
 * camera moves, zoom, focus, iris, presets, tours, auxiliaries and analog output and pass them to
 * the IO dispatcher, while result handlers clear the UI busy flag and re-raise each result as this
 * class's own event. PTZ replies are also parsed into a preset cache and a parameter cache keyed
 * by source, and a "ptzdatachanged" system event triggers a fresh preset request for all sources.
 * Start must run before results arrive, and Stop undoes exactly what Start hooked.
 * PtzControlItemQueue keeps at most one pending command per command type and source, with a
 * semaphore counting the entries a consumer may take.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Browser;
using SilverIon.Helpers;
namespace SilverIon
{
    public class UIController_IO
    {
        
        /// <summary>
        /// Shared by every request and handler; its IO member both sends the requests built here
        /// and raises the results that Start subscribes to.
        /// </summary>
        private IonAPIController m_IonApi;

        // ptz engine commands
        private const string MOVE_CMD = "move";
        /// <summary>
        /// Besides naming the preset command, this string is the element name CachePresets reads
        /// for each preset under a presets group.
        /// </summary>
        private const string GOTO_PRESET_CMD = "preset";
        private const string ZOOM_CMD = "zoom";
        private const string IRIS_CMD = "iris";
        private const string FOCUS_CMD = "focus";
        private const string AUTO_IRIS_CMD = "autoiris";
        private const string AUTO_FOCUS_CMD = "autofocus";
        private const string TOURS_CMD = "tours";
        private const string AUX_CMD = "aux";
        
        /// <summary>
        /// Only stores the controller; no handlers are attached until Start is called.
        /// </summary>
        public UIController_IO(IonAPIController apiController)
        {
            m_IonApi = apiController;
        }

        /// <summary>
        /// Each call adds another subscription, so calling Start twice without Stop would run every
        /// handler twice per result.
        /// </summary>
        public void Start()
        {
            // hook api handlers
            m_IonApi.IO.PtzResult += new IonAPIDispatcher_ResultHandler(IO_PtzResult);
            m_IonApi.IO.QueryPtzVersionResult +=new IonAPIDispatcher_ResultHandler(IO_QueryPtzVersion);
            m_IonApi.IO.QueryPtzCustomCommandsResult += new IonAPIDispatcher_ResultHandler(IO_QueryPtzCustomCommands);
            m_IonApi.IO.QueryPtzCustomQueriesResult += new IonAPIDispatcher_ResultHandler(IO_QueryPtzCustomQueries);
            m_IonApi.IO.ExecutePtzCustomCommandResult += new IonAPIDispatcher_ResultHandler(IO_ExecutePtzCustomCommand);
            m_IonApi.IO.ExecutePtzCustomQueryResult += new IonAPIDispatcher_ResultHandler(IO_ExecutePtzCustomQuery);
            
            // subscribe to api events
            UIController.GetInstance().System.EventsReceived += new UIController_EventsReceived_EventHandler(System_EventsReceived);
        }

        /// <summary>
        /// Removal uses fresh delegate instances, which still matches because delegates compare by
        /// target and method, so each handler added in Start is removed once.
        /// </summary>
        public void Stop()
        {
            // unhook api handlers
            m_IonApi.IO.PtzResult -= new IonAPIDispatcher_ResultHandler(IO_PtzResult);
            m_IonApi.IO.QueryPtzVersionResult -= new IonAPIDispatcher_ResultHandler(IO_QueryPtzVersion);
            m_IonApi.IO.QueryPtzCustomCommandsResult -= new IonAPIDispatcher_ResultHandler(IO_QueryPtzCustomCommands);
            m_IonApi.IO.QueryPtzCustomQueriesResult -= new IonAPIDispatcher_ResultHandler(IO_QueryPtzCustomQueries);
            m_IonApi.IO.ExecutePtzCustomCommandResult -= new IonAPIDispatcher_ResultHandler(IO_ExecutePtzCustomCommand);
            m_IonApi.IO.ExecutePtzCustomQueryResult -= new IonAPIDispatcher_ResultHandler(IO_ExecutePtzCustomQuery);

            // unsubscribe from api events
            UIController.GetInstance().System.EventsReceived -= new UIController_EventsReceived_EventHandler(System_EventsReceived);
        }

        /// <summary>
        /// Returns the same instance on every call, so callers holding it see later cache updates
        /// and ClearPresetCache without asking again.
        /// </summary>
        public PresetCollection PresetCache
        {
            get { return m_PresetCollection; }
        }

        /// <summary>
        /// Empties the dictionary in place and raises no OnPresetUpdated, so listeners learn of the
        /// change only on the next preset reply.
        /// </summary>
        public void ClearPresetCache()
        {
            m_PresetCollection.Presets.Clear();
        }

        /// <summary>
        /// Does nothing unless the result status is OK and the payload has an ptzpreset element
        /// under ionrsp and io.ion.
        /// </summary>
        private void CachePresets(IonAPIResult result)
        {
            if (result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                var root = result.XmlPayload.Element("ionrsp").Element("io.ion").Element("ptzpreset");
                if (root != null)
                {
                    IEnumerable<System.Xml.Linq.XElement> presets = root.Descendants("presets");
                    foreach (var preset in presets)
                    {
                        // Builds one Preset per preset element from its id, is.configured,
                        // override.id and override.source attributes, with the element text as the
                        // name; Convert.ToBoolean accepts "True" or "False" in any case.
                        List<Preset> presetList = preset.Descendants(GOTO_PRESET_CMD).Select(x => new Preset
                            {
                                Id = Convert.ToInt32(x.Attribute("id").Value),
                                IsConfigured = Convert.ToBoolean(x.Attribute("is.configured").Value),
                                Name = x.Value,
                                OverrideId = Convert.ToInt32(x.Attribute("override.id").Value),
                                OverrideSource = x.Attribute("override.source").Value
                            }).ToList();

                        // The source key is the text before the first colon, with empty pieces
                        // dropped: "cam1:0" stores under "cam1", ":cam1" also under "cam1". A
                        // later group with the same key replaces the earlier list rather than
                        // merging.
                        String[] s = preset.Attribute("source").Value.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                        m_PresetCollection.Presets[s[0]] = presetList;
                    }
                    // The event fires once after all groups are stored, and only if at least one
                    // presets element was found.
                    if (presets.Count() > 0)
                    {
                        if (OnPresetUpdated != null)
                        {
                            OnPresetUpdated(m_PresetCollection);
                        }
                    }                    
                }
            }
        }

        public ParametersCollection ParametersCache
        {
            get { return m_ParametersCollection; }
        }

        /// <summary>
        /// Mirrors CachePresets for parameter lists: only an OK result with a ptzparameters element
        /// changes the cache, each parameters group replaces the list for its source key, and one
        /// update event follows.
        /// </summary>
        private void CacheParameters(IonAPIResult result)
        {
            if (result.ResultStatus == ION_API_RESULT_STATUS.OK)
            {
                var root = result.XmlPayload.Element("ionrsp").Element("io.ion").Element("ptzparameters");
                if (root != null)
                {
                    IEnumerable<System.Xml.Linq.XElement> parameters = root.Descendants("parameters");
                    foreach (var parameter in parameters)
                    {
                        // Each parameter takes its id and value attributes as integers and its
                        // element text as the name.
                        List<Parameter> parameterList = parameter.Descendants("parameter").Select(x => new Parameter
                        {
                            Id = Convert.ToInt32(x.Attribute("id").Value),
                            Name = x.Value,
                            Value = Convert.ToInt32(x.Attribute("value").Value)
                        }).ToList();

                        // Keyed the same way as presets: "cam2:1" is stored under "cam2".
                        String[] s = parameter.Attribute("source").Value.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                        m_ParametersCollection.Parameters[s[0]] = parameterList;
                    }
                    if (parameters.Count() > 0)
                    {
                        if (OnPtzParameterUpdated != null)
                        {
                            OnPtzParameterUpdated(m_ParametersCollection);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reacts to pushed system events by refreshing the preset cache; the reply arrives later
        /// through IO_PtzResult and CachePresets.
        /// </summary>
        void System_EventsReceived(EventPart_Info[] eventList)
        {
            if(eventList != null) {
                foreach (EventPart_Info item in eventList) {
                    // Errors are caught per event, so one failing item does not stop the rest of
                    // the batch; two "ptzdatachanged" items in one batch send two requests.
                    try {
                        if (item.Type == "ptzdatachanged")
                        {
                            // "*" passes the empty-source check in PtzGetPresets and is sent as
                            // the source value.
                            PtzGetPresets("*"); // update preset cache
                        }
                    } catch (Exception) { }
                }
            }   
        }

        /// <summary>
        /// Each query and execute method below sets the busy flag before sending; the matching IO_
        /// handler clears it when the result arrives.
        /// </summary>
        public void QueryPtzVersion()
        {
            UIController.GetInstance().NotifyBusyState(true);
            m_IonApi.IO.QueryPtzVersion();
        }

        public void QueryPtzCustomCommands(string Source)
        {
            // A null or empty source sends nothing and leaves the busy flag untouched.
            if (!String.IsNullOrEmpty(Source))
            {
                UIController.GetInstance().NotifyBusyState(true);
                m_IonApi.IO.QueryPtzCustomCommands(Source);
            }
        }

        public void QueryPtzCustomQueries(string Source)
        {
            if (!String.IsNullOrEmpty(Source))
            {
                UIController.GetInstance().NotifyBusyState(true);
                m_IonApi.IO.QueryPtzCustomQueries(Source);
            }
        }

        /// <summary>
        /// Unlike the two queries above, no source check is made here, so the request is sent with
        /// whatever source is given.
        /// </summary>
        public void ExecutePtzCustomCommand(string source, string command, Dictionary<string,string> args, Dictionary<string,string> bodyElements)
        {
            UIController.GetInstance().NotifyBusyState(true);
            m_IonApi.IO.ExecutePtzCustomCommand(source, command, args, bodyElements);
        }

        public void ExecutePtzCustomQuery(string Source, string Query)
        {
            UIController.GetInstance().NotifyBusyState(true);
            m_IonApi.IO.ExecutePtzCustomQuery(Source, Query);  
        }

        /// <summary>
        /// Re-raised copies of the dispatcher results; exceptions thrown by subscribers are caught
        /// and dropped in the handlers below.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler PtzResult;
        public event IonAPIDispatcher_ResultHandler QueryPtzVersionResult;
        public event IonAPIDispatcher_ResultHandler QueryPtzCustomCommandsResult;
        public event IonAPIDispatcher_ResultHandler QueryPtzCustomQueriesResult;
        public event IonAPIDispatcher_ResultHandler ExecutePtzCustomCommandResult;         
        public event IonAPIDispatcher_ResultHandler ExecutePtzCustomQueryResult;
        
        /// <summary>
        /// Raised by CachePresets with the whole collection, not just the sources that changed.
        /// </summary>
        public event PresetUpdatedHandler OnPresetUpdated;
        /// <summary>
        /// Created with the instance and never replaced, so PresetCache always hands out this
        /// object.
        /// </summary>
        PresetCollection m_PresetCollection = new PresetCollection();
        
        public event PtzParameterUpdatedHandler OnPtzParameterUpdated;
        /// <summary>
        /// Likewise created once and only updated in place by CacheParameters.
        /// </summary>
        ParametersCollection m_ParametersCollection = new ParametersCollection();

        /// <summary>
        /// The busy flag is cleared and the cache updated before forwarding, so PtzResult
        /// subscribers already see the new presets. Every PTZ result goes through CachePresets and
        /// CacheParameters, which act only when the reply has a ptzpreset or ptzparameters element.
        /// </summary>
        private void IO_PtzResult(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            CachePresets(result);
            CacheParameters(result);
            if (PtzResult != null) {
                try {
                    PtzResult(result);
                } catch (Exception) {                
                }
            }
        }

        #region User Method Handlers
        // MOVE
        public void PtzMoveControl(string source, PtzMoveCommand moveCommands, int panSpeed, int tiltSpeed)
        {
            // All control methods below return without sending anything when source is null or
            // empty, and none of them set the busy flag, though IO_PtzResult clears it.
            string sCmd = String.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            sCmd += "&source=" + source + "&command=" + MOVE_CMD + "&subcommand=" + moveCommands.ToString();
            int pan = 0;
            int tilt = 0;
            // Tilt speed is used only when an up or down bit is set, pan speed only when a left or
            // right bit is set.
            if ((moveCommands & PtzMoveCommand.downstart) > 0 || (moveCommands & PtzMoveCommand.upstart) > 0)
            {
                tilt = tiltSpeed;
            }
            if ((moveCommands & PtzMoveCommand.leftstart) > 0 || (moveCommands & PtzMoveCommand.rightstart) > 0)
            {
                pan = panSpeed;
            }

            // A zero or negative speed leaves the parameter out: upstart with tiltSpeed 5 and
            // panSpeed 3 gives "&source=cam&command=move&subcommand=upstart&tilt=5".
            if (tilt > 0)
            {
                sCmd += "&tilt=" + tilt.ToString();
            }
            if (pan > 0)
            {
                sCmd += "&pan=" + pan.ToString();
            }
            m_IonApi.IO.PtzControl(MOVE_CMD, source, sCmd);
        }

        // MENU CONTROLS
        public void PtzMenuControl(string source, PtzMenuCommand menuCommand)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // Sends a keypad command built from the menu value, with a null command type rather
            // than a named one.
            sCmd += "&source=" + source + "&command=keypad&subcommand=" + menuCommand.ToString();
            
            m_IonApi.IO.PtzControl(null, source, sCmd);
        }

        // IRIS CONTROLS
        public void PtzIrisControl(string source, PtzIrisCommand irisCommand)
        {
            string sCmd = string.Empty;
            
            if (String.IsNullOrEmpty(source))
                return;

            sCmd += "&source=" + source + "&command=iris&subcommand=" + irisCommand.ToString();
            
            m_IonApi.IO.PtzControl(IRIS_CMD, source, sCmd);
        }

        // ZOOM CONTROLS
        public void PtzZoomControl(string source, PtzZoomCommand zoomCommand, int speed)
        {
            string sCmd = string.Empty;
            
            if (String.IsNullOrEmpty(source))
                return;

            // The speed is always included: ZoomIn-style value with speed 4 yields
            // "...&subcommand=<value>&zoom=4".
            sCmd += String.Format("&source={0}&command=zoom&subcommand={1}&zoom={2}", source, zoomCommand.ToString(), speed);
            
            m_IonApi.IO.PtzControl(ZOOM_CMD, source, sCmd);
        }

        // FOCUS CONTROLS
        public void PtzFocusControl(string source, PtzFocusCommand focusCommand, int speed)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // Like zoom, the speed is appended unconditionally as the focus parameter.
            sCmd += "&source=" + source + "&command=focus&subcommand=" + focusCommand.ToString() + "&focus=" + speed.ToString();
            
            m_IonApi.IO.PtzControl(FOCUS_CMD, source, sCmd);
        }

        public void PtzFocusAutoOn(string source)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // Auto focus on and off share the autofocus command type and differ only in the
            // command parameter.
            sCmd += "&source=" + source + "&command=autofocuson";
            
            m_IonApi.IO.PtzControl(AUTO_FOCUS_CMD, source, sCmd);
        }

        public void PtzFocusAutoOff(string source)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            sCmd += "&source=" + source + "&command=autofocusoff";
            
            m_IonApi.IO.PtzControl(AUTO_FOCUS_CMD, source, sCmd);
        }

        public void PtzIrisAutoOn(string source)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // Auto iris on and off likewise share the autoiris command type.
            sCmd += "&source=" + source + "&command=autoirison";
            
            m_IonApi.IO.PtzControl(AUTO_IRIS_CMD, source, sCmd);
        }

        public void PtzIrisAutoOff(string source)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            sCmd += "&source=" + source + "&command=autoirisoff";
            
            m_IonApi.IO.PtzControl(AUTO_IRIS_CMD, source, sCmd);
        }

        // KEYPAD CONTROLS
        public void PtzKeypadControl(string source, PtzKeyPadCommand keypadCommand)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // Builds the same keypad request as PtzMenuControl, from a keypad value instead of a
            // menu value.
            sCmd += "&source=" + source + "&command=keypad&subcommand=" + keypadCommand.ToString();
            
            m_IonApi.IO.PtzControl(null, source, sCmd);
        }

        // PRESETS
        public void PtzOverridePreset(string source, int id, int overrideId, string overrideSource, string name)
        {
            // Preset methods go through PtzPreset, which takes only the query string; the source
            // travels inside it.
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // sCmd is empty here, so the string starts with "&source=": id 3, name "Door",
            // overrideId 1, overrideSource "cam2" gives
            // "&source=cam&command=setpreset&presetid=3&presetname=Door&overridepresetid=1&overridepresetsource=cam2".
            sCmd = String.Format("{0}&source={1}&command=setpreset&presetid={2}&presetname={3}&overridepresetid={4}&overridepresetsource={5}", sCmd, source, id, name, overrideId, overrideSource);
            
            m_IonApi.IO.PtzPreset(sCmd);
        }

        public void PtzSetPreset(string source, int id)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // Same setpreset command as the override form, without a name or override fields.
            sCmd += "&source=" + source + "&command=setpreset&presetid=" + id.ToString();
            
            m_IonApi.IO.PtzPreset(sCmd);
        }

        public void PtzGotoPreset(string source, int id)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            sCmd += "&source=" + source + "&command=gotopreset&presetid=" + id.ToString();
            
            m_IonApi.IO.PtzPreset(sCmd);
        }

        public void PtzClearPreset(string source, int id)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            sCmd += "&source=" + source + "&command=clearpreset&presetid=" + id.ToString();
            
            m_IonApi.IO.PtzPreset(sCmd);
        }

        public void PtzGetPresets(string source)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // The reply reaches IO_PtzResult, where CachePresets stores the lists by source key.
            sCmd += "&source=" + source + "&command=getpresets";

            m_IonApi.IO.PtzPreset(sCmd);
        }

        /// <summary>
        /// Parameter requests use PayloadParameters; the reply is stored by CacheParameters.
        /// </summary>
        public void PayloadGetParameters(string source)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            sCmd += "&source=" + source + "&command=parameters";

            m_IonApi.IO.PayloadParameters(sCmd);
        }

        // HOME POSITION
        public void PtzGotoHomePosition(string source, int id)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // Here the whole query string is passed both as command type and as command.
            sCmd += "&source=" + source + "&command=gotohomeposition&presetid=" + id.ToString();
            
            m_IonApi.IO.PtzControl(sCmd, source, sCmd);
        }

        public void PtzSetHomePosition(string source, int id)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            sCmd += "&source=" + source + "&command=sethomeposition&presetid=" + id.ToString();
            
            m_IonApi.IO.PtzControl(sCmd, source, sCmd);
        }

        // TRUE NORTH
        public void PtzSetTrueNorth(string source)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // True north set and clear send only source and command, again with the query string
            // as command type.
            sCmd += "&source=" + source + "&command=setnorth";
            
            m_IonApi.IO.PtzControl(sCmd, source, sCmd);
        }

        public void PtzClearTrueNorth(string source)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            sCmd += "&source=" + source + "&command=clearnorth";
            
            m_IonApi.IO.PtzControl(sCmd, source, sCmd);
        }

        // TOURS
        public void PtzStartTour(string source, int id)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // The tour id is sent as the tour parameter; stopping needs no id.
            sCmd += "&source=" + source + "&command=starttour&tour=" + id.ToString();
            
            m_IonApi.IO.PtzControl(TOURS_CMD, source, sCmd);
        }

        public void PtzStopTour(string source)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            sCmd += "&source=" + source + "&command=stoptour";
            
            m_IonApi.IO.PtzControl(TOURS_CMD, source, sCmd);
        }

        // GO TO CENTER
        public void PtzGotoCenter(string source)
        {
            string sCmd = String.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // Goes to fixed position pan 0 and tilt 0 under the move command type.
            sCmd += "&source=" + source + "&command=gotoposition&pan=0&tilt=0";
            m_IonApi.IO.PtzControl(MOVE_CMD, source, sCmd);
        }

        // AUXILIARY CONTROLS
        public void SetAux(string source, int id, bool persist)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // String.Format renders the bool as "True" or "False": id 2 with persist true gives
            // "&subcommand=set&id=2&persist=True".
            sCmd += string.Format("&source={0}&command=auxiliary&subcommand=set&id={1}&persist={2}", source, id, persist);
            
            m_IonApi.IO.PtzControl(AUX_CMD, source, sCmd);
        }

        public void ClearAux(string source, int id, bool persist)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // Same as SetAux but with subcommand clear.
            sCmd += string.Format("&source={0}&command=auxiliary&subcommand=clear&id={1}&persist={2}", source, id, persist);
            
            m_IonApi.IO.PtzControl(AUX_CMD, source, sCmd);
        }

        // ANALOG CONTROLS
        public void PtzAnalogControl(string source, int index, AnalogDirection direction, int speed)
        {
            string sCmd = string.Empty;

            if (String.IsNullOrEmpty(source))
                return;

            // Sends direction as the enum's name and uses the move command type.
            sCmd += "&source=" + source + "&command=analog&id=" + index.ToString() + "&direction=" + direction.ToString() + "&speed=" + speed.ToString();
            
            m_IonApi.IO.PtzControl(MOVE_CMD, source, sCmd);
        }
        #endregion

        #region IonApi Event Handlers
        /// <summary>
        /// Each handler in this region clears the busy flag first, then forwards the result to its
        /// subscribers.
        /// </summary>
        public void IO_QueryPtzVersion(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            if (QueryPtzVersionResult != null)
            {
                try {
                    QueryPtzVersionResult(result);
                } catch (Exception) {
                }
            }
        }

        public void IO_QueryPtzCustomCommands(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            if (QueryPtzCustomCommandsResult != null)
            {
                try {
                    QueryPtzCustomCommandsResult(result);
                } catch (Exception) {
                }
            }
        }

        public void IO_QueryPtzCustomQueries(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            if (QueryPtzCustomQueriesResult != null)
            {
                try {
                    QueryPtzCustomQueriesResult(result);
                } catch (Exception) {
                }
            }
        }

        public void IO_ExecutePtzCustomCommand(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            if (ExecutePtzCustomCommandResult != null)
            {
                try {
                    ExecutePtzCustomCommandResult(result);
                } catch (Exception) {
                }
            }
        }

        public void IO_ExecutePtzCustomQuery(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            if (ExecutePtzCustomQueryResult != null)
            {
                try {
                    ExecutePtzCustomQueryResult(result);
                } catch (Exception) {
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Maps a source key, the text before the first colon of a presets group's source attribute, to
    /// that source's presets.
    /// </summary>
    public class PresetCollection
    {
        public Dictionary<string, List<Preset>> Presets = new Dictionary<string, List<Preset>>();
    }
    public class Preset
    {
        public int Id;
        public string OverrideSource;
        public int OverrideId;
        public bool IsConfigured;
        public string Name;
    }

    /// <summary>
    /// Maps a source key from a parameters group's source attribute to that source's parameters.
    /// </summary>
    public class ParametersCollection
    {
        public Dictionary<string, List<Parameter>> Parameters = new Dictionary<string, List<Parameter>>();
    }
    public class Parameter
    {
        public int Id;
        public string Name;
        public int Value;
    }

    /// <summary>
    /// One pending entry in PtzControlItemQueue; CtrlType and Source decide which entries replace
    /// each other.
    /// </summary>
    class PtzControlItem
    {
        public string Source { get; set; }
        public string CtrlType { get; set; }
        public string Command { get; set; }
    }

    /// <summary>
    /// Holds pending command strings; with a non-empty type, at most one entry per type and source
    /// exists, since each enqueue replaces the match instead of adding a second.
    /// </summary>
    class PtzControlItemQueue
    {
        public void EnqueueCommand(string CommandType, string Source, string Command)
        {
            lock (m_ListAccessLock)
            {
                int removeIndex = -1;

                // cull redundant entries of the same type
                if (!String.IsNullOrEmpty(CommandType))
                {
                    // Compares type and source case-sensitively and keeps the last match found.
                    for (int i = 0; i < m_Items.Count; i++)
                    {
                        PtzControlItem item = m_Items[i];
                        if (String.Compare(item.CtrlType, CommandType) == 0 &&
                            String.Compare(item.Source, Source) == 0)
                        {
                            removeIndex = i;
                        }
                    }
                }

                // Replacing removes the old entry and appends the new one at the end: [move/camA,
                // zoom/camA] plus a new move/camA becomes [zoom/camA, move/camA(new)].
                if (-1 != removeIndex)
                {
                    // The list length is unchanged on this path, so the semaphore is not released;
                    // releasing would let a consumer wait succeed with no extra item.
                    m_Items.RemoveAt(removeIndex);
                    m_Items.Add(new PtzControlItem
                    {
                        CtrlType = CommandType,
                        Source = Source,
                        Command = Command
                    });
                }
                else
                {
                    // An entry with a null or empty type is always appended, even if identical
                    // ones are waiting.
                    m_Items.Add(new PtzControlItem
                    {
                        CtrlType = CommandType,
                        Source = Source,
                        Command = Command
                    });
                    // One release per added entry keeps the semaphore count equal to the number of
                    // entries.
                    m_PtzCmdSemaphore.Release();
                }
            }
        }

        /// <summary>
        /// Waits up to timeout on the semaphore and returns null when Acquire returns false;
        /// otherwise removes and returns the oldest command.
        /// </summary>
        public String DequeueCommand(int timeout)
        {
            String ret = null;
            if (m_PtzCmdSemaphore.Acquire(timeout))
            {
                lock (m_ListAccessLock)
                {
                    // Index 0 is the oldest entry; replaced entries sit at the end, so an updated
                    // command waits behind ones queued before it.
                    ret = m_Items[0].Command;
                    m_Items.RemoveAt(0);
                }
            }
            return ret;
        }

        private List<PtzControlItem> m_Items = new List<PtzControlItem>();
        /// <summary>
        /// Released once per newly added entry and acquired once per dequeue.
        /// </summary>
        private Semaphore m_PtzCmdSemaphore = new Semaphore(0,50);
        /// <summary>
        /// Guards m_Items in both enqueue and dequeue; the semaphore wait happens outside this lock
        /// so producers are not blocked while a consumer waits.
        /// </summary>
        private Object m_ListAccessLock = new Object();
    }
}
