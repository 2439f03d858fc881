/*
 * Relays unit-management requests from the UI to the API controller's UnitManagement dispatcher,
 * and re-raises each matching result through a public event of this class. The query, add, update
 * and remove calls turn on the shared busy state through the UIController singleton, and their
 * result handlers turn it off before notifying subscribers. The discovery-session start and stop
 * calls never touch the busy state, on either the request or the result side. Every result handler
 * swallows exceptions thrown by subscribers. Start attaches all seven dispatcher subscriptions and
 * Stop removes the same seven, so calls between them are the only ones whose results get relayed.
 */
namespace SilverIon
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Controller for Unit Management
    /// </summary>
    public class UIController_UnitManagement
    {
        /// <summary>
        /// The API controller is supplied once by the constructor and shared with the dispatcher
        /// subscriptions made in Start.
        /// </summary>
        private IonAPIController m_IonApi;

        public UIController_UnitManagement(IonAPIController apiController)
        {
            this.m_IonApi = apiController;
        }

        /// <summary>
        /// Calling Start twice without Stop attaches each handler twice, so every result would be
        /// relayed twice and busy cleared twice.
        /// </summary>
        public void Start()
        {
            this.m_IonApi.UnitManagement.QueryUnitResult += new IonAPIDispatcher_ResultHandler(UnitManagement_QueryUnitResult);
            this.m_IonApi.UnitManagement.QueryAllUnitsResult += new IonAPIDispatcher_ResultHandler(UnitManagement_QueryAllUnitsResult);
            this.m_IonApi.UnitManagement.AddUnitResult += new IonAPIDispatcher_ResultHandler(UnitManagement_AddUnitResult);
            this.m_IonApi.UnitManagement.UpdateUnitsResult += new IonAPIDispatcher_ResultHandler(UnitManagement_UpdateUnitsResult);
            this.m_IonApi.UnitManagement.RemoveUnitsResult += new IonAPIDispatcher_ResultHandler(UnitManagement_RemoveUnitsResult);
            // The dispatcher's discovery-session result events are wired to handlers named without
            // "Session", which Stop must mirror exactly to detach them.
            this.m_IonApi.UnitManagement.StartUnitDiscoverySessionResult += new IonAPIDispatcher_ResultHandler(UnitManagement_StartUnitDiscoveryResult);
            this.m_IonApi.UnitManagement.StopUnitDiscoverySessionResult += new IonAPIDispatcher_ResultHandler(UnitManagement_StopUnitDiscoveryResult);
        }

        public void Stop()
        {
            // Each removal uses a fresh delegate to the same instance method, which compares equal
            // to the one added in Start.
            this.m_IonApi.UnitManagement.QueryUnitResult -= new IonAPIDispatcher_ResultHandler(UnitManagement_QueryUnitResult);
            this.m_IonApi.UnitManagement.QueryAllUnitsResult -= new IonAPIDispatcher_ResultHandler(UnitManagement_QueryAllUnitsResult);
            this.m_IonApi.UnitManagement.AddUnitResult -= new IonAPIDispatcher_ResultHandler(UnitManagement_AddUnitResult);
            this.m_IonApi.UnitManagement.UpdateUnitsResult -= new IonAPIDispatcher_ResultHandler(UnitManagement_UpdateUnitsResult);
            this.m_IonApi.UnitManagement.RemoveUnitsResult -= new IonAPIDispatcher_ResultHandler(UnitManagement_RemoveUnitsResult);
            this.m_IonApi.UnitManagement.StartUnitDiscoverySessionResult -= new IonAPIDispatcher_ResultHandler(UnitManagement_StartUnitDiscoveryResult);
            this.m_IonApi.UnitManagement.StopUnitDiscoverySessionResult -= new IonAPIDispatcher_ResultHandler(UnitManagement_StopUnitDiscoveryResult);
        }

        public void QueryUnit(uint uniqueId)
        {
            // Busy stays on until UnitManagement_QueryUnitResult arrives, so a request that never
            // gets a result leaves the UI busy.
            UIController.GetInstance().NotifyBusyState(true);
            this.m_IonApi.UnitManagement.QueryUnit(uniqueId);
        }

        public void QueryAllUnits(bool includeGroups)
        {
            UIController.GetInstance().NotifyBusyState(true);
            // The includeGroups flag is passed through unchanged, and this class neither filters
            // nor reshapes the result.
            this.m_IonApi.UnitManagement.QueryAllUnits(includeGroups);
        }

        public void AddUnit(int parentId, UnitType type, string displayName, string productName, string serial, string macAddress, string ipAddress, int ionapiPort, int ionapiPortSecure, string ionapiUsername, string ionapiPassword)
        {
            UIController.GetInstance().NotifyBusyState(true);
            // All eleven arguments, including the credentials, are forwarded in the same order
            // without checks here.
            this.m_IonApi.UnitManagement.AddUnit(parentId, type, displayName, productName, serial, macAddress, ipAddress, ionapiPort, ionapiPortSecure, ionapiUsername, ionapiPassword);
        }

        public void UpdateUnits(Dictionary<string, Dictionary<string, string>> Modifications)
        {
            UIController.GetInstance().NotifyBusyState(true);
            // The nested dictionary is handed over as is, and the keys at both levels are whatever
            // the dispatcher expects.
            this.m_IonApi.UnitManagement.UpdateUnits(Modifications);
        }

        public void RemoveUnits(List<string> toDelete)
        {
            UIController.GetInstance().NotifyBusyState(true);
            // The list is passed by reference, so changing it before the dispatcher is done would
            // change what is removed.
            this.m_IonApi.UnitManagement.RemoveUnits(toDelete);
        }

        /// <summary>
        /// Unlike the other requests, no busy state is set here, presumably so the UI stays usable
        /// while a discovery session runs.
        /// </summary>
        public void StartUnitDiscoverySession(string proto, string ipRangeStart, string ipRangeEnd, int port)
        {
            this.m_IonApi.UnitManagement.StartUnitDiscoverySession(proto, ipRangeStart, ipRangeEnd, port);
        }

        public void StopUnitDiscoverySession(int session)
        {
            // The session number is expected to come from an earlier start result, and this class
            // does not track it.
            this.m_IonApi.UnitManagement.StopUnitDiscoverySession(session);
        }

        /// <summary>
        /// One public event per dispatcher result, and each is raised only from its matching
        /// private handler below.
        /// </summary>
        public event IonAPIDispatcher_ResultHandler QueryUnitHandler;
        public event IonAPIDispatcher_ResultHandler QueryAllUnitsHandler;
        public event IonAPIDispatcher_ResultHandler AddUnitHandler;
        public event IonAPIDispatcher_ResultHandler UpdateUnitsHandler;
        public event IonAPIDispatcher_ResultHandler RemoveUnitsHandler;
        public event IonAPIDispatcher_ResultHandler StartUnitDiscoveryHandler;
        public event IonAPIDispatcher_ResultHandler StopUnitDiscoveryHandler;

        private void UnitManagement_QueryUnitResult(IonAPIResult result)
        {
            // Busy is cleared first and unconditionally, so it goes off even with no subscriber or
            // a throwing one.
            UIController.GetInstance().NotifyBusyState(false);
            if (this.QueryUnitHandler != null)
            {
                try
                {
                    this.QueryUnitHandler(result);
                }
                catch (Exception) { }
            }
        }

        private void UnitManagement_QueryAllUnitsResult(IonAPIResult result)
        {
            // Same pattern as the single-unit query: clear busy, then notify, ignoring subscriber
            // exceptions.
            UIController.GetInstance().NotifyBusyState(false);
            if (this.QueryAllUnitsHandler != null)
            {
                try
                {
                    this.QueryAllUnitsHandler(result);
                }
                catch (Exception) { }
            }
        }

        private void UnitManagement_AddUnitResult(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            if (this.AddUnitHandler != null)
            {
                try
                {
                    this.AddUnitHandler(result);
                }
                catch (Exception) { }
            }
        }

        private void UnitManagement_UpdateUnitsResult(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            if (this.UpdateUnitsHandler != null)
            {
                try
                {
                    this.UpdateUnitsHandler(result);
                }
                catch (Exception) { }
            }
        }

        private void UnitManagement_RemoveUnitsResult(IonAPIResult result)
        {
            UIController.GetInstance().NotifyBusyState(false);
            if (this.RemoveUnitsHandler != null)
            {
                try
                {
                    this.RemoveUnitsHandler(result);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Busy is not touched here, which matches StartUnitDiscoverySession never setting it.
        /// </summary>
        private void UnitManagement_StartUnitDiscoveryResult(IonAPIResult result)
        {
            if (this.StartUnitDiscoveryHandler != null)
            {
                try
                {
                    this.StartUnitDiscoveryHandler(result);
                }
                catch (Exception) { }
            }
        }

        private void UnitManagement_StopUnitDiscoveryResult(IonAPIResult result)
        {
            // Like the start result, this only relays to subscribers, because the stop request did
            // not raise busy.
            if (this.StopUnitDiscoveryHandler != null)
            {
                try
                {
                    this.StopUnitDiscoveryHandler(result);
                }
                catch (Exception) { }
            }
        }
    }
}
