namespace SilverIon
{
    /// <summary>
    /// Event handler for receiving events (from MID server).
    /// Note: IonEventProcessor processes messages from server and raises these events.
    /// </summary>
    public delegate void UIController_EventsReceived_EventHandler(EventPart_Info[] eventList);
}
