// Stand-in for Android.Appwidget of Mono.Android (not served here): written from the Android head's callers.
// The manager keeps the widget ids per provider and the views each widget shows. Like the home screen, it keeps the
// placed widgets and their ids in the phone's folder, so an id is never handed out twice to a phone whose app data stays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.StandIn;
using Android.Widget;

namespace Android.Appwidget
{
    /// <summary>
    /// The home screen's widget host: widget ids per provider and the last views of each widget.
    /// </summary>
    public class AppWidgetManager : Java.Lang.Object
    {
        /// <summary>Broadcast: widgets need an update.</summary>
        public const string ActionAppwidgetUpdate = "android.appwidget.action.APPWIDGET_UPDATE";

        /// <summary>Broadcast: widgets were removed.</summary>
        public const string ActionAppwidgetDeleted = "android.appwidget.action.APPWIDGET_DELETED";

        /// <summary>Extra: one widget id.</summary>
        public const string ExtraAppwidgetId = "appWidgetId";

        /// <summary>Extra: widget ids.</summary>
        public const string ExtraAppwidgetIds = "appWidgetIds";

        /// <summary>Meta-data name of a provider's description.</summary>
        public const string MetaDataAppwidgetProvider = "android.appwidget.provider";

        private static readonly AppWidgetManager _instance = new AppWidgetManager();

        private readonly Dictionary<string, List<int>> _ids = new Dictionary<string, List<int>>();
        private readonly Dictionary<int, RemoteViews> _views = new Dictionary<int, RemoteViews>();
        private int _nextId = 1;
        private string _file;

        /// <summary>
        /// The manager.
        /// </summary>
        public static AppWidgetManager GetInstance(Context context)
        {
            return _instance;
        }

        /// <summary>
        /// The ids of the placed widgets of a provider.
        /// </summary>
        public int[] GetAppWidgetIds(ComponentName provider)
        {
            lock (_ids)
            {
                Load();
                return _ids.TryGetValue(provider.ClassName, out List<int> ids) ? ids.ToArray() : new int[0];
            }
        }

        /// <summary>
        /// Sets what a widget shows.
        /// </summary>
        public void UpdateAppWidget(int appWidgetId, RemoteViews views)
        {
            RemoteViews copy = views.Copy();
            lock (_ids)
            {
                _views[appWidgetId] = copy;
            }
            Phone.RaiseWidgetUpdated(appWidgetId, copy);
        }

        /// <summary>
        /// Sets what every widget of a provider shows.
        /// </summary>
        public void UpdateAppWidget(ComponentName provider, RemoteViews views)
        {
            foreach (int id in GetAppWidgetIds(provider))
            {
                UpdateAppWidget(id, views);
            }
        }

        /// <summary>
        /// What a widget shows now, or null.
        /// </summary>
        public RemoteViews GetViews(int appWidgetId)
        {
            lock (_ids)
            {
                return _views.TryGetValue(appWidgetId, out RemoteViews views) ? views : null;
            }
        }

        /// <summary>
        /// The user places a widget of a provider class on the home screen: it gets a new id and the provider gets
        /// the update broadcast for it, as on the phone.
        /// </summary>
        public int PlaceWidget(Type provider)
        {
            string name = Java.Lang.Class.FromType(provider).Name;
            int id;
            lock (_ids)
            {
                Load();
                id = _nextId++;
                if (!_ids.TryGetValue(name, out List<int> ids))
                {
                    _ids[name] = ids = new List<int>();
                }
                ids.Add(id);
                File.WriteAllLines(_file, new[] { _nextId.ToString() }.Concat(_ids.Select(p => p.Key + " " + string.Join(" ", p.Value))));
            }
            Phone.SendBroadcast(new Intent(Android.App.Application.Context, provider)
                .SetAction(ActionAppwidgetUpdate)
                .PutExtra(ExtraAppwidgetIds, new[] { id }));
            return id;
        }

        // Reads the placed widgets of the phone's folder once per folder: the first line is the next id, then one
        // line a provider with its ids.
        private void Load()
        {
            string file = Path.Combine(Phone.Folder, "appwidgets.txt");
            if (_file == file)
            {
                return;
            }
            _file = file;
            _ids.Clear();
            _nextId = 1;
            if (!File.Exists(file))
            {
                return;
            }
            string[] lines = File.ReadAllLines(file);
            _nextId = int.Parse(lines[0]);
            foreach (string[] words in lines.Skip(1).Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length > 1))
            {
                _ids[words[0]] = words.Skip(1).Select(int.Parse).ToList();
            }
        }
    }

    /// <summary>
    /// A widget provider: a receiver whose OnReceive hands the widget broadcasts to OnUpdate and OnDeleted.
    /// </summary>
    public class AppWidgetProvider : BroadcastReceiver
    {
        /// <summary>
        /// Dispatches as the platform does: an update with ids goes to OnUpdate, a delete with an id to OnDeleted.
        /// </summary>
        public override void OnReceive(Context context, Intent intent)
        {
            string action = intent?.Action;
            if (action == AppWidgetManager.ActionAppwidgetUpdate)
            {
                int[] ids = intent.Extras?.GetIntArray(AppWidgetManager.ExtraAppwidgetIds);
                if (ids != null && ids.Length > 0)
                {
                    OnUpdate(context, AppWidgetManager.GetInstance(context), ids);
                }
            }
            else if (action == AppWidgetManager.ActionAppwidgetDeleted)
            {
                if (intent.HasExtra(AppWidgetManager.ExtraAppwidgetId))
                {
                    OnDeleted(context, new[] { intent.GetIntExtra(AppWidgetManager.ExtraAppwidgetId, 0) });
                }
            }
        }

        /// <summary>
        /// Widgets need their views.
        /// </summary>
        public virtual void OnUpdate(Context context, AppWidgetManager appWidgetManager, int[] appWidgetIds)
        {
        }

        /// <summary>
        /// Widgets were removed.
        /// </summary>
        public virtual void OnDeleted(Context context, int[] appWidgetIds)
        {
        }
    }
}
