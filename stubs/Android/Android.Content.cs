// Stand-in for Android.Content, Android.Content.PM and Android.Content.Res of Mono.Android (not served here):
// written from the Android head's callers. Contexts, intents and bundles hold their data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.OS;
using Android.StandIn;

namespace Android.Content
{
    /// <summary>
    /// An app context of the stand-in phone.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        /// <summary>
        /// Name of the telephony system service.
        /// </summary>
        public const string TelephonyService = "phone";

        private static string _packageName;

        /// <summary>
        /// The app's package name, read from the Resources/AndroidManifest.xml shipped next to the app.
        /// </summary>
        public virtual string PackageName
        {
            get
            {
                if (_packageName == null)
                {
                    string manifest = Path.Combine(AppContext.BaseDirectory, "Resources", "AndroidManifest.xml");
                    _packageName = File.Exists(manifest)
                        ? (string)XDocument.Load(manifest).Root.Attribute("package") ?? "app"
                        : "app";
                }
                return _packageName;
            }
        }

        /// <summary>
        /// The app's resources.
        /// </summary>
        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.App;

        /// <summary>
        /// A system service by name; null when the stand-in phone has none of that name.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            return name == TelephonyService ? new Android.Telephony.TelephonyManager() : null;
        }

        /// <summary>
        /// The app's folder for files of a type on external storage, under the phone's folder.
        /// </summary>
        public virtual Java.IO.File GetExternalFilesDir(string type)
        {
            string folder = Path.Combine(Phone.Folder, "storage", "Android", "data", PackageName, "files", type ?? string.Empty);
            Directory.CreateDirectory(folder);
            return new Java.IO.File(folder);
        }

        /// <summary>
        /// Starts an activity.
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            Phone.StartActivity(intent);
        }

        /// <summary>
        /// Sends a broadcast.
        /// </summary>
        public virtual void SendBroadcast(Intent intent)
        {
            Phone.SendBroadcast(intent);
        }
    }

    /// <summary>
    /// Declares a broadcast receiver in the manifest.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        /// <summary>The label.</summary>
        public string Label { get; set; }

        /// <summary>Whether other apps may send to it.</summary>
        public bool Exported { get; set; }

        /// <summary>Whether it is enabled.</summary>
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// Receives broadcasts.
    /// </summary>
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        /// <summary>
        /// Handles a broadcast.
        /// </summary>
        public abstract void OnReceive(Context context, Intent intent);

        /// <summary>
        /// Keeps the broadcast open after OnReceive returns, until the result is finished.
        /// </summary>
        public PendingResult GoAsync() => new PendingResult();

        /// <summary>
        /// A broadcast kept open by GoAsync.
        /// </summary>
        public sealed class PendingResult
        {
            /// <summary>
            /// Ends the broadcast.
            /// </summary>
            public void Finish()
            {
            }
        }
    }

    /// <summary>
    /// Names a component (a class of the app).
    /// </summary>
    public class ComponentName : Java.Lang.Object
    {
        /// <summary>
        /// A component of the app by class name.
        /// </summary>
        public ComponentName(Context context, string className)
        {
            PackageName = context?.PackageName;
            ClassName = className;
        }

        /// <summary>
        /// The package.
        /// </summary>
        public string PackageName { get; }

        /// <summary>
        /// The class name.
        /// </summary>
        public string ClassName { get; }
    }

    /// <summary>
    /// Intent flags.
    /// </summary>
    [Flags]
    public enum ActivityFlags
    {
        /// <summary>Lets the receiver read the intent's URI.</summary>
        GrantReadUriPermission = 0x1,
        /// <summary>Brings a running activity forward.</summary>
        ClearTop = 0x4000000
    }

    /// <summary>
    /// A message to a component: action, target, data and extras.
    /// </summary>
    public class Intent : Java.Lang.Object
    {
        /// <summary>
        /// Action: view data.
        /// </summary>
        public const string ActionView = "android.intent.action.VIEW";

        private Bundle _extras = new Bundle();

        /// <summary>
        /// An empty intent.
        /// </summary>
        public Intent()
        {
        }

        /// <summary>
        /// An intent for an action.
        /// </summary>
        public Intent(string action)
        {
            Action = action;
        }

        /// <summary>
        /// An intent for a class of the app.
        /// </summary>
        public Intent(Context context, Type type)
        {
            Component = new ComponentName(context, Java.Lang.Class.FromType(type).Name);
        }

        /// <summary>
        /// A copy of an intent.
        /// </summary>
        public Intent(Intent other)
        {
            Action = other.Action;
            Component = other.Component;
            Data = other.Data;
            Type = other.Type;
            Flags = other.Flags;
            _extras = new Bundle(other._extras);
        }

        /// <summary>
        /// The action.
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// The target class, or null for an implicit intent.
        /// </summary>
        public ComponentName Component { get; set; }

        /// <summary>
        /// The data URI.
        /// </summary>
        public Android.Net.Uri Data { get; set; }

        /// <summary>
        /// The data's MIME type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// The flags.
        /// </summary>
        public ActivityFlags Flags { get; set; }

        /// <summary>
        /// The extras, or null when there are none.
        /// </summary>
        public Bundle Extras => _extras.Size() == 0 ? null : new Bundle(_extras);

        internal Bundle ExtrasStore => _extras;

        /// <summary>
        /// Sets the action.
        /// </summary>
        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        /// <summary>
        /// Adds flags.
        /// </summary>
        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        /// <summary>
        /// Sets the flags.
        /// </summary>
        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        /// <summary>
        /// Sets data and type.
        /// </summary>
        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        /// <summary>
        /// Adds a string extra.
        /// </summary>
        public Intent PutExtra(string name, string value)
        {
            _extras.Put(name, value);
            return this;
        }

        /// <summary>
        /// Adds an int extra.
        /// </summary>
        public Intent PutExtra(string name, int value)
        {
            _extras.Put(name, value);
            return this;
        }

        /// <summary>
        /// Adds a bool extra.
        /// </summary>
        public Intent PutExtra(string name, bool value)
        {
            _extras.Put(name, value);
            return this;
        }

        /// <summary>
        /// Adds an int array extra.
        /// </summary>
        public Intent PutExtra(string name, int[] value)
        {
            _extras.Put(name, value);
            return this;
        }

        /// <summary>
        /// Whether an extra is there.
        /// </summary>
        public bool HasExtra(string name)
        {
            return _extras.ContainsKey(name);
        }

        /// <summary>
        /// An int extra, or the default.
        /// </summary>
        public int GetIntExtra(string name, int defaultValue)
        {
            return _extras.Get(name) is int value ? value : defaultValue;
        }

        /// <summary>
        /// A bool extra, or the default.
        /// </summary>
        public bool GetBooleanExtra(string name, bool defaultValue)
        {
            return _extras.Get(name) is bool value ? value : defaultValue;
        }

        /// <summary>
        /// A string extra, or null.
        /// </summary>
        public string GetStringExtra(string name)
        {
            return _extras.GetString(name);
        }

        /// <summary>
        /// The intent in short.
        /// </summary>
        public override string ToString()
        {
            string extras = string.Join(", ", _extras.KeySet().Select(k => $"{k}={Bundle.Show(_extras.Get(k))}"));
            return $"Intent {{ act={Action} cmp={Component?.ClassName} dat={Data} typ={Type} extras={{{extras}}} }}";
        }
    }
}

