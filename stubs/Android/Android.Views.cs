// Stand-in for Android.Views of Mono.Android (not served here): written from the Android head's callers.
// Views hold their state; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    /// <summary>
    /// View visibility.
    /// </summary>
    public enum ViewStates
    {
        /// <summary>Shown.</summary>
        Visible = 0,
        /// <summary>Hidden, keeping its space.</summary>
        Invisible = 4,
        /// <summary>Hidden, taking no space.</summary>
        Gone = 8
    }

    /// <summary>
    /// Gravity.
    /// </summary>
    [Flags]
    public enum GravityFlags
    {
        /// <summary>Left.</summary>
        Left = 0x3,
        /// <summary>Vertically centred.</summary>
        CenterVertical = 0x10,
        /// <summary>Bottom.</summary>
        Bottom = 0x50
    }

    /// <summary>
    /// Measure spec modes.
    /// </summary>
    public enum MeasureSpecMode
    {
        /// <summary>No limit.</summary>
        Unspecified = 0,
        /// <summary>Exactly the size.</summary>
        Exactly = 0x40000000,
        /// <summary>At most the size.</summary>
        AtMost = int.MinValue
    }

    /// <summary>
    /// Attributes from a layout file.
    /// </summary>
    public interface IAttributeSet
    {
    }

    /// <summary>
    /// A view: it holds its state; nothing is drawn.
    /// </summary>
    public class View : Java.Lang.Object
    {
        /// <summary>A view.</summary>
        public View(Context context)
        {
            Context = context;
        }

        /// <summary>A view from layout attributes.</summary>
        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        /// <summary>A view from layout attributes and a style.</summary>
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        /// <summary>The context.</summary>
        public Context Context { get; }

        /// <summary>The resources.</summary>
        public Android.Content.Res.Resources Resources => (Context ?? Android.App.Application.Context).Resources;

        /// <summary>The view id.</summary>
        public int Id { get; set; }

        /// <summary>The width in pixels.</summary>
        public int Width { get; set; }

        /// <summary>The height in pixels.</summary>
        public int Height { get; set; }

        /// <summary>The background.</summary>
        public Drawable Background { get; set; } = new Drawable();

        /// <summary>The background colour.</summary>
        public Color BackgroundColor { get; private set; }

        /// <summary>Whether the view has focus.</summary>
        public bool IsFocused { get; set; }

        /// <summary>The measured width.</summary>
        public int MeasuredWidth { get; private set; }

        /// <summary>The measured height.</summary>
        public int MeasuredHeight { get; private set; }

        /// <summary>The x position.</summary>
        public float GetX()
        {
            return 0f;
        }

        /// <summary>The y position.</summary>
        public float GetY()
        {
            return 0f;
        }

        /// <summary>Sets the background colour.</summary>
        public void SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
        }

        /// <summary>This view or a view inside it with the id, or null.</summary>
        public virtual View FindViewById(int id)
        {
            return Id == id ? this : null;
        }

        /// <summary>Measures the view.</summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            MeasuredWidth = MeasureWidth(widthMeasureSpec);
            MeasuredHeight = Limit(0, heightMeasureSpec);
        }

        /// <summary>The width the view wants for a spec.</summary>
        protected virtual int MeasureWidth(int widthMeasureSpec)
        {
            return Limit(0, widthMeasureSpec);
        }

        /// <summary>A wanted size limited by a spec.</summary>
        protected static int Limit(int wanted, int measureSpec)
        {
            MeasureSpecMode mode = (MeasureSpecMode)(measureSpec & unchecked((int)0xC0000000));
            int size = measureSpec & 0x3FFFFFFF;
            return mode == MeasureSpecMode.Exactly ? size : mode == MeasureSpecMode.AtMost ? Math.Min(wanted, size) : wanted;
        }

        /// <summary>Draws the view (nothing is drawn on the stand-in phone).</summary>
        protected virtual void OnDraw(Canvas canvas)
        {
        }

        /// <summary>
        /// Measure specs.
        /// </summary>
        public static class MeasureSpec
        {
            /// <summary>A spec of a size and a mode.</summary>
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
            {
                return (size & 0x3FFFFFFF) | (int)mode;
            }
        }
    }

    /// <summary>
    /// A view holding views.
    /// </summary>
    public class ViewGroup : View
    {
        private readonly List<View> _children = new List<View>();

        /// <summary>A view group.</summary>
        public ViewGroup(Context context) : base(context)
        {
        }

        /// <summary>Adds a view.</summary>
        public void AddView(View child)
        {
            _children.Add(child);
        }

        /// <summary>This view or a view inside it with the id, or null.</summary>
        public override View FindViewById(int id)
        {
            if (Id == id)
            {
                return this;
            }
            foreach (View child in _children)
            {
                View found = child.FindViewById(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
