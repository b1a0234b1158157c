// Stand-in for Android.Widget of Mono.Android (not served here): written from the Android head's callers.
// RemoteViews records what each view of a widget is set to show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// The views of a widget as the app sets them: per view id its text, visibility, image, colours, sizes, int
    /// setters and click intent.
    /// </summary>
    public class RemoteViews : Java.Lang.Object
    {
        private static readonly XNamespace AndroidXml = "http://schemas.android.com/apk/res/android";

        private readonly Dictionary<int, ViewRecord> _views = new Dictionary<int, ViewRecord>();

        /// <summary>
        /// Views of a layout of a package.
        /// </summary>
        public RemoteViews(string packageName, int layoutId)
        {
            PackageName = packageName;
            LayoutId = layoutId;
        }

        /// <summary>The package.</summary>
        public string PackageName { get; }

        /// <summary>The layout resource id.</summary>
        public int LayoutId { get; }

        /// <summary>
        /// What was set, per view id.
        /// </summary>
        public IReadOnlyDictionary<int, ViewRecord> Views => _views;

        /// <summary>Sets a view's visibility.</summary>
        public void SetViewVisibility(int viewId, ViewStates visibility)
        {
            View(viewId).Visibility = visibility;
        }

        /// <summary>Sets a text view's text.</summary>
        public void SetTextViewText(int viewId, string text)
        {
            View(viewId).Text = text;
        }

        /// <summary>Sets an image view's bitmap.</summary>
        public void SetImageViewBitmap(int viewId, Bitmap bitmap)
        {
            View(viewId).Image = bitmap?.ToString();
        }

        /// <summary>Calls an int setter of a view (for example setBackgroundResource).</summary>
        public void SetInt(int viewId, string methodName, int value)
        {
            View(viewId).Ints[methodName] = value;
        }

        /// <summary>Sets a text view's colour.</summary>
        public void SetTextColor(int viewId, Color color)
        {
            View(viewId).TextColor = color;
        }

        /// <summary>Sets a text view's size in a unit.</summary>
        public void SetTextViewTextSize(int viewId, ComplexUnitType units, float size)
        {
            View(viewId).TextSize = $"{size}{(units == ComplexUnitType.Sp ? "sp" : units == ComplexUnitType.Dip ? "dp" : "px")}";
        }

        /// <summary>Sets a text view's size in a unit given as its number.</summary>
        public void SetTextViewTextSize(int viewId, int units, float size)
        {
            SetTextViewTextSize(viewId, (ComplexUnitType)units, size);
        }

        /// <summary>Sets what a click on a view sends.</summary>
        public void SetOnClickPendingIntent(int viewId, PendingIntent pendingIntent)
        {
            View(viewId).Click = pendingIntent;
        }

        /// <summary>
        /// A copy, as the platform takes when the views are handed over.
        /// </summary>
        public RemoteViews Copy()
        {
            // Taken under the lock: the app may still be setting views from another thread, which the platform
            // tolerates when it takes its copy.
            RemoteViews copy = new RemoteViews(PackageName, LayoutId);
            lock (_views)
            {
                foreach (KeyValuePair<int, ViewRecord> pair in _views)
                {
                    copy._views[pair.Key] = pair.Value.Copy();
                }
            }
            return copy;
        }

        /// <summary>
        /// What the widget shows, one line a view, in the order of the layout file shipped next to the app
        /// (Resources/layout/&lt;name&gt;.xml): the layout's own visibility and text, with what the app set over them.
        /// Views inside a gone or invisible view are left out.
        /// </summary>
        public string Describe()
        {
            string layout = Android.Content.Res.Resources.FindName("Layout", LayoutId) ?? $"0x{LayoutId:x}";
            StringBuilder text = new StringBuilder();
            text.AppendLine($"[{layout}]");
            HashSet<int> shown = new HashSet<int>();
            string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "layout", layout + ".xml");
            if (File.Exists(file))
            {
                Walk(XDocument.Load(file).Root, 1, text, shown);
            }
            foreach (KeyValuePair<int, ViewRecord> pair in _views.Where(p => !shown.Contains(p.Key)))
            {
                text.AppendLine($"  {Android.Content.Res.Resources.FindName("Id", pair.Key) ?? pair.Key.ToString()}: {pair.Value}");
            }
            return text.ToString().TrimEnd();
        }

        private void Walk(XElement element, int depth, StringBuilder text, HashSet<int> shown)
        {
            string idText = (string)element.Attribute(AndroidXml + "id");
            string name = idText?.Substring(idText.IndexOf('/') + 1);
            int id = name != null ? Application.Context.Resources.GetIdentifier(name, "id", null) : 0;
            ViewRecord record = id != 0 && _views.TryGetValue(id, out ViewRecord set) ? set : null;
            ViewStates visibility = record?.Visibility ?? ParseVisibility((string)element.Attribute(AndroidXml + "visibility"));
            if (id != 0)
            {
                shown.Add(id);
            }
            if (visibility != ViewStates.Visible)
            {
                foreach (XElement inner in element.Descendants())
                {
                    string innerId = (string)inner.Attribute(AndroidXml + "id");
                    int innerNumber = innerId != null ? Application.Context.Resources.GetIdentifier(innerId.Substring(innerId.IndexOf('/') + 1), "id", null) : 0;
                    shown.Add(innerNumber);
                }
                return;
            }
            string label = record?.Text ?? (string)element.Attribute(AndroidXml + "text");
            List<string> parts = new List<string>();
            if (!string.IsNullOrEmpty(label))
            {
                parts.Add($"\"{label}\"");
            }
            if (record != null)
            {
                parts.AddRange(record.Details());
            }
            if (name != null && (parts.Count > 0 || element.Name.LocalName.EndsWith("Button", StringComparison.Ordinal)))
            {
                text.AppendLine($"{new string(' ', depth * 2)}{name} ({element.Name.LocalName}) {string.Join(" ", parts)}".TrimEnd());
            }
            foreach (XElement child in element.Elements())
            {
                Walk(child, depth + 1, text, shown);
            }
        }

        private static ViewStates ParseVisibility(string value)
        {
            return value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
        }

        private ViewRecord View(int viewId)
        {
            lock (_views)
            {
                if (!_views.TryGetValue(viewId, out ViewRecord record))
                {
                    _views[viewId] = record = new ViewRecord();
                }
                return record;
            }
        }

        /// <summary>
        /// What was set on one view.
        /// </summary>
        public sealed class ViewRecord
        {
            /// <summary>The visibility, if set.</summary>
            public ViewStates? Visibility { get; set; }

            /// <summary>The text, if set.</summary>
            public string Text { get; set; }

            /// <summary>The image, if set.</summary>
            public string Image { get; set; }

            /// <summary>The text colour, if set.</summary>
            public Color? TextColor { get; set; }

            /// <summary>The text size, if set.</summary>
            public string TextSize { get; set; }

            /// <summary>Int setters called, by method name.</summary>
            public Dictionary<string, int> Ints { get; private set; } = new Dictionary<string, int>();

            /// <summary>What a click sends, if set.</summary>
            public PendingIntent Click { get; set; }

            internal ViewRecord Copy()
            {
                ViewRecord copy = (ViewRecord)MemberwiseClone();
                copy.Ints = new Dictionary<string, int>(Ints);
                return copy;
            }

            internal IEnumerable<string> Details()
            {
                if (Image != null)
                {
                    yield return $"image={Image}";
                }
                if (TextColor != null)
                {
                    yield return $"color={TextColor}";
                }
                if (TextSize != null)
                {
                    yield return $"size={TextSize}";
                }
                foreach (KeyValuePair<string, int> pair in Ints)
                {
                    string drawable = Android.Content.Res.Resources.FindName("Drawable", pair.Value);
                    yield return $"{pair.Key}={drawable ?? pair.Value.ToString()}";
                }
                if (Click != null)
                {
                    yield return "[tap]";
                }
            }

            /// <summary>
            /// The record in short.
            /// </summary>
            public override string ToString()
            {
                List<string> parts = new List<string>();
                if (Visibility != null)
                {
                    parts.Add(Visibility.ToString());
                }
                if (Text != null)
                {
                    parts.Add($"\"{Text}\"");
                }
                parts.AddRange(Details());
                return string.Join(" ", parts);
            }
        }
    }

    /// <summary>
    /// A text view; it measures its text with a fixed formula (half the text size per character of the longest line).
    /// </summary>
    public class TextView : Android.Views.View
    {
        private float _textSizePx = 14 * 3f;

        /// <summary>
        /// A text view.
        /// </summary>
        public TextView(Context context) : base(context)
        {
        }

        /// <summary>The text.</summary>
        public string Text { get; set; }

        /// <summary>The typeface.</summary>
        public Typeface Typeface { get; set; }

        /// <summary>The text gravity.</summary>
        public GravityFlags Gravity { get; set; }

        /// <summary>The text colour.</summary>
        public Color TextColor { get; private set; }

        /// <summary>Sets the text.</summary>
        public void SetText(string text, BufferType type)
        {
            Text = text;
        }

        /// <summary>Sets the text size in a unit.</summary>
        public void SetTextSize(ComplexUnitType unit, float size)
        {
            _textSizePx = unit == ComplexUnitType.Px ? size : size * Resources.DisplayMetrics.Density;
        }

        /// <summary>Sets the text colour.</summary>
        public void SetTextColor(Color color)
        {
            TextColor = color;
        }

        /// <summary>
        /// Measures the text: width = ceil(longest line length × text size × 0.5), limited by the width spec.
        /// </summary>
        protected override int MeasureWidth(int widthMeasureSpec)
        {
            int longest = (Text ?? string.Empty).Split('\n').Max(l => l.Length);
            int width = (int)Math.Ceiling(longest * _textSizePx * 0.5f);
            return Limit(width, widthMeasureSpec);
        }

        /// <summary>
        /// Text buffer kinds.
        /// </summary>
        public enum BufferType
        {
            /// <summary>Plain text.</summary>
            Normal
        }
    }

    /// <summary>
    /// A button.
    /// </summary>
    public class Button : TextView
    {
        /// <summary>A button.</summary>
        public Button(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// An editable text view.
    /// </summary>
    public class EditText : TextView
    {
        /// <summary>An editable text view.</summary>
        public EditText(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// A button with a checked state.
    /// </summary>
    public abstract class CompoundButton : Button
    {
        private bool _checked;

        /// <summary>A compound button.</summary>
        protected CompoundButton(Context context) : base(context)
        {
        }

        /// <summary>Raised when the checked state changes.</summary>
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>Whether it is checked.</summary>
        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                }
            }
        }

        /// <summary>Whether it reacts to clicks.</summary>
        public bool Clickable { get; set; } = true;

        /// <summary>The button drawable.</summary>
        public Android.Graphics.Drawables.Drawable ButtonDrawable { get; private set; }

        /// <summary>Sets the button drawable.</summary>
        public void SetButtonDrawable(Android.Graphics.Drawables.Drawable drawable)
        {
            ButtonDrawable = drawable;
        }

        /// <summary>
        /// The checked state change.
        /// </summary>
        public class CheckedChangeEventArgs : EventArgs
        {
            /// <summary>The change.</summary>
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            /// <summary>The new state.</summary>
            public bool IsChecked { get; }
        }
    }

    /// <summary>
    /// A radio button.
    /// </summary>
    public class RadioButton : CompoundButton
    {
        /// <summary>A radio button.</summary>
        public RadioButton(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// A progress bar.
    /// </summary>
    public class ProgressBar : Android.Views.View
    {
        /// <summary>A progress bar.</summary>
        public ProgressBar(Context context) : base(context)
        {
        }

        /// <summary>The drawable of the bar.</summary>
        public Android.Graphics.Drawables.Drawable ProgressDrawable { get; set; }
    }

    /// <summary>
    /// A search field.
    /// </summary>
    public class SearchView : Android.Views.ViewGroup
    {
        /// <summary>A search field.</summary>
        public SearchView(Context context) : base(context)
        {
        }
    }
}