namespace Android.Content.PM
{
    /// <summary>
    /// A permission check result.
    /// </summary>
    public enum Permission
    {
        /// <summary>Denied.</summary>
        Denied = -1,
        /// <summary>Granted.</summary>
        Granted = 0
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// UI mode flags.
    /// </summary>
    [Flags]
    public enum UiMode
    {
        /// <summary>Night mode not set.</summary>
        NightUndefined = 0x0,
        /// <summary>Not night (light).</summary>
        NightNo = 0x10,
        /// <summary>Night (dark).</summary>
        NightYes = 0x20,
        /// <summary>Mask of the night bits.</summary>
        NightMask = 0x30
    }

    /// <summary>
    /// The device configuration.
    /// </summary>
    public class Configuration : Java.Lang.Object
    {
        /// <summary>
        /// The UI mode (light on the stand-in phone unless set).
        /// </summary>
        public UiMode UiMode { get; set; } = UiMode.NightNo;

        /// <summary>
        /// The user's font scale.
        /// </summary>
        public float FontScale { get; set; } = 1.0f;
    }

    /// <summary>
    /// The app's resources: strings from Resources/values/strings.xml shipped next to the app, ids from the app's
    /// Resource class.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources App = new Resources();

        private Dictionary<string, string> _strings;

