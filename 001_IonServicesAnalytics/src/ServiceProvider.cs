/*
 * Registers the analytic services through the base provider, adding the analytic manager only when
 * the product manager reports the "analytics" feature as supported and
 * FeatureLicensed("analytics") returns null or whitespace.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Ion.Framework;
using Ion.Framework.Service;
using Ion.Framework.Core;

namespace Ion.Services.Analytics
{
    /// <summary>
    /// Concrete service provider.
    /// </summary>
    [DisplayName("Analytics Services Providers")]
    [Description("Publish and register all analytic services")]
    [ServiceIdentifier("AnalyticServicesProviders")]
    [ServiceCategory("02D4E93E-7FE6-4cbd-A2E2-A20D134A2233")]
    [ServiceVersion("1.0")]
    public class ServiceProvider : Ion.Framework.Service.BaseServiceProvider
    {
        /// <summary>
        /// ServiceProvider constructor
        /// </summary>
        public ServiceProvider()
            : base("AnalyticServicesProviders")
        {
        }

        /// <summary>
        /// Registers all services
        /// </summary>
        public override void RegisterServices()
        {
            List<IService> services = new List<IService>();

            ProductManager pm = ProductManager.GetInstance();
            // Both checks must pass; if either fails, the list stays empty.
            if (pm.IsFeatureSupported("analytics") == true &&
                string.IsNullOrWhiteSpace(pm.FeatureLicensed("analytics")))
            {
                services.Add(new AnalyticManagerService());
            }          
            // This call runs in both cases, so the base provider may receive an empty list.
            base.RegisterServices(services);
        }
    }
}
