/*
 * Lets the user save a remote file to a local file. It asks for a target with a SaveFileDialog,
 * starts an asynchronous WebClient read of the URL, and shows a modal progress popup that the
 * completion handler closes after copying the stream or after an error.
 */
using System;
using System.Windows.Controls;
using System.Net;
using System.Windows;

namespace SilverIon.Helpers
{
    public class FileHelper
    {
        public static void SaveAs(Uri url, string filter, long size)
        {
			// Splitting on '/' with empty entries removed makes the last element the final path
			// segment, which is offered as the default file name even when the URL ends in a
			// slash.
			string[] wordsInUrl = url.ToString().Split(new char[]{'/'}, StringSplitOptions.RemoveEmptyEntries);

			SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = filter;
			// DefaultFileName is assigned through its property setter found by reflection.
			typeof(SaveFileDialog).GetMethod("set_DefaultFileName").Invoke(dialog, new object[] { wordsInUrl[wordsInUrl.Length - 1] });

			// If the dialog is cancelled, nothing is downloaded and no popup is shown.
			if(dialog.ShowDialog() != true)
			{
				return;
            }
          
            var popup = new ModalPopup();

            var progress = new DownloadProgress(dialog.SafeFileName, size);
            
			var downloader = new WebClient();

            downloader.OpenReadCompleted += (s, e) =>
			{
				try
				{
					// The chosen file is opened only after the download stream is ready, inside
					// the completion handler.
					using(var target = dialog.OpenFile())
					{
						e.Result.CopyTo(target);
                        target.Flush();
                        target.Close();
					}                      
                      
					popup.HideModal();
				}
				catch(Exception ex)
				{
					// On error the popup is closed and the exception text is shown.
					popup.HideModal();
					MessageBox.Show(ex.ToString());
				}
			};

            // Progress is reported only when the caller passed a positive expected size.
            if (size > 0)
            {
                downloader.DownloadProgressChanged += (s, e) =>
                {
                    progress.Percentage = e.ProgressPercentage;
                };
            }
            
			// The handlers are attached before the read starts, and the popup is shown right after
			// starting it.
			downloader.OpenReadAsync(url);
            popup.ShowModal(progress);
        }
    }
}
