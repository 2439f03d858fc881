// Stand-in for the Ion server's system service and illuminator (Ion.Services.Core): plain devices that keep
// the values set on them; a render-useless request is only recorded.
namespace Ion.Services.Core
{
    public interface IZenvoniaIlluminatorDevice
    {
        int Type { get; }
        string Mode { get; set; }
        int Brightness { get; set; }
        bool BeamWidthEnabled { get; }
        int BeamWidth { get; set; }
        int MaxBeamWidth { get; }
        int AssociatedVideoInputId { get; set; }
        bool IsAlive { get; }
        string ComponentName { get; }
    }

    public interface ISystemService
    {
        string DeviceName { get; }
        int CpuUsage { get; }
        int Temperature { get; }
        bool RenderUselessTrigger();
        object GetIlluminator();
    }

    public class Illuminator : IZenvoniaIlluminatorDevice
    {
        public Illuminator(string componentName)
        {
            ComponentName = componentName;
        }

        public int Type { get; set; }
        public string Mode { get; set; }
        public int Brightness { get; set; }
        public bool BeamWidthEnabled { get; set; }
        public int BeamWidth { get; set; }
        public int MaxBeamWidth { get; set; }
        public int AssociatedVideoInputId { get; set; }
        public bool IsAlive { get; set; }
        public string ComponentName { get; private set; }
    }

    /// <summary>The system service, registered as "SystemService".</summary>
    public class SystemService : ISystemService
    {
        public string DeviceName { get; set; }
        public int CpuUsage { get; set; }
        public int Temperature { get; set; }
        public Illuminator Illuminator { get; set; }
        public int RenderUselessRequests { get; private set; }

        public bool RenderUselessTrigger()
        {
            RenderUselessRequests++;
            return true;
        }

        public object GetIlluminator()
        {
            return Illuminator;
        }
    }
}
