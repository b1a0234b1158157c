// Stand-in for Android.Graphics and Android.Graphics.Drawables of Mono.Android (not served here): written from the
// Android head's callers. Bitmaps keep their size and a list of what was drawn on them; nothing is rasterised.
using System;
using System.Collections.Generic;

namespace Android.Graphics
{
    /// <summary>
    /// An ARGB colour.
    /// </summary>
    public struct Color
    {
        /// <summary>A colour from red, green and blue (opaque).</summary>
        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        /// <summary>A colour from red, green, blue and alpha.</summary>
        public Color(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        /// <summary>Alpha.</summary>
        public byte A { get; }

        /// <summary>Red.</summary>
        public byte R { get; }

        /// <summary>Green.</summary>
        public byte G { get; }

        /// <summary>Blue.</summary>
        public byte B { get; }

        /// <summary>White.</summary>
        public static Color White => new Color(255, 255, 255);

        /// <summary>Transparent.</summary>
        public static Color Transparent => new Color(0, 0, 0, 0);

        /// <summary>An opaque colour from red, green and blue.</summary>
        public static Color Rgb(int red, int green, int blue)
        {
            return new Color(red, green, blue);
        }

        /// <summary>The colour as #AARRGGBB.</summary>
        public override string ToString()
        {
            return $"#{A:X2}{R:X2}{G:X2}{B:X2}";
        }
    }

    /// <summary>
    /// Paint flags.
    /// </summary>
    [Flags]
    public enum PaintFlags
    {
        /// <summary>Smooth edges.</summary>
        AntiAlias = 1
    }

    /// <summary>
    /// Typeface styles.
    /// </summary>
    public enum TypefaceStyle
    {
        /// <summary>Normal.</summary>
        Normal = 0
    }

    /// <summary>
    /// How to draw.
    /// </summary>
    public class Paint : Java.Lang.Object
    {
        /// <summary>A paint.</summary>
        public Paint()
        {
        }

        /// <summary>A paint with flags.</summary>
        public Paint(PaintFlags flags)
        {
            AntiAlias = (flags & PaintFlags.AntiAlias) != 0;
        }

        /// <summary>Smooth edges.</summary>
        public bool AntiAlias { get; set; }

        /// <summary>Line width.</summary>
        public float StrokeWidth { get; set; }

        /// <summary>Colour.</summary>
        public Color Color { get; set; }

        /// <summary>Line ends.</summary>
        public Cap StrokeCap { get; set; }

        /// <summary>Fill or stroke.</summary>
        public Style PaintStyle { get; private set; } = Style.Fill;

        /// <summary>Sets fill or stroke.</summary>
        public void SetStyle(Style style)
        {
            PaintStyle = style;
        }

        /// <summary>
        /// Fill or stroke.
        /// </summary>
        public sealed class Style : Java.Lang.Object
        {
            private readonly string _name;

            private Style(string name)
            {
                _name = name;
            }

            /// <summary>Fill.</summary>
            public static Style Fill { get; } = new Style("fill");

            /// <summary>Stroke.</summary>
            public static Style Stroke { get; } = new Style("stroke");

            /// <summary>The name.</summary>
            public override string ToString()
            {
                return _name;
            }
        }

        /// <summary>
        /// Line ends.
        /// </summary>
        public sealed class Cap : Java.Lang.Object
        {
            private Cap()
            {
            }

            /// <summary>Round ends.</summary>
            public static Cap Round { get; } = new Cap();
        }
    }

    /// <summary>
    /// A bitmap: its size and what was drawn on it.
    /// </summary>
    public class Bitmap : Java.Lang.Object
    {
        private Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>The width.</summary>
        public int Width { get; }

        /// <summary>The height.</summary>
        public int Height { get; }

        /// <summary>What was drawn, in order.</summary>
        public List<string> Drawn { get; } = new List<string>();

        /// <summary>A bitmap of a size.</summary>
        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            return new Bitmap(width, height);
        }

        /// <summary>The bitmap in short.</summary>
        public override string ToString()
        {
            return $"{Width}x{Height}" + (Drawn.Count > 0 ? "(" + string.Join(",", Drawn) + ")" : string.Empty);
        }

        /// <summary>
        /// Pixel formats.
        /// </summary>
        public sealed class Config : Java.Lang.Object
        {
            private Config()
            {
            }

            /// <summary>32-bit ARGB.</summary>
            public static Config Argb8888 { get; } = new Config();
        }
    }

    /// <summary>
    /// Draws on a bitmap (records the shapes).
    /// </summary>
    public class Canvas : Java.Lang.Object
    {
        private readonly Bitmap _bitmap;

        /// <summary>A canvas on a bitmap.</summary>
        public Canvas(Bitmap bitmap)
        {
            _bitmap = bitmap;
        }

        /// <summary>Draws an oval.</summary>
        public void DrawOval(RectF oval, Paint paint)
        {
            _bitmap?.Drawn.Add($"{paint.PaintStyle} oval {paint.Color}");
        }

