/*
 * Extends Grid with bindable fill colour, border radius, border colour and border width values.
 * The class only stores these four values; nothing in it reads them or draws with them.
 */
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorRoundedLayout : Grid
    {
        public static readonly BindableProperty FillColorProperty =
            BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(CyvotorRoundedLayout), new Color(),
                BindingMode.TwoWay);

        /// <summary>
        /// BorderRadius and BorderWidth are doubles that start at 0 until they are set.
        /// </summary>
        public static readonly BindableProperty BorderRadiusProperty =
            BindableProperty.Create(nameof(BorderRadius), typeof(double), typeof(CyvotorRoundedLayout), default(double),
                BindingMode.TwoWay);

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(CyvotorRoundedLayout), new Color(),
                BindingMode.TwoWay);

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(CyvotorRoundedLayout), default(double),
                BindingMode.TwoWay);

        /// <summary>
        /// All four properties default to TwoWay, so a binding that gives no Mode writes changes
        /// back to its source.
        /// </summary>
        public Color FillColor
        {
            get { return (Color)GetValue(FillColorProperty); }
            set { SetValue(FillColorProperty, value); }
        }

        public double BorderRadius
        {
            get { return (double)GetValue(BorderRadiusProperty); }
            set { SetValue(BorderRadiusProperty, value); }
        }

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }
    }
}
