/*
 * Holds one storage volume's archive settings and byte sizes, set by direct field assignment. It
 * derives from them whether the volume is available and a display string showing how much of the
 * recording share is used.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace SilverIon.Helpers
{
    public class ArchiveProfile
    {
		public bool IsActive = false;
		public bool IsEnabled = false;
        public string RecorderType;
        public string DriveName;
		public string VolumeName;
		public bool RecordingAllowed = false;
        public double ArchiveSize = 0;
        public double UsedSize = 0;
        public double TotalSize = 0;
		public double RecordingAllowedPercent = 0;
		
		/// <summary>
		/// This is false only when the profile is enabled and reports no positive total size, so a
		/// disabled profile always counts as available.
		/// </summary>
		public bool IsAvailable
		{
			get
			{
				if(TotalSize <= 0 && IsEnabled == true)
				{
					return false;
				}
				
				return true;
			}
		}
		
		public string FormattedRecordingStatus
		{
			get
			{
                const double SIZE_1GB = 1.073741824E9;
                const double SIZE_2GB = 2.147483648E9;
                const double SIZE_10GB = 1.073741824E10;

				double archiveSize = ArchiveSize;
				// The share of the volume reserved for recording. For example, a total of 500e9
				// bytes at 20 percent gives 100e9 bytes.
				double archivableSize = TotalSize * (RecordingAllowedPercent / 100.0);
				double archiveSizePercentage = 0;
				
				// A zero or negative share is clamped to 0, and the usage percentage stays 0,
				// which also avoids dividing by zero.
				if(archivableSize <= 0)
				{
					archivableSize = 0;
				}
				else
				{
					archiveSizePercentage = (archiveSize / archivableSize) * 100.0;
				}

				// Format archivable size
				string FormattedSizeOfArchiveVolumeInGB = "0";
				// Sizes in GiB are shown as a whole number from 10 GiB up, with one decimal from 2
				// GiB, and with up to two decimals below that. For example, 100e9 bytes is 93.13
				// GiB and shows as "93".
				if(archivableSize >= SIZE_10GB)
				{
					FormattedSizeOfArchiveVolumeInGB = string.Format("{0}", (int)(archivableSize / SIZE_1GB));
				}
				else if(archivableSize >= SIZE_2GB)
				{
					FormattedSizeOfArchiveVolumeInGB = string.Format("{0:0.#}", (archivableSize / SIZE_1GB));
				}
				else
				{
					FormattedSizeOfArchiveVolumeInGB = string.Format("{0:0.##}", (archivableSize / SIZE_1GB));
				}

                // Convert.ToInt32 rounds to the nearest integer, and the result is capped at 100.
                // For example, an archive of 50e9 bytes in a 100e9 share gives 50.
                int intPercentage = Convert.ToInt32(archiveSizePercentage);
                int percent = intPercentage >= 100 ? 100 : intPercentage;

				// return formatted string including only size of media for recording
				return string.Format(SilverIon.Resources.Strings.RECORDING_SECTION_USEDARCHIVEPERCENT,
				                     percent,
				                     FormattedSizeOfArchiveVolumeInGB);		                    
			}
		}
        
		public string Index = "";
        public string DriveType = "";
    }
}
