// Stand-in for AndroidX (Core, AppCompat) (not served here): written from the Android head's callers.
using System;
using Path = System.IO.Path;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.StandIn;

namespace AndroidX.Core.App
{
    /// <summary>
    /// Notification settings of the app.
    /// </summary>
    public class NotificationManagerCompat : Java.Lang.Object
    {
        /// <summary>The manager of a context.</summary>
        public static NotificationManagerCompat From(Context context)
        {
            return new NotificationManagerCompat();
        }

        /// <summary>Whether the app may post notifications (the runtime permission of Android 13 and later).</summary>
        public bool AreNotificationsEnabled()
        {
            return Phone.GrantedPermissions.Contains(Android.Manifest.Permission.PostNotifications);
        }
    }

    /// <summary>
    /// Activity helpers.
    /// </summary>
    public static class ActivityCompat
    {
        /// <summary>
        /// Asks the user for permissions; the answer (the phone setting GrantRequestedPermissions) comes back through
        /// the activity's OnRequestPermissionsResult on the UI loop.
        /// </summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            Permission[] results = permissions
                .Select(p => Phone.GrantRequestedPermissions ? Permission.Granted : Permission.Denied)
                .ToArray();
            if (Phone.GrantRequestedPermissions)
            {
                foreach (string permission in permissions)
                {
                    Phone.GrantedPermissions.Add(permission);
                }
            }
            Phone.Ui.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, results));
        }
    }
}

namespace AndroidX.Core.Content
{
    /// <summary>
    /// Context helpers.
    /// </summary>
    public static class ContextCompat
    {
        /// <summary>Whether the app holds a permission.</summary>
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return Phone.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
        }

        /// <summary>A drawable resource.</summary>
        public static Drawable GetDrawable(Context context, int id)
        {
            return new Drawable(id);
        }
    }

    /// <summary>
    /// Shares the app's files with other apps through content URIs.
    /// </summary>
    public class FileProvider : Java.Lang.Object
    {
        /// <summary>The content URI of a file for a provider authority.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            string root = Phone.Folder;
            string path = file.AbsolutePath.StartsWith(root, StringComparison.Ordinal)
                ? file.AbsolutePath.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar)
                : Path.GetFileName(file.AbsolutePath);
            return Android.Net.Uri.Parse($"content://{authority}/{path.Replace(Path.DirectorySeparatorChar, '/')}");
        }
    }
}

namespace AndroidX.Core.Graphics
{
    /// <summary>
    /// Blend modes.
    /// </summary>
    public enum BlendModeCompat
    {
        /// <summary>Source in.</summary>
        SrcIn
    }

    /// <summary>
    /// Colour filters by blend mode.
    /// </summary>
    public static class BlendModeColorFilterCompat
    {
        /// <summary>A filter of a colour and a blend mode.</summary>
        public static ColorFilter CreateBlendModeColorFilterCompat(Color color, BlendModeCompat mode)
        {
            return new ColorFilter(color, mode.ToString());
        }
    }
}

namespace AndroidX.Core.View
{
    /// <summary>
    /// View helpers.
    /// </summary>
    public static class ViewCompat
    {
        /// <summary>Asks for the window insets to be applied again (nothing to lay out here).</summary>
        public static void RequestApplyInsets(Android.Views.View view)
        {
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    /// <summary>
    /// A radio button.
    /// </summary>
    public class AppCompatRadioButton : Android.Widget.RadioButton
    {
        /// <summary>A radio button.</summary>
        public AppCompatRadioButton(Context context) : base(context)
        {
        }
    }
}

namespace AndroidX.AppCompat.App
{
    /// <summary>
    /// An activity with the compatibility theme.
    /// </summary>
    public class AppCompatActivity : Activity
    {
    }
}
