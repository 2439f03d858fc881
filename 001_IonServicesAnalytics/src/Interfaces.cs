using Ion.Framework.CoreEx;
using Ion.Framework.Service;
using Ion.Framework;
using Ion.Services.Analytics.Common;

namespace Ion.Services.Analytics
{
    /// <summary>
    /// Analytic Interfaces.
    /// </summary>
    public class Interfaces
    {
    }
}

namespace Ion.Services.Analytics.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Kind of analytic engine.
    /// </summary>
    public enum AnalyticEngineType
    {
        VideoAnalytic
    }

    /// <summary>
    /// Analytic rule, also known as event rule or alarm.
    /// </summary>
    public interface IAnalyticRule
    {
    }

    /// <summary>
    /// Analytic module.
    /// </summary>
    public interface IAnalyticModule
    {
    }

    /// <summary>
    /// Analytic engine with its rules and modules.
    /// </summary>
    public interface IAnalyticEngine
    {
        string Name { get; }
        string UniqueId { get; }
        string SourceId { get; }
        AnalyticEngineType AnalyticEngineType { get; }
        IEnumerable<IAnalyticModule> AnalyticModules { get; }
        IEnumerable<IAnalyticRule> AnalyticRules { get; }
    }

    /// <summary>
    /// Analytic manager: the registered engines and the events they raise.
    /// </summary>
    public interface IAnalyticManager : IService
    {
        event GenericEventHandler OnEventFired;
        IEnumerable<IAnalyticEngine> AnalyticEngines { get; }
        IAnalyticEngine GetAnalyticEngine(string uniqueId);
        bool IsAnalyticRulesSupported { get; }
        bool IsAnalyticModulesSupported { get; }
    }
}