        /// <summary>
        /// The device configuration.
        /// </summary>
        public Configuration Configuration { get; } = new Configuration();

        /// <summary>
        /// The display metrics.
        /// </summary>
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        /// <summary>
        /// A string resource by id.
        /// </summary>
        public string GetString(int id)
        {
            string name = FindName("String", id);
            if (name == null || !Strings.TryGetValue(name, out string value))
            {
                throw new NotFoundException($"String resource ID #0x{id:x}");
            }
            return value;
        }

        /// <summary>
        /// A resource id by name ("type/name" or "package:type/name"), 0 when the app has none.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            string package = defPackage;
            string type = defType;
            int colon = name.IndexOf(':');
            if (colon >= 0)
            {
                package = name.Substring(0, colon);
                name = name.Substring(colon + 1);
            }
            int slash = name.IndexOf('/');
            if (slash >= 0)
            {
                type = name.Substring(0, slash);
                name = name.Substring(slash + 1);
            }
            if (package == "android" || type == null)
            {
                return 0;
            }
            string className = char.ToUpperInvariant(type[0]) + type.Substring(1);
            foreach (Type nested in ResourceClasses(className))
            {
                FieldInfo field = nested.GetField(name, BindingFlags.Public | BindingFlags.Static);
                if (field != null && field.FieldType == typeof(int))
                {
                    return (int)field.GetValue(null);
                }
            }
            return 0;
        }

        private Dictionary<string, string> Strings
        {
            get
            {
                if (_strings == null)
                {
                    Dictionary<string, string> strings = new Dictionary<string, string>();
                    string file = Path.Combine(AppContext.BaseDirectory, "Resources", "values", "strings.xml");
                    if (File.Exists(file))
                    {
                        foreach (XElement element in XDocument.Load(file).Root.Elements("string"))
                        {
                            strings[(string)element.Attribute("name")] = element.Value.Replace("\\'", "'").Replace("\\n", "\n");
                        }
                    }
                    _strings = strings;
                }
                return _strings;
            }
        }

        /// <summary>
        /// The name of a resource id in the app's Resource.&lt;kind&gt; class, or null.
        /// </summary>
        public static string FindName(string kind, int id)
        {
            foreach (Type nested in ResourceClasses(kind))
            {
                foreach (FieldInfo field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.IsLiteral && field.FieldType == typeof(int) && (int)field.GetRawConstantValue() == id)
                    {
                        return field.Name;
                    }
                }
            }
            return null;
        }

        private static IEnumerable<Type> ResourceClasses(string kind)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || assembly.FullName.StartsWith("System", StringComparison.Ordinal))
                {
                    continue;
                }
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (Type type in types)
                {
                    if (type.IsNested && type.Name == kind && type.DeclaringType.Name == "Resource" && !type.DeclaringType.IsNested)
                    {
                        yield return type;
                    }
                }
            }
        }

        /// <summary>
        /// A resource that is not there.
        /// </summary>
        public class NotFoundException : Java.Lang.Exception
        {
            /// <summary>
            /// Creates the exception.
            /// </summary>
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
