/*
 * Groups eleven API dispatchers, one per area such as system, configuration, media and reporting,
 * behind one controller object. The public constructor builds every dispatcher, hands each the
 * same base URL, and registers the controller as the shared instance that GetInstance returns.
 * Callers then reach each area through its read-only property. Setting UIThread after construction
 * passes one synchronization context to every dispatcher, so that context should be set before
 * dispatchers are used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SilverIon;

namespace SilverIon
{
    public class IonAPIController
    {
	    /// <summary>
	    /// Holds whichever controller was constructed last through the public constructor, and
	    /// stays null until one is.
	    /// </summary>
	    static IonAPIController ms_Instance;
	    Uri m_BaseUrl;
	    /// <summary>
	    /// Stays null until the UIThread setter runs; the constructor does not give dispatchers any
	    /// context.
	    /// </summary>
	    System.Threading.SynchronizationContext m_UIThread;
	    IonAPIDispatcherSystem m_DispatcherSystem;
	    IonAPIDispatcherConfiguration m_DispatcherConfig;
	    IonAPIDispatcherSecurity m_DispatcherSecurity;
	    IonAPIDispatcherIO m_DispatcherIO;
	    IonAPIDispatcherMedia m_DispatcherMedia;
	    IonAPIDispatcherUnitManagement m_DispatcherUnitManagement;
	    IonAPIDispatcherReporting m_DispatcherReporting;
	    IonAPIDispatcherDevice m_DispatcherDevice;
        IonAPIDispatcherDeviceSOLRONIX m_DispatcherDeviceSOLRONIX;
	    IonAPIDispatcherCloud m_DispatcherCloud;
	    IonAPIDispatcherPelreria m_DispatcherPelreria;


	    public IonAPIController(Uri baseUrl)
	    {
		    // Registered first, so each new controller replaces the previous one as the instance
		    // that GetInstance returns.
		    ms_Instance = this;
		    if (null != baseUrl)
		    {
			    m_BaseUrl = baseUrl;
		    }
		    else
		    {
			    // A null base URL becomes an empty relative Uri, so every dispatcher receives a
			    // non-null BaseUrl.
			    m_BaseUrl = new Uri(string.Empty, UriKind.Relative);
		    }

		    // Every dispatcher below is given the same base URL held in m_BaseUrl.
		    m_DispatcherSystem = new IonAPIDispatcherSystem();
		    m_DispatcherSystem.BaseUrl = m_BaseUrl;

		    m_DispatcherConfig = new IonAPIDispatcherConfiguration();
		    m_DispatcherConfig.BaseUrl = m_BaseUrl;

		    m_DispatcherSecurity = new IonAPIDispatcherSecurity();
		    m_DispatcherSecurity.BaseUrl = m_BaseUrl;

		    m_DispatcherMedia = new IonAPIDispatcherMedia();
		    m_DispatcherMedia.BaseUrl = m_BaseUrl;

		    m_DispatcherIO = new IonAPIDispatcherIO();
		    m_DispatcherIO.BaseUrl = m_BaseUrl;
		
		    m_DispatcherUnitManagement = new IonAPIDispatcherUnitManagement();
		    m_DispatcherUnitManagement.BaseUrl = m_BaseUrl;

		    m_DispatcherReporting = new IonAPIDispatcherReporting();
		    m_DispatcherReporting.BaseUrl = m_BaseUrl;

		    m_DispatcherDevice = new IonAPIDispatcherDevice();
		    m_DispatcherDevice.BaseUrl = m_BaseUrl;

            m_DispatcherDeviceSOLRONIX = new IonAPIDispatcherDeviceSOLRONIX();
            m_DispatcherDeviceSOLRONIX.BaseUrl = m_BaseUrl;

            m_DispatcherCloud = new IonAPIDispatcherCloud();
		    m_DispatcherCloud.BaseUrl = m_BaseUrl;

		    m_DispatcherPelreria = new IonAPIDispatcherPelreria();
		    m_DispatcherPelreria.BaseUrl = m_BaseUrl;

	    }

	    /// <summary>
	    /// Creates no dispatchers and does not register itself in ms_Instance.
	    /// </summary>
	    private IonAPIController()
	    {

	    }

	    /// <summary>
	    /// Returns null if the public constructor has not run yet.
	    /// </summary>
	    public static IonAPIController GetInstance()
	    {
		    return ms_Instance;
	    }

	    /// <summary>
	    /// These dispatcher fields are assigned only in the constructor, so each property returns
	    /// the same object for the life of the controller.
	    /// </summary>
	    public IonAPIDispatcherSystem System
	    {
		    get{return m_DispatcherSystem;}
	    }

	    public IonAPIDispatcherConfiguration Configuration
	    {
		    get{return m_DispatcherConfig;}
	    }

	    public IonAPIDispatcherSecurity Security
	    {
		    get{return m_DispatcherSecurity;}
	    }

	    public IonAPIDispatcherMedia Media
	    {
		    get{return m_DispatcherMedia;}
	    }

	    public IonAPIDispatcherIO IO
	    {
		    get{return m_DispatcherIO;}
	    }

	    public IonAPIDispatcherUnitManagement UnitManagement
	    {
		    get{return m_DispatcherUnitManagement;}
	    }

	    public IonAPIDispatcherReporting Reporting
	    {
		    get{return m_DispatcherReporting;}
	    }

	    public IonAPIDispatcherDevice Device
	    {
		    get{return m_DispatcherDevice;}
	    }

        public IonAPIDispatcherDeviceSOLRONIX DeviceSOLRONIX
        {
            get { return m_DispatcherDeviceSOLRONIX; }
        }

	    public IonAPIDispatcherCloud Cloud
	    {
		    get{return m_DispatcherCloud;}
	    }

	    public IonAPIDispatcherPelreria Pelreria
	    {
		    get{return m_DispatcherPelreria;}
	    }

	    public System.Threading.SynchronizationContext UIThread
	    {
		    get{ return m_UIThread;}
		    set
		    {
			    // Each assignment stores the context and then pushes it to all eleven dispatchers,
			    // so setting it again updates every one of them.
			    m_UIThread = value;
			    m_DispatcherSystem.UIThread = m_UIThread;
			    m_DispatcherConfig.UIThread = m_UIThread;
			    m_DispatcherSecurity.UIThread = m_UIThread;
			    m_DispatcherMedia.UIThread = m_UIThread;
			    m_DispatcherUnitManagement.UIThread = m_UIThread;
			    m_DispatcherReporting.UIThread = m_UIThread;
			    m_DispatcherDevice.UIThread = m_UIThread;
                m_DispatcherDeviceSOLRONIX.UIThread = m_UIThread;
			    m_DispatcherIO.UIThread = m_UIThread;
			    m_DispatcherCloud.UIThread = m_UIThread;
			    m_DispatcherPelreria.UIThread = m_UIThread;

		    }
	    }
    }
}
