/*
 * Declares nested enums for data source kind, health status, discovery views and combinable
 * security roles.
 */
using System;

namespace SilverIon
{
    public partial class IonAPIConstants
    {
        /// <summary>
        /// Members without explicit values count up from the one before, so picture is 1.
        /// </summary>
        public enum DataSourceType { camera = 0, picture };
        public enum HealthCheckStatus { unknown = 0, healthy, degraded, critical, stopped, disabled };

        // View enumaration for CameraDiscovery
        public enum DiscoveryViews { Unknown = 0, SourceSelectionView, CameraDiscoveryView, CameraProfileSelectionView, PictureDiscoveryView, FinalDiscoveryView };


        /// <summary>
        /// Flags lets roles combine by bitwise OR, e.g. User | Superuser gives 9; Unknown is zero,
        /// so it sets no bit and HasFlag(Unknown) is always true.
        /// </summary>
        [Flags]
        public enum SECURITY_ROLE
        {
            Unknown = 0,
            User = 1,
            Poweruser = 4,
            Superuser = 8,
            Administrator = 16
        }    
    }
}
