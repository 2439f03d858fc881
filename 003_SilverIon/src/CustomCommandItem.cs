namespace SilverIon
{
    /// <summary>
    /// Helper class to identify each custom ptz button
    /// </summary>
    public class CustomCommandItem
    {
        public PtzCustomCommand Command;
        public PtzControlCustomCommand UserControl;

        public override string ToString()
        {
            // The list shows each custom button by its command name, so Command must be set before
            // the item is displayed.
            return Command.Name;
        }
    }
}
