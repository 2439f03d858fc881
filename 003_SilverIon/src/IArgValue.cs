/*
 * Contract for an argument value: a validity flag, a string value, a size flag and a change event.
 */
namespace SilverIon
{
    public interface IArgValue
    {
        bool ValueValid { get; }

        string Value { get; }

        bool IsBigValue { get; }

        event PtzControlCustomCommand.OnValueChanged ValueChanged;
    }
}
