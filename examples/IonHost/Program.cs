// Example host: registers the device stand-ins, loads the plug-in assemblies, registers and starts their
// services, raises system booted, and runs them until standard input closes or Ctrl-C, as the Ion server would.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Ion.Framework;
using Ion.Framework.Core;
using Ion.Framework.Point_to_Point;
using Ion.Framework.Service;
using Ion.Services.Core;
using Ion.Services.Media;
using Ion.Services.Media.Common;
using Ion.Services.Ports;

class Program
{
    static int Main(string[] args)
    {
        RegisterDevices();
        // Plugin assembly names come from the command line; with no arguments the two default
        // assemblies are loaded. Assembly.Load takes an assembly name, not a file path, and a name
        // it cannot find throws, ending the host before any service starts.
        string[] plugins = args.Length > 0 ? args : new[] { "Ion.Services.Analytics", "Ion.Services.OpenJaus" };
        foreach (string name in plugins)
        {
            // Each non-abstract type assignable to BaseServiceProvider is built through its
            // parameterless constructor and registers its own services; Activator.CreateInstance
            // throws for a provider without such a constructor.
            foreach (Type type in Assembly.Load(name).GetTypes().Where(t => typeof(BaseServiceProvider).IsAssignableFrom(t) && !t.IsAbstract))
            {
                ((BaseServiceProvider)Activator.CreateInstance(type)).RegisterServices();
            }
        }

        // One service at a time: its database is set up, then it is initialized, before the next
        // service starts.
        foreach (IService service in ServiceManager.GetInstance().Services)
        {
            service.InitializeDatabase(false, false);
            service.Initialize();
        }
        // Boot is raised only after every registered service has been initialized. The
        // post-agent-started event follows, with no sender and "IonHost" as its source.
        BoardInfoWrapper.RaiseSystemBooted();
        EventManager.GetInstance().Fire(null, "System/PostOnAgentStarted", new EventManagerArgs("IonHost"));

        Console.WriteLine("{0} service(s) running", ServiceManager.GetInstance().Services.Count());
        foreach (IService service in ServiceManager.GetInstance().Services)
        {
            string id = service.Description.Identifier;
            // Each line reports a service's identifier, its health-check entry and its error codes
            // joined with commas.
            Console.WriteLine("{0}: {1} {2}", id, HealthCheckManager.GetInstance()[id], string.Join(",", HealthCheckManager.GetInstance().GetErrorCodes(id)));
        }

        // The host blocks here until Ctrl-C or the end of standard input sets the event.
        ManualResetEvent stop = new ManualResetEvent(false);
        // Setting e.Cancel keeps Ctrl-C from ending the process, so the shutdown loop below still
        // runs.
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
        // ReadLine returns null only once standard input closes. The thread is a background
        // thread, so it does not keep the process alive after Main returns.
        new Thread(() => { while (Console.In.ReadLine() != null) { } stop.Set(); }) { IsBackground = true }.Start();
        stop.WaitOne();

        foreach (IService service in ServiceManager.GetInstance().Services)
        {
            // Services are shut down in the order the manager lists them; Main then exits with 0.
            service.Shutdown();
        }
        return 0;
    }

    /// <summary>The devices the services drive, as the Ion server registers them.</summary>
    static void RegisterDevices()
    {
        ServiceManager manager = ServiceManager.GetInstance();
        // Each device is registered under the name shown. The system service reports this
        // machine's name, a CPU usage of 5 and a temperature of 40. Its illuminator is alive, in
        // Auto mode, at brightness 50.
        manager.Register("SystemService", new SystemService { DeviceName = Environment.MachineName, CpuUsage = 5, Temperature = 40, Illuminator = new Illuminator("illuminator_1") { Mode = "Auto", Brightness = 50, IsAlive = true } });
        PtzManager ptz = new PtzManager();
        ptz.Positions["videoinput_1:0"] = new PtzPosition { Pan = 0, Tilt = 0, Zoom = 0 };
        foreach (string axis in new[] { "pan", "tilt" })
        {
            // The same keys are filled for each axis. For "pan" these are "maxpanvelocity" 0.14,
            // "maxpanacceleration" 0.56 and "maxpandeceleration" 0.56. The motion profile
            // "0.14;0.56;0.56" repeats those three values.
            ptz.Queries["max" + axis + "velocity"] = 0.14;
            ptz.Queries["max" + axis + "acceleration"] = 0.56;
            ptz.Queries["max" + axis + "deceleration"] = 0.56;
            ptz.Queries[axis + "motionprofile"] = "0.14;0.56;0.56";
            ptz.Queries[axis + "version"] = "1.0";
            ptz.Queries["is" + axis + "alive"] = true;
            ptz.Queries[axis + "motorstatus"] = "Comm:OK";
            ptz.Queries[axis + "velocity"] = 0;
        }
        manager.Register("PtzManager", ptz);
        VideoInputManager video = new VideoInputManager();
        foreach (string id in new[] { "1", "2" })
        {
            // There are two inputs, videoinput_1 and videoinput_2, each with a sensor and source
            // numbered to match. Both get their own P2PConnection object, but both are named
            // "p2pconnection_1".
            video.Inputs["videoinput_" + id] = new VideoInput("videoinput_" + id)
            {
                Enabled = true,
                Sensor = new VideoSensor("videosensor_" + id) { IsAlive = true, AvailableZoomModes = VideoSensorAvailableZoomModes.Analog },
                Source = new VideoSource("videosource_" + id) { Enabled = true, Resolution = "1920x1080", Profile = "main", BitRate = 4000, FrameRate = 30 },
                P2P = new P2PConnection("p2pconnection_1"),
            };
        }
        manager.Register("VideoInputManagerService", video);
        AudioInputManager audio = new AudioInputManager();
        audio.Inputs["audioinput_1"] = new AudioInput();
        manager.Register("AudioInputManagerService", audio);
        InputPinManager pins = new InputPinManager();
        // There are four pins, inputpin_1 to inputpin_4, and all start "off".
        pins.Pins.AddRange(new[] { "1", "2", "3", "4" }.Select(id => new InputPin("inputpin_" + id) { State = "off" }));
        manager.Register("InputPinManager", pins);
    }
}