        /// <summary>Draws a circle.</summary>
        public void DrawCircle(float cx, float cy, float radius, Paint paint)
        {
            _bitmap?.Drawn.Add($"{paint.PaintStyle} circle {paint.Color}");
        }

        /// <summary>Draws a path.</summary>
        public void DrawPath(Path path, Paint paint)
        {
            _bitmap?.Drawn.Add($"{paint.PaintStyle} path {paint.Color}");
        }
    }

    /// <summary>
    /// A rectangle.
    /// </summary>
    public class RectF : Java.Lang.Object
    {
        /// <summary>A rectangle by its edges.</summary>
        public RectF(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        /// <summary>Left.</summary>
        public float Left { get; }

        /// <summary>Top.</summary>
        public float Top { get; }

        /// <summary>Right.</summary>
        public float Right { get; }

        /// <summary>Bottom.</summary>
        public float Bottom { get; }
    }

    /// <summary>
    /// A path of lines.
    /// </summary>
    public class Path : Java.Lang.Object
    {
        /// <summary>Moves the pen.</summary>
        public void MoveTo(float x, float y)
        {
        }

        /// <summary>Draws a line.</summary>
        public void LineTo(float x, float y)
        {
        }

        /// <summary>Closes the path.</summary>
        public void Close()
        {
        }
    }

    /// <summary>
    /// A font.
    /// </summary>
    public class Typeface : Java.Lang.Object
    {
        private Typeface(string family)
        {
            Family = family;
        }

        /// <summary>The family name.</summary>
        public string Family { get; }

        /// <summary>The default font.</summary>
        public static Typeface Default { get; } = new Typeface("sans-serif");

        /// <summary>A font by family name.</summary>
        public static Typeface Create(string familyName, TypefaceStyle style)
        {
            return new Typeface(familyName);
        }
    }

    /// <summary>
    /// Reads images.
    /// </summary>
    public static class BitmapFactory
    {
        /// <summary>
        /// Reads an image; with InJustDecodeBounds only its size is read (PNG and JPEG headers), into the options.
        /// The size is -1 when the data is no image the stand-in reads.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            int width = -1;
            int height = -1;
            if (length >= 24 && data[offset] == 0x89 && data[offset + 1] == (byte)'P' && data[offset + 2] == (byte)'N' && data[offset + 3] == (byte)'G')
            {
                width = BigEndian(data, offset + 16);
                height = BigEndian(data, offset + 20);
            }
            else if (length >= 4 && data[offset] == 0xFF && data[offset + 1] == 0xD8)
            {
                int i = offset + 2;
                while (i + 9 < offset + length && data[i] == 0xFF)
                {
                    byte marker = data[i + 1];
                    int size = (data[i + 2] << 8) | data[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        height = (data[i + 5] << 8) | data[i + 6];
                        width = (data[i + 7] << 8) | data[i + 8];
                        break;
                    }
                    i += 2 + size;
                }
            }
            if (opts != null)
            {
                opts.OutWidth = width;
                opts.OutHeight = height;
                if (opts.InJustDecodeBounds)
                {
                    return null;
                }
            }
            return width > 0 ? Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888) : null;
        }

        private static int BigEndian(byte[] data, int index)
        {
            return (data[index] << 24) | (data[index + 1] << 16) | (data[index + 2] << 8) | data[index + 3];
        }

        /// <summary>
        /// Read options and results.
        /// </summary>
        public class Options : Java.Lang.Object
        {
            /// <summary>Read only the size.</summary>
            public bool InJustDecodeBounds { get; set; }

            /// <summary>The width read.</summary>
            public int OutWidth { get; set; }

            /// <summary>The height read.</summary>
            public int OutHeight { get; set; }
        }
    }

    /// <summary>
    /// A colour filter.
    /// </summary>
    public class ColorFilter : Java.Lang.Object
    {
        /// <summary>A filter of a colour and a mode.</summary>
        public ColorFilter(Color color, string mode)
        {
            Color = color;
            Mode = mode;
        }

        /// <summary>The colour.</summary>
        public Color Color { get; }

        /// <summary>The blend mode.</summary>
        public string Mode { get; }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>
    /// Something drawable (a resource, a background).
    /// </summary>
    public class Drawable : Java.Lang.Object
    {
        /// <summary>A drawable.</summary>
        public Drawable()
        {
        }

        /// <summary>A drawable resource by id.</summary>
        public Drawable(int resourceId)
        {
            ResourceId = resourceId;
        }

        /// <summary>The resource id, 0 when none.</summary>
        public int ResourceId { get; }

        /// <summary>The colour filter.</summary>
        public ColorFilter ColorFilter { get; private set; }

        /// <summary>Sets the colour filter.</summary>
        public void SetColorFilter(ColorFilter colorFilter)
        {
            ColorFilter = colorFilter;
        }
    }
}
