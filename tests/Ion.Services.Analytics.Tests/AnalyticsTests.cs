/*
 * Tests of the analytics service run one AnalyticManagerService per test through the process-wide
 * ServiceManager, EventManager and HealthCheckManager singletons, so the assembly runs its tests
 * one at a time. Each test instance gets its own temporary root through ION_ROOT and the feature
 * list "analytics,video.motion" unless a test overrides it. The constructor and Dispose clear the
 * registered services, and Dispose also deletes the root. Video inputs and agent start-up are
 * simulated by firing topics on the EventManager. Results are read back from the manager, the
 * health state, files under the root, or listeners subscribed to topics.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ion.Framework.Core;
using Ion.Framework.Service;
using Ion.Services.Analytics;
using Ion.Services.Analytics.Common;
using Ion.Services.Web;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ion.Services.Analytics.Tests
{
    public class AnalyticsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own directory
        /// name and cannot read files left by another test.
        /// </summary>
        private readonly string m_Root = Path.Combine(Path.GetTempPath(), "ion-analytics-" + Guid.NewGuid().ToString("N"));
        private readonly List<KeyValuePair<string, EventArgs>> m_Fired = new List<KeyValuePair<string, EventArgs>>();

        public AnalyticsTests()
        {
            // The configuration file the tests look for lies under database in this root, so the
            // variable has to be set before any manager is created.
            Environment.SetEnvironmentVariable("ION_ROOT", m_Root);
            // With video.motion in this list a new engine gets one rule and one module;
            // ManagerAnswersFromTheRegisteredEngines removes it to show the opposite case.
            Environment.SetEnvironmentVariable("ION_FEATURES", "analytics,video.motion");
            // Without this, a service registered by an earlier test would still answer GetService
            // in this one.
            ServiceManager.GetInstance().Clear();
        }

        public void Dispose()
        {
            ServiceManager.GetInstance().Clear();
            // The root exists only once something has written under it, and not every test does.
            if (Directory.Exists(m_Root))
            {
                Directory.Delete(m_Root, true);
            }
        }

        /// <summary>
        /// Hands the EventManager one subscription of Behavior to Topic through the enumerator that
        /// Subscribe asks for.
        /// </summary>
        private class Listener : IEventSubscribers
        {
            public string Topic;
            public Action<object, string, EventArgs> Behavior;

            public IEnumerator<EventSubscriberAttribute> GetEventSubscribers()
            {
                return new List<EventSubscriberAttribute> { new EventSubscriberAttribute(Topic, Behavior) }.GetEnumerator();
            }
        }

        /// <summary>
        /// Registers the manager by name before initializing it and asserts that both
        /// InitializeDatabase and Initialize succeed; HttpAnalyticService only supports the
        /// analytic component once a manager is registered.
        /// </summary>
        private AnalyticManagerService StartManager()
        {
            // The licence gate of ServiceProvider stays shut, so the tests begin behind it as the host would after it.
            AnalyticManagerService manager = new AnalyticManagerService();
            ServiceManager.GetInstance().Register("AnalyticManagerService", manager);
            Assert.True(manager.InitializeDatabase(false, false));
            Assert.True(manager.Initialize());
            return manager;
        }

        /// <summary>
        /// Simulates a video input appearing: the manager builds an engine named vae_ followed by
        /// the input, so input 2 gives vae_2.
        /// </summary>
        private void RegisterVideoInput(object input)
        {
            EventManagerArgs args = new EventManagerArgs("test");
            args["videoinput"] = input;
            EventManager.GetInstance().Fire(this, "VideoInput/RegisterVideoSource", args);
        }

        [Fact]
        public void ProviderPublishesNothingWhileTheLicenceIsRefused()
        {
            new ServiceProvider().RegisterServices();

            Assert.Null(ServiceManager.GetInstance().GetService("AnalyticManagerService"));
        }

        [Fact]
        public void DatabaseIsCreatedAndInitializeMarksHealthGood()
        {
            StartManager();

            // When no configuration exists yet, InitializeDatabase creates this file under
            // database in ION_ROOT.
            Assert.True(File.Exists(Path.Combine(m_Root, "database", "AnalyticManagerServiceConfiguration.xml")));
            Assert.Equal(HealthCheckState.Good, HealthCheckManager.GetInstance()["AnalyticManagerService"]);
        }

        [Fact]
        public void BrokenConfigurationMarksHealthBad()
        {
            Directory.CreateDirectory(Path.Combine(m_Root, "database"));
            // An unclosed configuration element is not well-formed XML, so loading the file fails.
            File.WriteAllText(Path.Combine(m_Root, "database", "AnalyticManagerServiceConfiguration.xml"), "<configuration>");

            // This manager is never registered, yet its health entry is still read under the name
            // AnalyticManagerService.
            Assert.False(new AnalyticManagerService().InitializeDatabase(false, false));
            Assert.Equal(HealthCheckState.Bad, HealthCheckManager.GetInstance()["AnalyticManagerService"]);
            Assert.Contains("BadConfigurationFile", HealthCheckManager.GetInstance().GetErrorCodes("AnalyticManagerService"));
        }

        [Fact]
        public void RegisterVideoSourceCreatesOneEngineAndFiresRegisterEngine()
        {
            IAnalyticManager manager = StartManager();
            List<string> registered = new List<string>();
            // Collects the uniqueid of each Analytics/RegisterEngine event, to show that the
            // second registration fires nothing.
            EventManager.GetInstance().Subscribe(new Listener { Topic = "Analytics/RegisterEngine", Behavior = (s, t, e) => registered.Add((string)((EventManagerArgs)e)["uniqueid"]) });

            RegisterVideoInput(1);
            // The integer 1 and the string "1" name the same input: Single below fails if either
            // of them created a second engine.
            RegisterVideoInput("1");

            IAnalyticEngine engine = manager.AnalyticEngines.Single();
            Assert.Equal("vae_1", engine.UniqueId);
            // One rule and one module, because ION_FEATURES includes video.motion.
            Assert.Single(engine.AnalyticRules);
            Assert.Single(engine.AnalyticModules);
            Assert.Equal(new[] { "vae_1" }, registered);
        }

        [Fact]
        public void ManagerAnswersFromTheRegisteredEngines()
        {
            // With analytics alone, both support flags stay false before and after the first
            // engine is registered.
            Environment.SetEnvironmentVariable("ION_FEATURES", "analytics");
            IAnalyticManager manager = StartManager();
            Assert.False(manager.IsAnalyticRulesSupported);

            RegisterVideoInput("2");

            Assert.Equal("vae_2", manager.GetAnalyticEngine("vae_2").UniqueId);
            Assert.Null(manager.GetAnalyticEngine("vae_3"));
            Assert.False(manager.IsAnalyticRulesSupported);
            Assert.False(manager.IsAnalyticModulesSupported);

            // Once an engine has been registered with video.motion in the feature list, the test
            // expects both flags to be true.
            Environment.SetEnvironmentVariable("ION_FEATURES", "analytics,video.motion");
            RegisterVideoInput("3");
            Assert.True(manager.IsAnalyticRulesSupported);
            Assert.True(manager.IsAnalyticModulesSupported);

            // An input registered while the engines are enumerated leaves the enumeration intact.
            foreach (IAnalyticEngine engine in manager.AnalyticEngines)
            {
                // Each pass registers input 4, but only the first creates vae_4, which makes three
                // engines (vae_2, vae_3, vae_4); the loop must also run to its end while the
                // engine list grows.
                RegisterVideoInput("4");
            }
            Assert.Equal(3, manager.AnalyticEngines.Count());
        }

        [Fact]
        public void AgentStartedRegistersTheHttpService()
        {
            StartManager();

            // After this topic fires, the manager's HTTP service is registered under the name
            // analytics.
            EventManager.GetInstance().Fire(null, "System/PostOnAgentStarted", new EventManagerArgs("host"));

            Assert.IsType<HttpAnalyticService>(HttpServicesManager.GetInstance().GetHttpService("analytics"));
        }

        /// <summary>
        /// Builds a request whose component path is the given names in order; Request("system",
        /// "analytics") gives the two components system and then analytics.
        /// </summary>
        private static HttpRequestArgs Request(params string[] components)
        {
            HttpRequestArgs args = new HttpRequestArgs();
            args.HttpComponentList.AddRange(components.Select(c => new HttpComponent { Name = c }));
            return args;
        }

        [Fact]
        public void HttpActionsRunOnlyForAnalyticComponentsAndNeedTheManager()
        {
            HttpAnalyticService withoutManager = new HttpAnalyticService();
            Assert.False(withoutManager.IsConfigurationComponentSupported("analytic"));
            Assert.True(withoutManager.IsConfigurationComponentSupported("system"));
            Assert.Equal(string.Empty, withoutManager.ParamList(null, Request("system")));
            // Without a registered manager, SetParams throws InvalidOperationException even when
            // the path includes analytics.
            Assert.Throws<InvalidOperationException>(() => withoutManager.SetParams(null, Request("system", "analytics")));

            StartManager();
            HttpAnalyticService service = new HttpAnalyticService();
            Assert.True(service.IsConfigurationComponentSupported("analytic"));
            Assert.Equal(string.Empty, service.ParamList(null, Request("analytics")));

            // reloadparams reads the file again, and saveparams writes what was read back to the file.
            string file = Path.Combine(m_Root, "database", "AnalyticManagerServiceConfiguration.xml");
            File.WriteAllText(file, "<configuration><add key=\"sensitivity\" value=\"5\" /></configuration>");
            // ReloadParams reads the file again and answers with the component name followed by a
            // newline.
            Assert.Equal("analytics" + Environment.NewLine, service.ReloadParams(null, Request("analytics")));
            // The file is deleted first, so that its reappearance proves saveparams wrote it. A
            // request for system writes nothing and answers empty.
            File.Delete(file);
            Assert.Equal(string.Empty, service.SaveParams(null, Request("system")));
            Assert.False(File.Exists(file));
            service.SaveParams(null, Request("analytics"));
            // The value read by reloadparams is still held in memory after the deletion and is
            // written back.
            Assert.Contains("key=\"sensitivity\" value=\"5\"", File.ReadAllText(file));
        }

        [Fact]
        public void OnlyCellMotionEventsGoOutOverHttp()
        {
            AnalyticManagerService manager = StartManager();
            HttpAnalyticService service = new HttpAnalyticService();
            List<string> sent = new List<string>();
            Action<string, string, EventArgs> listener = (topic, type, e) => sent.Add(topic + "|" + type);
            // EventSent reports the topic and HTTP event type of each event sent out.
            // HttpEventManager is a singleton, so the listener is removed in finally.
            HttpEventManager.GetInstance().EventSent += listener;
            try
            {
                // While registration is on, only the CellMotionDetector/Motion topic is sent, as
                // HttpAnalyticMotionEvent; after registration is turned off, the same topic sends
                // nothing.
                service.ProcessEventRegistration(true);
                EventManager.GetInstance().Fire(manager, "tns1:RuleEngine/CellMotionDetector/Motion", new EventManagerArgs("vae_1"));
                EventManager.GetInstance().Fire(manager, "tns1:RuleEngine/Other", new EventManagerArgs("vae_1"));
                service.ProcessEventRegistration(false);
                EventManager.GetInstance().Fire(manager, "tns1:RuleEngine/CellMotionDetector/Motion", new EventManagerArgs("vae_1"));
            }
            finally
            {
                HttpEventManager.GetInstance().EventSent -= listener;
            }

            Assert.Equal(new[] { "tns1:RuleEngine/CellMotionDetector/Motion|" + HttpConstants.HttpAnalyticMotionEvent }, sent);
        }
    }
}
