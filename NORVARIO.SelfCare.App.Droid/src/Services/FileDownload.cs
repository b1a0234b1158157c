/*
 * Saves a byte array into the app's external Documents folder, then asks the system to open it as
 * a PDF through a file-provider URI. The returned result carries the file name, the folder and a
 * success flag. The out parameter carries the full path once that path is built. Failures are
 * reported through the result with Success false rather than as exceptions.
 */
using NORVARIO.SelfCare.App.Domain.System;
using Android.Content;
using Android.Net;
using Android.OS;
using AndroidX.Core.Content;
using Java.IO;
using System;
using File = System.IO.File;

namespace NORVARIO.SelfCare.App.Droid.Services
{
    public class FileDownload : NORVARIO.SelfCare.App.Services.IFileDownload
    {
        public FileSaveResult Save(string name, byte[] bytes, out string filePath, Action callbackAction)
        {
            // The path is set before the write runs, so it can be non-empty even when the write or
            // the viewer launch then fails; callers should check Success.
            filePath = string.Empty;
            FileSaveResult result = new FileSaveResult()
            { 
                FileName = name,
                Success = false
            };
            try
            {
                // The folder comes from the current activity, so an activity must be in the
                // foreground.
                using (var dir = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.GetExternalFilesDir(Android.OS.Environment.DirectoryDocuments))
                {
                    if (null != dir)
                    {
                        result.FilePath = dir.AbsolutePath;
                        // The file is written only when external storage reports the mounted
                        // state; any other state returns "Media not mounted".
                        if (string.Compare(Android.OS.Environment.ExternalStorageState, Android.OS.Environment.MediaMounted, StringComparison.OrdinalIgnoreCase) == 0) // "mounted"
                        {
                            Java.IO.File file = new Java.IO.File(new Java.IO.File(dir.AbsolutePath), name);
                            filePath = file.AbsolutePath;
                            // An existing file with the same name is overwritten.
                            File.WriteAllBytes(file.AbsolutePath, bytes);
                            try
                            {
                                // The authority string must match a file provider declared by the
                                // app, or GetUriForFile throws; the result then gets error code -1
                                // even though the file was already written.
                                Android.Net.Uri uri = FileProvider.GetUriForFile(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity, "A1.SelfCare.App.Droid.FileDownloadProvider", file);
                                Intent intent = new Intent(Intent.ActionView);
                                intent.SetDataAndType(uri, "application/pdf");
                                // Gives the viewer app temporary read access to the content URI.
                                intent.SetFlags(ActivityFlags.GrantReadUriPermission);
                                Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.StartActivity(intent);
                            }
                            catch (Exception ex)
                            {
                                result.ErrorCode = -1;
                                result.ErrorMessage = ex.Message;
                                return result;
                            }
                        }
                        else
                        {
                            result.ErrorMessage = "Media not mounted";
                            return result;
                        }
                    }
                    else
                    {
                        result.ErrorMessage = "Directory not set";
                        return result;
                    }
                }
                // Success means the file was written and the viewer intent was started, not that
                // any app displayed it.
                result.Success = true;
                return result;
            }
            catch (Exception ex)
            {
                result.ErrorMessage = $"Error saving file: {ex.Message}";
                return result;
            }
        }
    }
}
