// Example host: loads the plug-in assemblies, registers and starts their services, and runs
// them until standard input closes or Ctrl-C, as the Ion server would.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Ion.Framework.Core;
using Ion.Framework.Service;

class Program
{
    static int Main(string[] args)
    {
        string[] plugins = args.Length > 0 ? args : new[] { "Ion.Services.Analytics" };
        foreach (string name in plugins)
        {
            foreach (Type type in Assembly.Load(name).GetTypes().Where(t => typeof(BaseServiceProvider).IsAssignableFrom(t) && !t.IsAbstract))
            {
                ((BaseServiceProvider)Activator.CreateInstance(type)).RegisterServices();
            }
        }

        foreach (IService service in ServiceManager.GetInstance().Services)
        {
            service.InitializeDatabase(false, false);
            service.Initialize();
        }
        EventManager.GetInstance().Fire(null, "System/PostOnAgentStarted", new EventManagerArgs("IonHost"));

        Console.WriteLine("{0} service(s) running", ServiceManager.GetInstance().Services.Count());
        foreach (IService service in ServiceManager.GetInstance().Services)
        {
            string id = service.Description.Identifier;
            Console.WriteLine("{0}: {1} {2}", id, HealthCheckManager.GetInstance()[id], string.Join(",", HealthCheckManager.GetInstance().GetErrorCodes(id)));
        }

        ManualResetEvent stop = new ManualResetEvent(false);
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
        new Thread(() => { while (Console.In.ReadLine() != null) { } stop.Set(); }) { IsBackground = true }.Start();
        stop.WaitOne();

        foreach (IService service in ServiceManager.GetInstance().Services)
        {
            service.Shutdown();
        }
        return 0;
    }
}
