/*
 * Keeps a single shared index of installable packages keyed by id, filled asynchronously from the
 * API controller. UpdatePackages only sends the request. The result arrives in
 * Pelreria_GetPackagesResult, which was subscribed once when GetInstance first created the
 * instance. That handler parses every "package" element of the XML payload into Package and
 * Installer objects and merges them into the index by id. It then re-points the selected package
 * to its freshly parsed copy and raises ApplicationPackageCacheUpdated. Readers use the indexer or
 * PackageList, and assigning SelectedPackage raises SelectedPackageChanged.
 */
using System;
using System.Xml.Linq;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using SilverIon.Helpers;


namespace SilverIon
{
    public class AppPackageCache
    {
        /// <summary>
        /// Entries are only added or replaced by id, never removed, so a package missing from a
        /// later result stays in the index.
        /// </summary>
        private Dictionary<string, Package> m_PackageIndex = new Dictionary<string, Package>();
        private Package m_SelectedPackage;
        /// <summary>
        /// Only stored and returned through the property; nothing in this class reads it.
        /// </summary>
        private String m_DownloadingPackageId;

        public event ApplicationPackageCacheUpdatedHandler ApplicationPackageCacheUpdated;
        public event ApplicationPackageSelectedPackageChanged SelectedPackageChanged;

        private AppPackageCache()
        {

        }

        /// <summary>
        /// Guards the null check and creation together, so concurrent first calls build one
        /// instance and attach the result handler once.
        /// </summary>
        private static object s_LockObject = new object();
        private static AppPackageCache s_Instance = null;

        static public AppPackageCache GetInstance()
        {
            lock (s_LockObject)
            {
                if (s_Instance == null)
                {
                    s_Instance = new AppPackageCache();
                    // Attaching the handler only when the instance is created keeps later
                    // GetInstance calls from subscribing it again and merging each result several
                    // times.
                    IonAPIController.GetInstance().Pelreria.GetPackagesResult += new IonAPIDispatcher_ResultHandler(s_Instance.Pelreria_GetPackagesResult);
                }
            }
            return s_Instance;
        }

        /// <summary>
        /// Gives null for an unknown id instead of throwing; a null id still throws
        /// ArgumentNullException from ContainsKey.
        /// </summary>
        public Package this[String id]
        {
            get
            {                
                if (m_PackageIndex.ContainsKey(id))
                    return m_PackageIndex[id];
                else
                    return null;
            }            
        }


        public String DownloadingPackageId
        {
            get
            {
                return m_DownloadingPackageId;
            }
            set
            {
                m_DownloadingPackageId = value;
            }
        }

        public Package SelectedPackage
        {
            get
            {
                return m_SelectedPackage;
            }
            // Raises SelectedPackageChanged on every assignment, even when the same package or
            // null is assigned again.
            set
            {
                m_SelectedPackage = value;
                if (SelectedPackageChanged != null)
                    SelectedPackageChanged();
            }
        }

        
        /// <summary>
        /// Asynchronous: the cache is filled later in Pelreria_GetPackagesResult.
        /// </summary>
        public void UpdatePackages()
        {
            IonAPIController.GetInstance().Pelreria.GetPackages();            
        }

        /// <summary>
        /// Builds a new list on each call, so callers can reorder or trim it without touching the
        /// index, though the Package objects themselves are shared.
        /// </summary>
        public List<Package> PackageList { get { return new List<Package>(m_PackageIndex.Values); } }


        private void Pelreria_GetPackagesResult(IonAPIResult result)
        {
            // ToList runs the whole query before any entry is stored, so a required element or
            // attribute missing from any package throws while reading .Value and leaves the index
            // unchanged.
            foreach (var package in (from pkg in result.XmlPayload.Descendants("package")
                                     select new Package
                                     {
                                         Id = pkg.Element("id").Value,
                                         Provider = pkg.Element("provider").Value,
                                         ProviderUrl = pkg.Element("provider.url").Value,
                                         PackageVersion = pkg.Attribute("version").Value,
                                         Name = pkg.Element("name").Value,
                                         ApplicationDetail1 = pkg.Element("application").Element("version.detail1").Value,
                                         ApplicationDetail2 = pkg.Element("application").Element("version.detail2").Value,                                         
                                         ApplicationType = pkg.Element("application").Attribute("type").Value,
                                         ConfigurationClient = ((pkg.Element("application").Element("configuration")!=null)?(pkg.Element("application").Element("configuration").Element("client").Value):(string.Empty)),
                                         ConfigurationServer = ((pkg.Element("application").Element("configuration")!=null)?(pkg.Element("application").Element("configuration").Element("server").Value):(string.Empty)),                                         
                                         Installers = pkg.Element("application").Element("installers").Elements("installer").Select(inst => new Installer()
                                         {
                                             SupportedArchitecture = inst.Attribute("supported.architecture").Value,
                                             DownloadUri = inst.Element("uri").Value,                                             
                                             Size = Convert.ToInt64(inst.Element("size").Value) / Math.Pow(1024, 2),
                                             EstimatedInstallationTime = Convert.ToInt32(inst.Element("install.time").Value),
                                             InstallationFactor = (pkg.Element("install.factor") != null) ? Convert.ToDouble(pkg.Element("install.factor").Value) : 1.0f,
                                             InstallerFound = Convert.ToBoolean(inst.Element("installer.found").Value),
                                             InstallerLocation = StringUtility.FromXml(inst.Element("installer.location").Value)
                                         }).ToList()
                                     }).ToList())
            {
                // Assigning through the indexer replaces an existing entry, so when an id appears
                // twice the last one parsed wins.
                m_PackageIndex[package.Id] = package;
            }
            if (m_SelectedPackage != null)
            {
                // Swaps in the new object with the same id directly through the field, so
                // SelectedPackageChanged is not raised here.
                m_SelectedPackage = m_PackageIndex[m_SelectedPackage.Id];
            }

            if (ApplicationPackageCacheUpdated != null)
                ApplicationPackageCacheUpdated();
        }
    }

    
    /// <summary>
    /// Plain data holder; the cache parser fills the identity, application, configuration and
    /// Installers fields, and the rest stay at their defaults there.
    /// </summary>
    public class Package
    {
        public String Id;
        public String Provider;
        public String ProviderUrl;
        public String PackageLocation;
        public String Name;
        public String PackageVersion;
        public String ApplicationType;
        public String ApplicationDetail1;
        public String ApplicationDetail2;
        public String ConfigurationClient;
        public String ConfigurationServer;        
        public String ServerLicenseFile;
        public String InstallerDownloadUri;
        public String TargetArchitecture;
        public String XmlPackage;
        public System.Object Configuration;
        public FileInfo LicenseFile;
        public List<Installer> Installers = new List<Installer>();

        public Package()
        {
            
        }
    }

    public class Installer
    {
        public bool InstallerFound;
        public String SupportedArchitecture;
        public String DownloadUri;
        public double Size;
        /// <summary>
        /// The float literal 1.0f widens to the double 1.0.
        /// </summary>
        public double InstallationFactor = 1.0f;
        public int EstimatedInstallationTime;        
        public String InstallerLocation;

        public Installer()
        {
            
        }

    }

}
