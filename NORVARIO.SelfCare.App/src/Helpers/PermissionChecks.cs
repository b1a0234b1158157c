/*
 * Asks for the contacts, storage and location permissions through Plugin.Permissions and reports
 * whether each ends up granted. All three methods follow one path. Each takes a shared single-slot
 * semaphore and checks the current status. Only if that status isn't Granted does it optionally
 * show an explanatory alert and then request the permission, returning true only for Granted. Any
 * exception becomes false, and the semaphore is released in finally. The storage check returns
 * true at once on Android versions above 9, without touching the lock.
 */
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Prism.Services;
using System.Threading;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Localization;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Helpers
{
    public static class PermissionChecks
    {
        /// <summary>
        /// Single slot shared by all three methods, so their check-and-request sequences queue
        /// behind one another. Each caller waits at most 30000 ms for it.
        /// </summary>
        private static readonly SemaphoreSlim SyncLock = new SemaphoreSlim(1);

        public static async Task<bool> HasContactPermissions(IPageDialogService dialogService = null, string message = null)
        {
            await SyncLock.WaitAsync(30000);

            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync<ContactsPermission>();
                if (status != PermissionStatus.Granted)
                {
                    // The alert appears only when all three hold: the platform asks for a
                    // rationale, message is non-empty and dialogService is given. With the default
                    // null arguments, the request goes straight to the system prompt. The
                    // rationale query is awaited first in every case.
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Contacts)
                        && !string.IsNullOrEmpty(message) && dialogService != null)
                    {
                        await dialogService.DisplayAlertAsync(string.Empty, message, CommonResources.AlertButtonOk);
                    }

                    status = await CrossPermissions.Current.RequestPermissionAsync<ContactsPermission>();
                }

                return status == PermissionStatus.Granted;
            }
            catch
            {
                // A failure is reported exactly like a denial, so a false result does not tell the
                // two apart.
                return false;
            }
            finally
            {
                SyncLock.Release();
            }
        }

        public static async Task<bool> HasStoragePermissions(IPageDialogService dialogService = null, string message = null)
        {
            // Major version 10 and above on Android takes this branch and reports storage as
            // granted without checking or requesting.
            if (Device.RuntimePlatform == Device.Android && DeviceInfo.Version.Major > 9)
            {
                return true;
            }

            await SyncLock.WaitAsync(30000);

            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();
                if (status != PermissionStatus.Granted)
                {
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Storage)
                        && !string.IsNullOrEmpty(message) && dialogService != null)
                    {
                        await dialogService.DisplayAlertAsync(string.Empty, message, CommonResources.AlertButtonOk);
                    }
                    
                    status = await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();
                }

                return status == PermissionStatus.Granted;

            }
            catch
            {
                return false;
            }
            finally
            {
                SyncLock.Release();
            }
        }

        public static async Task<bool> HasLocationPermissions(IPageDialogService dialogService = null, string message = null)
        {
            await SyncLock.WaitAsync(30000);

            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>();
                if (status != PermissionStatus.Granted)
                {
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(Permission.Location)
                        && !string.IsNullOrEmpty(message) && dialogService != null)
                    {
                        await dialogService.DisplayAlertAsync(string.Empty, message, CommonResources.AlertButtonOk);
                    }

                    status = await CrossPermissions.Current.RequestPermissionAsync<LocationPermission>();
                }

                return status == PermissionStatus.Granted;
            }
            catch
            {
                return false;
            }
            finally
            {
                SyncLock.Release();
            }
        }
    }
}
