/*
 * Extends BoxView with bindable shape type, stroke colour, stroke width and padding values.
 * ShapeType defaults to Circle, StrokeColor to Color.Default and StrokeWidth to 1. The class
 * stores these values but never reads them itself.
 */
using Xamarin.Forms;
using BoxView = Xamarin.Forms.BoxView;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorShapeView : BoxView
    {
        /// <summary>
        /// Default Circle. The dots in CyvotorSlimProgressBar rely on this default, because they never
        /// set ShapeType.
        /// </summary>
        public static readonly BindableProperty ShapeTypeProperty =
            BindableProperty.Create("ShapeType", typeof(ShapeType), typeof(CyvotorShapeView), ShapeType.Circle, BindingMode.TwoWay);

        /// <summary>
        /// StrokeWidth is bindable as a float, not the double used for most Xamarin.Forms sizes, so
        /// its wrapper casts GetValue to float. CyvotorSlimProgressBar sets it to 0 on each of its
        /// dots.
        /// </summary>
        public static readonly BindableProperty StrokeColorProperty =
            BindableProperty.Create("StrokeColor", typeof(Color), typeof(CyvotorShapeView), Color.Default, BindingMode.TwoWay);

        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create("StrokeWidth", typeof(float), typeof(CyvotorShapeView), 1f, BindingMode.TwoWay);

        /// <summary>
        /// Padding is a bindable property of this class, declared with new. It defaults to zero on
        /// all sides.
        /// </summary>
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(CyvotorShapeView), new Thickness(), BindingMode.TwoWay);
        public ShapeType ShapeType
        {
            get { return (ShapeType)GetValue(ShapeTypeProperty); }
            set { SetValue(ShapeTypeProperty, value); }
        }
        public Color StrokeColor
        {
            get { return (Color)GetValue(StrokeColorProperty); }
            set { SetValue(StrokeColorProperty, value); }
        }
        public float StrokeWidth
        {
            get { return (float)GetValue(StrokeWidthProperty); }
            set { SetValue(StrokeWidthProperty, value); }
        }

        public new Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
    }
}
