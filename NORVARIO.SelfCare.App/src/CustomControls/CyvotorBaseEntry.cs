/*
 * Extends the Xamarin.Forms Entry with bindable properties for colours, error display, border,
 * hint layout, vertical centring, iOS padding and an OTP flag, plus one plain IsActive property.
 * The class only stores these values and declares no behaviour of its own, so any visual effect
 * depends on code that reads them. Every colour defaults to default(Color), the booleans default
 * to false except HasBorder, HintTextIconScale defaults to 1 and IosPadding to 0.
 */
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorBaseEntry : Entry
    {
        /// <summary>
        /// Bindable backing store for FocusedColor; OneWay, so a binding only pushes values into
        /// the control and never reads them back.
        /// </summary>
        public static BindableProperty FocusedColorProperty =
            BindableProperty.Create(propertyName: nameof(FocusedColor), returnType: typeof(Color),
                declaringType: typeof(CyvotorBaseEntry), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);

        public Color FocusedColor
        {
            get => (Color)GetValue(FocusedColorProperty);
            set => SetValue(FocusedColorProperty, value);
        }

        /// <summary>
        /// Bindable backing store for EntryColor, defaulting to default(Color) until a style or
        /// binding sets it.
        /// </summary>
        public static BindableProperty EntryColorProperty =
            BindableProperty.Create(propertyName: nameof(EntryColor), returnType: typeof(Color),
                declaringType: typeof(CyvotorBaseEntry), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);

        public Color EntryColor
        {
            get => (Color)GetValue(EntryColorProperty);
            set => SetValue(EntryColorProperty, value);
        }

        /// <summary>
        /// Bindable backing store for ErrorColor, stored here and not read anywhere in this class.
        /// </summary>
        public static BindableProperty ErrorColorProperty =
            BindableProperty.Create(propertyName: nameof(ErrorColor), returnType: typeof(Color),
                declaringType: typeof(CyvotorBaseEntry), defaultValue: default(Color), defaultBindingMode: BindingMode.OneWay);

        public Color ErrorColor
        {
            get => (Color)GetValue(ErrorColorProperty);
            set => SetValue(ErrorColorProperty, value);
        }
        
        /// <summary>
        /// ShowError is the only property here declared TwoWay, so a value set on the control is
        /// written back to the bound source.
        /// </summary>
        public static BindableProperty ShowErrorProperty =
            BindableProperty.Create(propertyName: nameof(ShowError), returnType: typeof(bool),
                declaringType: typeof(CyvotorBaseEntry), defaultValue: false, defaultBindingMode: BindingMode.TwoWay);

        public bool ShowError
        {
            get => (bool)GetValue(ShowErrorProperty);
            set => SetValue(ShowErrorProperty, value);
        }

        /// <summary>
        /// HasBorder defaults to true, unlike the other flags, so an entry keeps its border unless
        /// this is set to false.
        /// </summary>
        public static BindableProperty HasBorderProperty =
            BindableProperty.Create(propertyName: nameof(HasBorder), returnType: typeof(bool),
                declaringType: typeof(CyvotorBaseEntry), defaultValue: true, defaultBindingMode: BindingMode.OneWay);

        public bool HasBorder
        {
            get => (bool)GetValue(HasBorderProperty);
            set => SetValue(HasBorderProperty, value);
        }

        public static BindableProperty HintAlignBottomProperty =
            BindableProperty.Create(propertyName: nameof(HintAlignBottom), returnType: typeof(bool),
                declaringType: typeof(CyvotorBaseEntry), defaultValue: false, defaultBindingMode: BindingMode.OneWay);

        public bool HintAlignBottom
        {
            get => (bool)GetValue(HintAlignBottomProperty);
            set => SetValue(HintAlignBottomProperty, value);
        }

        /// <summary>
        /// Scale factor that defaults to 1 (1D), stored as a double.
        /// </summary>
        public static BindableProperty HintTextIconScaleProperty =
            BindableProperty.Create(propertyName: nameof(HintTextIconScale), returnType: typeof(double),
                declaringType: typeof(CyvotorBaseEntry), defaultValue: 1D, defaultBindingMode: BindingMode.OneWay);

        public double HintTextIconScale
        {
            get => (double)GetValue(HintTextIconScaleProperty);
            set => SetValue(HintTextIconScaleProperty, value);
        }

        public static BindableProperty CenterVerticalProperty =
            BindableProperty.Create(propertyName: nameof(CenterVertical), returnType: typeof(bool),
                declaringType: typeof(CyvotorBaseEntry), defaultValue: false, defaultBindingMode: BindingMode.OneWay);

        public bool CenterVertical
        {
            get => (bool)GetValue(CenterVerticalProperty);
            set => SetValue(CenterVerticalProperty, value);
        }

        /// <summary>
        /// Padding value that defaults to 0.0; it is stored as a double even though it carries an
        /// iOS-specific name.
        /// </summary>
        public static BindableProperty IosPaddingProperty =
            BindableProperty.Create(propertyName: nameof(IosPadding), returnType: typeof(double),
                declaringType: typeof(CyvotorBaseEntry), defaultValue: 0.0, defaultBindingMode: BindingMode.OneWay);

        public double IosPadding
        {
            get => (double)GetValue(IosPaddingProperty);
            set => SetValue(IosPaddingProperty, value);
        }

        /// <summary>
        /// Marks the entry as an OTP field; it defaults to false and this class does not act on it.
        /// </summary>
        public static BindableProperty IsOtpProperty =
            BindableProperty.Create(propertyName: nameof(IsOtp), returnType: typeof(bool),
                declaringType: typeof(CyvotorBaseEntry), defaultValue: false, defaultBindingMode: BindingMode.OneWay);

        public bool IsOtp
        {
            get => (bool)GetValue(IsOtpProperty);
            set => SetValue(IsOtpProperty, value);
        }
        /// <summary>
        /// Plain CLR auto-property with no bindable backing, so setting it raises no
        /// property-changed notification and it cannot be a binding target.
        /// </summary>
        public bool IsActive { get; set; }
    }
}
