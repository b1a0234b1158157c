// Stand-in for Plugin.Permissions (not served here): written from this project's callers.
using System;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions
{
    /// <summary>
    /// The phone's runtime permissions.
    /// </summary>
    public static class CrossPermissions
    {
        /// <summary>
        /// The permissions of the stand-in phone, which grants every request.
        /// </summary>
        public static IPermissions Current { get; } = new StandInPermissions();
    }

    /// <summary>
    /// A runtime permission.
    /// </summary>
    public abstract class BasePermission
    {
        /// <summary>
        /// The permission this class stands for.
        /// </summary>
        protected BasePermission(Permission permission)
        {
            Permission = permission;
        }

        /// <summary>
        /// The permission this class stands for.
        /// </summary>
        public Permission Permission { get; }
    }

    /// <summary>
    /// Reading the contacts.
    /// </summary>
    public class ContactsPermission : BasePermission
    {
        /// <summary>
        /// The contacts permission.
        /// </summary>
        public ContactsPermission() : base(Permission.Contacts)
        {
        }
    }

    /// <summary>
    /// Reading and writing storage.
    /// </summary>
    public class StoragePermission : BasePermission
    {
        /// <summary>
        /// The storage permission.
        /// </summary>
        public StoragePermission() : base(Permission.Storage)
        {
        }
    }

    /// <summary>
    /// The device's location.
    /// </summary>
    public class LocationPermission : BasePermission
    {
        /// <summary>
        /// The location permission.
        /// </summary>
        public LocationPermission() : base(Permission.Location)
        {
        }
    }

    /// <summary>
    /// The stand-in phone: every permission is granted, and no rationale is needed.
    /// </summary>
    internal sealed class StandInPermissions : IPermissions
    {
        public Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new()
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        public Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new()
        {
            Console.WriteLine($"[phone] permission {new T().Permission} granted");
            return Task.FromResult(PermissionStatus.Granted);
        }

        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission)
        {
            return Task.FromResult(false);
        }
    }
}

namespace Plugin.Permissions.Abstractions
{
    /// <summary>
    /// Checking and requesting runtime permissions.
    /// </summary>
    public interface IPermissions
    {
        /// <summary>
        /// Whether the permission is granted.
        /// </summary>
        Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new();

        /// <summary>
        /// Asks the user for the permission.
        /// </summary>
        Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new();

        /// <summary>
        /// Whether the app should explain why it needs the permission before asking.
        /// </summary>
        Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission);
    }

    /// <summary>
    /// Runtime permissions the app asks for.
    /// </summary>
    public enum Permission
    {
        /// <summary>Contacts.</summary>
        Contacts,

        /// <summary>Location.</summary>
        Location,

        /// <summary>Storage.</summary>
        Storage
    }

    /// <summary>
    /// The state of a permission.
    /// </summary>
    public enum PermissionStatus
    {
        /// <summary>Granted.</summary>
        Granted
    }
}
