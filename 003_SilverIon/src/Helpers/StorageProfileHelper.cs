/*
 * Parses the device's storage-profile text into ArchiveProfile objects. Records are separated by
 * '|' and fields within a record by ';', using the field positions listed in the loop. Field 8
 * holds the recorder type, optionally followed by ':' and an enabled flag.
 */
using System;
using System.Collections.Generic;


namespace SilverIon.Helpers
{
	public class StorageProfileHelper
	{
		public static List<ArchiveProfile> ParseStorageProfile(string storageProfiles)
        {
			List<ArchiveProfile> archiveProfiles = new List<ArchiveProfile>();
			
            // The try block wraps the whole loop, so the first malformed record stops parsing and
            // only the profiles read before it are returned. A null input yields an empty list.
            try
            {
		        // Empty records, such as those from a trailing '|', are skipped.
		        foreach (string archive in storageProfiles.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
        		{
			        // For a storageProfile
			        // 0: Drive Name
			        // 1: Volume Name
			        // 2: Drive Type
			        // 3: Total Space
			        // 4: Free Space
			        // 5: Recording Allowed
			        // 6: Recording Allowed Size Percentage
			        // 7: Archive Size
			        // 8: Recorder Type
			        // 9: ActiveStorage
			        string[] archiveElements = archive.Split(new char[] { ';' });
			
			        ArchiveProfile archiveProfile = new ArchiveProfile();
			        // The index joins the lower-cased drive and volume names. For example, "C:"
			        // and "Data" give "c:data".
			        string index = archiveElements[0].ToLower() + archiveElements[1].ToLower();
			
			        // For example, "Type:True" gives the recorder type "Type" and the enabled flag
			        // "True"; without a ':' only the type is present.
			        string[] archiveProfileInfo = archiveElements[8].Split(new char[]{':'}, StringSplitOptions.RemoveEmptyEntries);
			
			        string recorderType = archiveProfileInfo[0];
			
			        // Sizes are parsed with the invariant culture, matching the device's dotted
			        // decimal format.
			        double archiveSize = Convert.ToDouble(archiveElements[7], System.Globalization.CultureInfo.InvariantCulture);
			        // Sizes are byte counts as doubles, and used space is derived as total minus
			        // free.
			        double totalVolumeSize = Convert.ToDouble(archiveElements[3], System.Globalization.CultureInfo.InvariantCulture);
			        double freeVolumeSize = Convert.ToDouble(archiveElements[4], System.Globalization.CultureInfo.InvariantCulture);
			        double usedVolumeSize = totalVolumeSize - freeVolumeSize;
			
			        archiveProfile.ArchiveSize = archiveSize;
			        archiveProfile.TotalSize = totalVolumeSize;
			        archiveProfile.UsedSize = usedVolumeSize;
			        // Convert.ToBoolean accepts "True" or "False" in any letter case; other text
			        // throws and ends parsing through the catch.
			        archiveProfile.RecordingAllowed = Convert.ToBoolean(archiveElements[5]);
			        // The percentage must be an integer string, since Convert.ToInt32 rejects
			        // decimals.
			        archiveProfile.RecordingAllowedPercent = Convert.ToInt32(archiveElements[6]);
			        archiveProfile.RecorderType = recorderType;
			        archiveProfile.Index = index;
			        archiveProfile.DriveName = archiveElements[0];
			        archiveProfile.VolumeName = archiveElements[1];
			        archiveProfile.DriveType = archiveElements[2];
			        archiveProfile.IsActive = Convert.ToBoolean(archiveElements[9]);
			
                    // Enabled flag is stuck to the recorder type.
			        bool enabled = false;
			        // A missing flag leaves the profile disabled.
			        if(archiveProfileInfo.Length > 1)
			        {
			            enabled = Convert.ToBoolean(archiveProfileInfo[1]);
			        }
			        archiveProfile.IsEnabled = enabled;
			
			        archiveProfiles.Add(archiveProfile);
		        }
			}
		    catch
            {
            }
		   
		    return archiveProfiles;
        }
    }
}
