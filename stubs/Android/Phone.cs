// Stand-in for the Android device itself (not served here): the stand-in phone's folder, UI loop, settings and
// the hooks a host uses to see what the phone shows (alerts, notifications, started activities, widgets).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.StandIn
{
    /// <summary>
    /// The stand-in phone: its folder, its UI loop and the events the host listens to.
    /// </summary>
    public static class Phone
    {
        private static readonly object _lock = new object();
        private static UiLoop _ui;
        private static string _folder;

        /// <summary>
        /// The phone's folder: the environment variable SELFCARE_PHONE_DIR, else "selfcare-phone" in the temp folder.
        /// </summary>
        public static string Folder
        {
            get
            {
                if (_folder == null)
                {
                    string folder = System.Environment.GetEnvironmentVariable("SELFCARE_PHONE_DIR");
                    if (string.IsNullOrWhiteSpace(folder))
                    {
                        folder = Path.Combine(Path.GetTempPath(), "selfcare-phone");
                    }
                    Directory.CreateDirectory(folder);
                    _folder = Path.GetFullPath(folder);
                }
                return _folder;
            }
            set
            {
                Directory.CreateDirectory(value);
                _folder = Path.GetFullPath(value);
            }
        }

        /// <summary>
        /// The UI loop (main thread) of the phone, started on first use.
        /// </summary>
        public static UiLoop Ui
        {
            get
            {
                lock (_lock)
                {
                    return _ui ?? (_ui = new UiLoop());
                }
            }
        }

        /// <summary>
        /// Whether the phone has a network with internet.
        /// </summary>
        public static bool Online { get; set; } = true;

        /// <summary>
        /// Permissions the user has granted (normal permissions are granted at install).
        /// </summary>
        public static HashSet<string> GrantedPermissions { get; } = new HashSet<string>();

        /// <summary>
        /// Whether the user grants the runtime permissions the app asks for.
        /// </summary>
        public static bool GrantRequestedPermissions { get; set; } = true;

        /// <summary>
        /// The activity in front, or null.
        /// </summary>
        public static Activity CurrentActivity { get; private set; }

        /// <summary>
        /// Raised when an activity comes to the front.
        /// </summary>
        public static event Action<Activity> ActivityChanged;

        /// <summary>
        /// Raised when the app starts an activity the stand-in has no class for (a viewer for a file or a link).
        /// </summary>
        public static event Action<Intent> ExternalActivityStarted;

        /// <summary>
        /// Raised when a notification is posted.
        /// </summary>
        public static event Action<PostedNotification> NotificationPosted;

        /// <summary>
        /// Raised when a widget's views are updated.
        /// </summary>
        public static event Action<int, Android.Widget.RemoteViews> WidgetUpdated;

        /// <summary>
        /// Raised when the app asks to kill its process; with no handler, the process exits.
        /// </summary>
        public static event Action ProcessKilled;

        /// <summary>
        /// Raised when the front activity finishes and no activity is left.
        /// </summary>
        public static event Action AppClosed;

        /// <summary>
        /// Raised when a page shows an alert; the host answers it with SetResult.
        /// </summary>
        public static event Action<Xamarin.Forms.Internals.AlertArguments> AlertRequested;

        /// <summary>
        /// Raised when a page shows an action sheet; the host answers it with SetResult.
        /// </summary>
        public static event Action<Xamarin.Forms.Internals.ActionSheetArguments> ActionSheetRequested;

        /// <summary>
        /// Raised when a page asks for text; the host answers it with SetResult.
        /// </summary>
        public static event Action<Xamarin.Forms.Internals.PromptArguments> PromptRequested;

        /// <summary>
        /// Raised on the UI loop when another page comes to the front (after its Appearing).
        /// </summary>
        public static event Action<Xamarin.Forms.Page> PageShown;

        /// <summary>
        /// Raised when the app opens a link in the phone's browser.
        /// </summary>
        public static event Action<Uri> LinkOpened;

        /// <summary>
        /// Notifications posted so far.
        /// </summary>
        public static List<PostedNotification> Notifications { get; } = new List<PostedNotification>();

        /// <summary>
        /// Starts an activity as the phone does: a running activity of that class gets the intent through OnNewIntent
        /// and comes back through OnResume, otherwise a new one is created and runs OnCreate, OnStart and OnResume.
        /// Runs on the UI loop.
        /// </summary>
        public static void StartActivity(Intent intent)
        {
            Type type = intent?.Component != null ? Java.Lang.Class.ForName(intent.Component.ClassName) : null;
            if (type == null || !typeof(Activity).IsAssignableFrom(type))
            {
                ExternalActivityStarted?.Invoke(intent);
                return;
            }
            Ui.Post(() =>
            {
                if (CurrentActivity != null && CurrentActivity.GetType() == type)
                {
                    CurrentActivity.Intent = intent;
                    CurrentActivity.PerformNewIntent(intent);
                    CurrentActivity.PerformResume();
                    return;
                }
                Launch(type, intent, null);
            });
        }

        /// <summary>
        /// Creates an activity of a class with an intent and runs its start (OnCreate, OnStart, OnResume) on the
        /// calling thread, which must be the UI loop.
        /// </summary>
        public static Activity Launch(Type type, Intent intent, Bundle savedInstanceState)
        {
            Activity activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent ?? new Intent(Application.Context, type);
            CurrentActivity = activity;
            ActivityChanged?.Invoke(activity);
            Firebase.Messaging.FirebaseMessagingService.IssueToken();
            activity.PerformCreate(savedInstanceState);
            activity.PerformStart();
            activity.PerformResume();
            return activity;
        }

        /// <summary>
        /// The back button: the front activity's OnBackPressed, on the UI loop.
        /// </summary>
        public static void PressBack()
        {
            Ui.Post(() => CurrentActivity?.PerformBackPressed());
        }

        /// <summary>
        /// Sends a broadcast to every receiver class whose intent filter names the intent's action (an implicit
        /// broadcast), or to the intent's component.
        /// </summary>
        public static int SendBroadcast(Intent intent)
        {
            List<Type> targets = new List<Type>();
            if (intent.Component != null)
            {
                Type type = Java.Lang.Class.ForName(intent.Component.ClassName);
                if (type != null)
                {
                    targets.Add(type);
                }
            }
            else
            {
                targets.AddRange(FindComponents(typeof(BroadcastReceiver), intent.Action));
            }
            foreach (Type type in targets)
            {
                Intent copy = new Intent(intent);
                Ui.Post(() =>
                {
                    BroadcastReceiver receiver = (BroadcastReceiver)Activator.CreateInstance(type);
                    receiver.OnReceive(Application.Context, copy);
                });
            }
            return targets.Count;
        }

        /// <summary>
        /// Classes of the loaded assemblies that derive from a base class and whose [IntentFilter] names an action.
        /// </summary>
        public static IEnumerable<Type> FindComponents(Type baseType, string action)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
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
                    if (type.IsAbstract || !baseType.IsAssignableFrom(type))
                    {
                        continue;
                    }
                    if (type.GetCustomAttributes<IntentFilterAttribute>(false).Any(f => f.Actions.Contains(action)))
                    {
                        yield return type;
                    }
                }
            }
        }

        internal static void Post(PostedNotification notification)
        {
            lock (Notifications)
            {
                // One shown under the same id is replaced, as Android's NotificationManager.Notify does.
                Notifications.RemoveAll(n => notification.Shown && n.Shown && n.Id == notification.Id);
                Notifications.Add(notification);
            }
            NotificationPosted?.Invoke(notification);
        }

        internal static void RaiseAlert(Xamarin.Forms.Internals.AlertArguments arguments)
        {
            AlertRequested?.Invoke(arguments);
        }

        internal static void RaiseActionSheet(Xamarin.Forms.Internals.ActionSheetArguments arguments)
        {
            ActionSheetRequested?.Invoke(arguments);
        }

        internal static void RaisePrompt(Xamarin.Forms.Internals.PromptArguments arguments)
        {
            PromptRequested?.Invoke(arguments);
        }

        internal static void RaisePageShown(Xamarin.Forms.Page page)
        {
            PageShown?.Invoke(page);
        }

        internal static void RaiseLinkOpened(Uri uri)
        {
            LinkOpened?.Invoke(uri);
        }

        internal static void RaiseWidgetUpdated(int widgetId, Android.Widget.RemoteViews views)
        {
            WidgetUpdated?.Invoke(widgetId, views);
        }

        internal static void Kill()
        {
            if (ProcessKilled != null)
            {
                ProcessKilled();
                return;
            }
            System.Environment.Exit(0);
        }

        internal static void Finished(Activity activity)
        {
            if (CurrentActivity == activity)
            {
                CurrentActivity = null;
                AppClosed?.Invoke();
            }
        }

        internal static void Recreate(Activity activity)
        {
            Ui.Post(() => Launch(activity.GetType(), activity.Intent, new Bundle()));
        }
    }

    /// <summary>
    /// A notification the app posted.
    /// </summary>
    public sealed class PostedNotification
    {
        /// <summary>
        /// The id the app gave.
        /// </summary>
        public int Id { get; internal set; }

        /// <summary>
        /// The notification.
        /// </summary>
        public Notification Notification { get; internal set; }

        /// <summary>
        /// Whether it was shown; a notification on a channel the app never created is dropped, as on Android 8 and later.
        /// </summary>
        public bool Shown { get; internal set; }
    }

    /// <summary>
    /// The phone's main thread: runs posted work one item at a time, with a SynchronizationContext so async
    /// continuations come back to it.
    /// </summary>
    public sealed class UiLoop
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly Thread _thread;
        private int _busy;

        internal UiLoop()
        {
            Context = new LoopContext(this);
            _thread = new Thread(Run) { IsBackground = true, Name = "main" };
            _thread.Start();
        }

        /// <summary>
        /// The loop's synchronization context.
        /// </summary>
        public SynchronizationContext Context { get; }

        /// <summary>
        /// Raised when a work item throws; with no handler the exception is written to standard error.
        /// </summary>
        public event Action<System.Exception> Error;

        /// <summary>
        /// Runs on the loop whenever it has done its queued work (the platform's look at the pages shown).
        /// </summary>
        internal Action WhenDone { get; set; }

        /// <summary>
        /// Whether the calling thread is the loop.
        /// </summary>
        public bool IsOnLoop => Thread.CurrentThread == _thread;

        /// <summary>
        /// Whether work is queued or running.
        /// </summary>
        public bool IsBusy => _queue.Count > 0 || Volatile.Read(ref _busy) > 0;

        /// <summary>
        /// Queues work.
        /// </summary>
        public void Post(Action action)
        {
            _queue.Add(action);
        }

        /// <summary>
        /// Runs work on the loop and waits for it; exceptions reach the caller.
        /// </summary>
        public T Invoke<T>(Func<T> func)
        {
            if (IsOnLoop)
            {
                return func();
            }
            T result = default(T);
            System.Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try
                    {
                        result = func();
                    }
                    catch (System.Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
            if (error != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            }
            return result;
        }

        /// <summary>
        /// Runs work on the loop and waits for it.
        /// </summary>
        public void Invoke(Action action)
        {
            Invoke<object>(() =>
            {
                action();
                return null;
            });
        }

        /// <summary>
        /// Waits until the loop has had nothing to do for the quiet time, or the longest wait is over.
        /// </summary>
        public void WaitForIdle(TimeSpan quiet, TimeSpan longest)
        {
            DateTime end = DateTime.UtcNow + longest;
            DateTime idleSince = DateTime.UtcNow;
            while (DateTime.UtcNow < end)
            {
                if (IsBusy)
                {
                    idleSince = DateTime.UtcNow;
                }
                else if (DateTime.UtcNow - idleSince >= quiet)
                {
                    return;
                }
                Thread.Sleep(10);
            }
        }

        private void Run()
        {
            SynchronizationContext.SetSynchronizationContext(Context);
            foreach (Action action in _queue.GetConsumingEnumerable())
            {
                Interlocked.Increment(ref _busy);
                try
                {
                    action();
                }
                catch (System.Exception e)
                {
                    if (Error != null)
                    {
                        Error(e);
                    }
                    else
                    {
                        Console.Error.WriteLine($"[phone] unhandled on the UI loop: {e}");
                    }
                }
                finally
                {
                    Interlocked.Decrement(ref _busy);
                }
                if (_queue.Count == 0 && WhenDone != null)
                {
                    Interlocked.Increment(ref _busy);
                    try
                    {
                        WhenDone();
                    }
                    catch (System.Exception e)
                    {
                        Console.Error.WriteLine($"[phone] platform: {e}");
                    }
                    finally
                    {
                        Interlocked.Decrement(ref _busy);
                    }
                }
            }
        }

        private sealed class LoopContext : SynchronizationContext
        {
            private readonly UiLoop _loop;

            public LoopContext(UiLoop loop)
            {
                _loop = loop;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _loop.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                _loop.Invoke(() => d(state));
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }
    }
}
