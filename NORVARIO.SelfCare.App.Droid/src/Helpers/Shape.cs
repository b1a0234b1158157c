/*
 * Custom Android view that draws a circle or a trapezoid described by a CyvotorShapeView, which
 * must be assigned before the first draw. OnDraw hands off to HandleShapeDraw, which builds the
 * geometry for the current ShapeType and passes a drawing callback to HandleStandardDraw. That
 * method runs the callback with a fill paint and then with a stroke paint. Padding and stroke
 * width are scaled into pixels by the density given to the constructor.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using NORVARIO.SelfCare.App.CustomControls;
using Xamarin.Forms.Platform.Android;

namespace NORVARIO.SelfCare.App.Droid.Helpers
{
    public class Shape : View
    {
        private readonly float _density;

        private const double TrapezoidAngle = 60;

        public CyvotorShapeView ShapeView { get; set; }

        /// <summary>
        /// Width and Height hide the base values and subtract padding in pixels: with density 2 and
        /// horizontal padding 10, a 200 px view reports 180.
        /// </summary>
        public new int Width => base.Width - (int)Resize(ShapeView.Padding.HorizontalThickness);

        public new int Height => base.Height - (int)Resize(ShapeView.Padding.VerticalThickness);

        public Shape(float density, Context context) : base(context)
        {
            _density = density;
        }

        public Shape(float density, Context context, IAttributeSet attributes) : base(context, attributes)
        {
            _density = density;
        }

        public Shape(float density, Context context, IAttributeSet attributes, int defStyle) : base(context, attributes, defStyle)
        {
            _density = density;
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            HandleShapeDraw(canvas);
        }

        protected virtual void HandleShapeDraw(Canvas canvas)
        {
            var x = Resize(ShapeView.Padding.Left);
            var y = Resize(ShapeView.Padding.Top);

            switch (ShapeView.ShapeType)
            {
                case ShapeType.Circle:
                    HandleStandardDraw(canvas, p =>
                    {
                        // The radius comes from Width alone, so on a non-square area the circle is
                        // centred but sized by the width.
                        canvas.DrawCircle(x + Width / 2f, y + Height / 2f, Width / 2f, p);
                    });
                    break;
                case ShapeType.Trapezoid:
                    // This is the horizontal inset of the top edge for 60-degree base angles:
                    // Height 100 gives 100 / tan(60°) ≈ 57.7 px on each side.
                    var difference = Height / Math.Tan(Java.Lang.Math
                        .ToRadians(TrapezoidAngle));

                    var path = new Path();
                    // The path runs from bottom-left to the inset top-left, then to the inset
                    // top-right and bottom-right, and closes back along the base.
                    path.MoveTo(x, y + Height);
                    path.LineTo((float)(x + difference), y);
                    path.LineTo((float)(x + Width - difference), y);
                    path.LineTo(x + Width, y + Height);
                    path.Close();

                    HandleStandardDraw(canvas, p =>
                    {
                        canvas.DrawPath(path, p);
                    });
                    break;
                default:
                    // Any other ShapeType value throws, so new shape types need a case here.
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected virtual void HandleStandardDraw(Canvas canvas, Action<Paint> drawShape, float? lineWidth = null,
            bool drawFill = true)
        {
            var paint = new Paint(PaintFlags.AntiAlias)
            {
                StrokeWidth = Resize(lineWidth ?? ShapeView.StrokeWidth),
                StrokeCap = Paint.Cap.Round,
                Color = ShapeView.StrokeColor.ToAndroid()
            };
            paint.SetStyle(Paint.Style.Stroke);

            var fillPaint = new Paint();
            fillPaint.SetStyle(Paint.Style.Fill);
            fillPaint.Color = ShapeView.Color.ToAndroid();

            // Fill is painted first so that the stroke lands on top of it and stays visible.
            if (drawFill)
            {
                drawShape(fillPaint);
            }

            drawShape(paint);
        }

        /// <summary>
        /// All padding and stroke values go through this multiplication by density before they
        /// reach the canvas.
        /// </summary>
        private float Resize(float input) => input * _density;

        private float Resize(double input) => Resize((float)input);
    }
}
