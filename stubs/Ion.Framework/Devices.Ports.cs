// Stand-in for the Ion server's PTZ and input pin ports (Ion.Services.Ports, Ion.Services.Ports.Common): plain
// devices that keep the values set on them and answer from them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Ion.Framework.Service;
using Ion.Services.Ports.Common;

namespace Ion.Services.Ports.Common
{
    public enum PtzPositionElement
    {
        PanPosition,
        TiltPosition,
        ZoomPosition,
    }

    public enum PtzPositionType
    {
        Absolute,
    }

    [Flags]
    public enum PtzMoveCommand
    {
        PMVmd_PAN_STOP = 0x01,
        PMVmd_PAN_LEFT = 0x02,
        PMVmd_PAN_RIGHT = 0x04,
        PMVmd_TILT_STOP = 0x08,
        PMVmd_TILT_DOWN = 0x10,
        PMVmd_TILT_UP = 0x20,
    }

    public static class CommonObjectTypeNames
    {
        public const string InputPin = "inputpin";
    }
}

namespace Ion.Services.Ports
{
    public interface IPtzPositionInformation
    {
        int? Pan { get; }
        int? Tilt { get; }
        int? Zoom { get; }
    }

    public interface IPtzManager
    {
        bool IsRegistered(string source);
    }

    public interface IPtzControl
    {
        event Action<string> OnMotionTimeout;
        object CustomPtzQuery(string source, string name);
        bool CustomPtzCommand(string source, string command, Dictionary<string, string> args);
        void GotoPosition(string source, PtzPositionType type, Dictionary<PtzPositionElement, int> positions);
        void Move(string source, PtzMoveCommand command, int panSpeed, int tiltSpeed, int zoomSpeed, int focusSpeed, int irisSpeed);
        IPtzPositionInformation QueryPtzPosition(string source);
    }

    public interface IInputPinManager
    {
        IEnumerable<string> GetInstanceNames(string objectType);
    }

    public class PtzPosition : IPtzPositionInformation
    {
        public int? Pan { get; set; }
        public int? Tilt { get; set; }
        public int? Zoom { get; set; }
    }

    /// <summary>The PTZ manager, registered as "PtzManager": a position per source and query answers by name
    /// (a move sets "panvelocity"/"tiltvelocity", signed; a "maximum*" command sets a field of the motor's
    /// motion profile; the built-in test passes while both motors are alive).</summary>
    public class PtzManager : IPtzManager, IPtzControl
    {
        private static readonly string[] s_ProfileFields = { "velocity", "acceleration", "deceleration" };

        public readonly Dictionary<string, PtzPosition> Positions = new Dictionary<string, PtzPosition>();
        public readonly Dictionary<string, object> Queries = new Dictionary<string, object>();

        public event Action<string> OnMotionTimeout;

        public bool IsRegistered(string source)
        {
            return Positions.ContainsKey(source);
        }

        public void RaiseMotionTimeout(string source)
        {
            OnMotionTimeout?.Invoke(source);
        }

        public object CustomPtzQuery(string source, string name)
        {
            lock (Queries)
            {
                object value;
                return Queries.TryGetValue(name, out value) ? value : null;
            }
        }

        /// <summary>"builtintest" answers whether both motors are alive. "maximum&lt;field&gt;" motor=pan|tilt
        /// value=V sets that field of "&lt;motor&gt;motionprofile" ("velocity;acceleration;deceleration") to
        /// V hundredths of a percent of "max&lt;motor&gt;&lt;field&gt;".</summary>
        public bool CustomPtzCommand(string source, string command, Dictionary<string, string> args)
        {
            if (command == "builtintest")
            {
                return Convert.ToBoolean(CustomPtzQuery(source, "ispanalive")) && Convert.ToBoolean(CustomPtzQuery(source, "istiltalive"));
            }
            int field = command.StartsWith("maximum") ? Array.IndexOf(s_ProfileFields, command.Substring("maximum".Length)) : -1;
            if (field < 0)
            {
                return false;
            }
            lock (Queries)
            {
                string profile = args["motor"] + "motionprofile";
                string[] values = Convert.ToString(CustomPtzQuery(source, profile)).Split(';');
                if (values.Length != s_ProfileFields.Length)
                {
                    values = new[] { "0", "0", "0" };
                }
                double maximum = Convert.ToDouble(CustomPtzQuery(source, "max" + args["motor"] + s_ProfileFields[field]), CultureInfo.InvariantCulture);
                values[field] = (maximum * int.Parse(args["value"]) / 10000).ToString(CultureInfo.InvariantCulture);
                Queries[profile] = string.Join(";", values);
            }
            return true;
        }

        public void GotoPosition(string source, PtzPositionType type, Dictionary<PtzPositionElement, int> positions)
        {
            PtzPosition position = Positions[source];
            foreach (KeyValuePair<PtzPositionElement, int> element in positions)
            {
                if (element.Key == PtzPositionElement.PanPosition) position.Pan = element.Value;
                if (element.Key == PtzPositionElement.TiltPosition) position.Tilt = element.Value;
                if (element.Key == PtzPositionElement.ZoomPosition) position.Zoom = element.Value;
            }
        }

        public void Move(string source, PtzMoveCommand command, int panSpeed, int tiltSpeed, int zoomSpeed, int focusSpeed, int irisSpeed)
        {
            lock (Queries)
            {
                Queries["panvelocity"] = command.HasFlag(PtzMoveCommand.PMVmd_PAN_LEFT) ? panSpeed : command.HasFlag(PtzMoveCommand.PMVmd_PAN_RIGHT) ? -panSpeed : 0;
                Queries["tiltvelocity"] = command.HasFlag(PtzMoveCommand.PMVmd_TILT_DOWN) ? tiltSpeed : command.HasFlag(PtzMoveCommand.PMVmd_TILT_UP) ? -tiltSpeed : 0;
            }
        }

        public IPtzPositionInformation QueryPtzPosition(string source)
        {
            PtzPosition position;
            return Positions.TryGetValue(source, out position) ? new PtzPosition { Pan = position.Pan, Tilt = position.Tilt, Zoom = position.Zoom } : null;
        }
    }

    /// <summary>An input pin; its state ("on"/"off") is published as "&lt;pin&gt;.state".</summary>
    public class InputPin
    {
        public InputPin(string componentName)
        {
            ComponentName = componentName;
            ServiceManager.GetInstance().AddProperties(componentName, this);
        }

        public string ComponentName { get; private set; }

        [Property(ComponentAttributeName = "#.state")]
        public string State { get; set; }
    }

    /// <summary>The input pin manager, registered as "InputPinManager".</summary>
    public class InputPinManager : IInputPinManager
    {
        public readonly List<InputPin> Pins = new List<InputPin>();

        public IEnumerable<string> GetInstanceNames(string objectType)
        {
            return objectType == CommonObjectTypeNames.InputPin ? Pins.Select(p => p.ComponentName).ToList() : new List<string>();
        }
    }
}
