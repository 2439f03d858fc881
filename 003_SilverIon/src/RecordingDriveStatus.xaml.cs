/*
 * Shows one archive profile's drive name, recording status text and a status icon. The three icons
 * are loaded once when the control is built. Update picks the icon and text from the profile's
 * IsActive and IsAvailable flags and an error flag passed in by the caller.
 */
namespace SilverIon
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using SilverIon.Helpers;
    using SilverIon.Resources;

    public partial class RecordingDriveStatus : UserControl
    {
        private BitmapImage m_ImgRecordingStatus;
        private BitmapImage m_ImgRecordingStatusNotRecording;
        private BitmapImage m_ImgRecordingStatusNoStorage;

        /// <summary>
        /// Kept so Update can read fresh flags and status text from the same profile object each
        /// time.
        /// </summary>
        private ArchiveProfile m_ArchiveProfile;

        public RecordingDriveStatus(ArchiveProfile profile)
        {
            InitializeComponent();

            m_DriveTextBlock.Text = profile.DriveName;
            m_ArchiveStatusTextBlock.Text = profile.FormattedRecordingStatus;

            m_ImgRecordingStatus = new BitmapImage(new Uri("Images/recording_status.png", UriKind.Relative));
            m_ImgRecordingStatusNotRecording = new BitmapImage(new Uri("Images/recording_status_not_recording.png", UriKind.Relative));
            m_ImgRecordingStatusNoStorage = new BitmapImage(new Uri("Images/recording_status_no_storage.png", UriKind.Relative));
            m_ArchiveProfile = profile;
        }

        public ArchiveProfile Profile
        {
            get { return m_ArchiveProfile; }
        }

        /// <summary>
        /// An active profile with onError set shows the no-storage icon and a storage-error text
        /// instead of the profile's own status. An inactive profile always shows its own status
        /// text.
        /// </summary>
        public void Update(bool onError)
        {
            if (m_ArchiveProfile.IsActive)
            {
                if (onError)
                {
                    m_imgRecordingStatus.Source = m_ImgRecordingStatusNoStorage;
                    m_ArchiveStatusTextBlock.Text = Strings.EDGEREC_RECORDSTATE_STORAGEERROR;
                }
                else
                {
                    m_imgRecordingStatus.Source = m_ImgRecordingStatus;
                    m_ArchiveStatusTextBlock.Text = m_ArchiveProfile.FormattedRecordingStatus;
                }
            }
            else
            {
                if (m_ArchiveProfile.IsAvailable)
                {
                    // not currently recording but still available, e.g., not scheduled yet
                    m_imgRecordingStatus.Source = m_ImgRecordingStatusNotRecording;
                }
                else
                {
                    // not available
                    m_imgRecordingStatus.Source = m_ImgRecordingStatusNoStorage;
                }
                m_ArchiveStatusTextBlock.Text = m_ArchiveProfile.FormattedRecordingStatus;
            }

            // The layout refresh is queued on the dispatcher, so it runs after the new text and
            // image are set and after the current call returns.
            Dispatcher.BeginInvoke(() => UpdateLayout());
        }
    }
}
