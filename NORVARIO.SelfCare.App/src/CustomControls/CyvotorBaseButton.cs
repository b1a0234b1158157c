/*
 * Composes a button from an AbsoluteLayout that stacks three children: a rounded BoxView acting as
 * a shadow, an inner Button, and an optional glyph Label drawn on top. Each bindable property on
 * the outer control mirrors a property of an inner view. The constructor copies the current values
 * once, and OnPropertyChanged forwards each later change to the matching inner view. The glyph
 * label is created lazily, once both GlyphIcon and GlyphFont are non-null, by whichever of the two
 * is set second. When the inner button is a CyvotorButton, its enabled-change event drives the
 * glyph's alpha.
 */
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;
using System.Windows.Input;
using Xamarin.Forms;
using EventArgs = NORVARIO.SelfCare.App.Helpers.EventArgs<bool>;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorBaseButton : AbsoluteLayout
    {
        /// <summary>
        /// Added to Children first, so it sits underneath the button; only the strip that the
        /// button's margins leave uncovered is visible.
        /// </summary>
        private BoxView _shadowBox;
        /// <summary>
        /// Either a plain Button or a CyvotorButton, chosen once in the constructor; every
        /// forwarded property in OnPropertyChanged goes to this instance.
        /// </summary>
        private Button _button;
        /// <summary>
        /// Stays null until AddGlyphIcon runs, so every handler that touches it checks for null
        /// first.
        /// </summary>
        private Label _imageLabel;

        /// <summary>
        /// The empty-string default is what the inner button receives at construction; unlike the
        /// other properties here, its binding mode is OneWay.
        /// </summary>
        public static BindableProperty TextProperty = BindableProperty.Create("Text",
            typeof(string),
            typeof(CyvotorBaseButton),
            string.Empty,
            BindingMode.OneWay);
        
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        
        public static BindableProperty TextColorProperty = BindableProperty.Create("TextColor",
            typeof(Color),
            typeof(CyvotorBaseButton),
            Color.Black,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        public static BindableProperty ShadowColorProperty = BindableProperty.Create("ShadowColor",
            typeof(Color),
            typeof(CyvotorBaseButton),
            Color.Gray,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public Color ShadowColor
        {
            get => (Color)GetValue(ShadowColorProperty);
            set => SetValue(ShadowColorProperty, value);
        }
        
        /// <summary>
        /// Applied to both the shadow box and the inner button, so their outlines keep the same
        /// rounding.
        /// </summary>
        public static BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius",
            typeof(int),
            typeof(CyvotorBaseButton),
            null,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public int CornerRadius
        {
            get => (int)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
        
        public static BindableProperty FontFamilyProperty = BindableProperty.Create("FontFamily",
            typeof(string),
            typeof(CyvotorBaseButton),
            null,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }
        
        public static BindableProperty FontSizeProperty = BindableProperty.Create("FontSize",
            typeof(int),
            typeof(CyvotorBaseButton),
            null,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public int FontSize
        {
            get => (int)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }
        
        public static BindableProperty BorderWidthProperty = BindableProperty.Create("BorderWidth",
            typeof(int),
            typeof(CyvotorBaseButton),
            null,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public int BorderWidth
        {
            get => (int)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }
        
        /// <summary>
        /// The constructor does not copy this value, so the inner button keeps its own border
        /// colour until BorderColor is set and forwarded by OnPropertyChanged.
        /// </summary>
        public static BindableProperty BorderColorProperty = BindableProperty.Create("BorderColor",
            typeof(Color),
            typeof(CyvotorBaseButton),
            Color.Gray,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        /// <summary>
        /// Its value is forwarded to the inner button rather than painted behind the layout; with a
        /// CyvotorButton inside, the next enabled change replaces that background with the
        /// application resource colours.
        /// </summary>
        public static BindableProperty BackgroundColorProperty = BindableProperty.Create("BackgroundColor",
            typeof(Color),
            typeof(CyvotorBaseButton),
            Color.Gray,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public Color BackgroundColor
        {
            get => (Color)GetValue(BackgroundColorProperty);
            set => SetValue(BackgroundColorProperty, value);
        }
        
        /// <summary>
        /// Handed straight to the inner button, so tapping the inner button executes it with
        /// CommandParameter.
        /// </summary>
        public static BindableProperty CommandProperty = BindableProperty.Create("Command",
            typeof(ICommand),
            typeof(CyvotorBaseButton),
            null,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }
        
        public static BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter",
            typeof(object),
            typeof(CyvotorBaseButton),
            null,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// GlyphIcon and GlyphFont together gate creation of the glyph label; neither one alone
        /// creates it.
        /// </summary>
        public static BindableProperty GlyphIconProperty = BindableProperty.Create("GlyphIcon",
            typeof(string),
            typeof(CyvotorBaseButton),
            null,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public string GlyphIcon
        {
            get => (string)GetValue(GlyphIconProperty);
            set => SetValue(GlyphIconProperty, value);
        }
        
        public static BindableProperty GlyphFontProperty = BindableProperty.Create("GlyphFont",
            typeof(string),
            typeof(CyvotorBaseButton),
            null,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public string GlyphFont
        {
            get => (string)GetValue(GlyphFontProperty);
            set => SetValue(GlyphFontProperty, value);
        }
        
        /// <summary>
        /// Applied at full alpha whenever it changes, whatever the button's current enabled state;
        /// only an enabled-change event applies the half-alpha variant.
        /// </summary>
        public static BindableProperty GlyphColorProperty = BindableProperty.Create("GlyphColor",
            typeof(Color),
            typeof(CyvotorBaseButton),
            Color.Black,
            BindingMode.TwoWay,
            propertyChanged: null);
        
        public Color GlyphColor
        {
            get => (Color)GetValue(GlyphColorProperty);
            set => SetValue(GlyphColorProperty, value);
        }

        /// <summary>
        /// The inner views are built from the property values current at construction, which are
        /// the defaults. Values set later, from XAML or bindings, reach them only through
        /// OnPropertyChanged. useCustomButton selects CyvotorButton, which is the only inner button
        /// that raises the enabled-change event used to fade the glyph.
        /// </summary>
        public CyvotorBaseButton(bool useCustomButton)
        {
            // The shadow's 10-unit top margin, set against the button's margin of -5 at the top
            // and 5 at the bottom, leaves the bottom 5 units of the shadow showing beneath the
            // button.
            _shadowBox = new BoxView()
            {
                BackgroundColor = ShadowColor,
                CornerRadius = CornerRadius,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill,
                Margin = new Thickness(0, 10, 0, 0),
                MinimumHeightRequest = 20,
            };
            // With AbsoluteLayoutFlags.All, the bounds (0, 0, 1, 1) are proportional, so the view
            // fills the whole layout before its margin is applied.
            AbsoluteLayout.SetLayoutFlags(_shadowBox, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(_shadowBox, new Rectangle(0, 0, 1, 1));

            // Only the CyvotorButton branch subscribes to an enabled-change event; both branches
            // otherwise build the button with the same settings.
            if (useCustomButton)
            {
                _button = new CyvotorButton()
                {
                    Text = Text,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    CornerRadius = CornerRadius,
                    TextColor = TextColor,
                    BackgroundColor = BackgroundColor,
                    FontFamily = FontFamily,
                    FontSize = FontSize,
                    BorderWidth = BorderWidth,
                    Margin = new Thickness(0, -5, 0, 5),
                    Command = Command,
                    CommandParameter = CommandParameter
                };

                ((CyvotorButton)_button).IsEnabledChangedEvent += CyvotorBaseButton_IsEnabledChangedEvent;
            }
            else
            {
                _button = new Button()
                {
                    Text = Text,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Fill,
                    CornerRadius = CornerRadius,
                    TextColor = TextColor,
                    BackgroundColor = BackgroundColor,
                    FontFamily = FontFamily,
                    FontSize = FontSize,
                    BorderWidth = BorderWidth,
                    Margin = new Thickness(0, -5, 0, 5),
                    Command = Command,
                    CommandParameter = CommandParameter
                };
            }

            // Same full-size proportional bounds as the shadow. The -5 top and 5 bottom margins
            // shift the button up by 5 so that the shadow shows below it.
            AbsoluteLayout.SetLayoutFlags(_button, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(_button, new Rectangle(0, 0, 1, 1));

            // Child order sets the drawing order: the shadow is drawn first, then the button, and
            // AddGlyphIcon later appends the label above both.
            Children.Add(_shadowBox);
            Children.Add(_button);

            // Both glyph properties default to null, so this normally fails during construction,
            // and the glyph is instead created from OnPropertyChanged once both values arrive.
            if (GlyphIcon != null && GlyphFont != null)
                AddGlyphIcon();
        }

        /// <summary>
        /// Only CyvotorButton raises this. When disabled, the glyph keeps its RGB at half alpha, so
        /// opaque black becomes (0,0,0,0.5). A glyph created while the button is already disabled
        /// stays at full GlyphColor until the next enabled change.
        /// </summary>
        private void CyvotorBaseButton_IsEnabledChangedEvent(object sender, EventArgs e)
        {
            // The button can change state before any glyph exists; nothing needs updating then.
            if (_imageLabel != null)
                _imageLabel.TextColor = e.Value ? GlyphColor : Color.FromRgba(GlyphColor.R, GlyphColor.G, GlyphColor.B, 0.5);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            // By the time this override runs, the property system has already stored the new
            // value, so the getters below return it.
            base .OnPropertyChanged(propertyName);

            if (propertyName == TextProperty.PropertyName)
                _button.Text = Text;

            if (propertyName == TextColorProperty.PropertyName)
                _button.TextColor = TextColor;

            if (propertyName == ShadowColorProperty.PropertyName)
                _shadowBox.BackgroundColor = ShadowColor;

            // Updating both views keeps the shadow's rounded outline matching the button's.
            if (propertyName == CornerRadiusProperty.PropertyName)
            {
                _shadowBox.CornerRadius = CornerRadius;
                _button.CornerRadius = CornerRadius;
            }

            if (propertyName == FontFamilyProperty.PropertyName)
                _button.FontFamily = FontFamily;

            if (propertyName == FontSizeProperty.PropertyName)
                _button.FontSize = FontSize;

            if (propertyName == BorderWidthProperty.PropertyName)
                _button.BorderWidth = BorderWidth;

            if (propertyName == BorderColorProperty.PropertyName)
                _button.BorderColor = BorderColor;

            if (propertyName == BackgroundColorProperty.PropertyName)
                _button.BackgroundColor = BackgroundColor;

            if (propertyName == CommandProperty.PropertyName)
                _button.Command = Command;

            if (propertyName == CommandParameterProperty.PropertyName)
                _button.CommandParameter = CommandParameter;

            // Setting IsEnabled on the inner button triggers CyvotorButton's background swap and,
            // through its event, the glyph fade.
            if (propertyName == IsEnabledProperty.PropertyName)
                _button.IsEnabled = IsEnabled;

            // If no label exists yet, it is created only when GlyphFont is already set; otherwise
            // only the text changes. For example, GlyphFont set first does nothing, then GlyphIcon
            // set creates the label with both values.
            if (propertyName == GlyphIconProperty.PropertyName)
            {
                if (_imageLabel == null)
                {
                    if (GlyphFont != null)
                        AddGlyphIcon();
                }
                else
                    _imageLabel.Text = GlyphIcon;
            }

            // Mirrors the GlyphIcon case: the label is created only if GlyphIcon is already
            // present, and an existing label just gets the new font.
            if (propertyName == GlyphFontProperty.PropertyName)
            {
                if (_imageLabel == null)
                {
                    if (GlyphIcon != null)
                        AddGlyphIcon();
                }
                else
                    _imageLabel.FontFamily = GlyphFont;
            }

            if (propertyName == GlyphColorProperty.PropertyName)
            {
                // A colour change before the label exists is not lost, because AddGlyphIcon reads
                // GlyphColor when it builds the label.
                if (_imageLabel != null)
                    _imageLabel.TextColor = GlyphColor;
            }
        }

        /// <summary>
        /// Runs at most once per control: the constructor calls it while _imageLabel is still null,
        /// and the property handlers call it only when it is null. The glyph size is fixed at 20,
        /// independent of FontSize.
        /// </summary>
        private void AddGlyphIcon()
        {
            _imageLabel = new Label()
            {
                FontFamily = GlyphFont,
                FontSize = 20,
                Text = GlyphIcon,
                TextColor = GlyphColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 15, 7),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };

            // Proportional width and height of 1 size the label to the whole layout, like the
            // other children; the right margin of 15 and bottom margin of 7 inset it from the
            // button's edges.
            AbsoluteLayout.SetLayoutFlags(_imageLabel, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(_imageLabel, new Rectangle(1, 0.5, 1, 1));

            // Appended last, so it draws over the button and the shadow.
            Children.Add(_imageLabel);
        }
    }

    /// <summary>
    /// Always uses CyvotorButton, so the glyph fades when the button is disabled.
    /// </summary>
    public class CyvotorBobButton : CyvotorBaseButton
    {
        public CyvotorBobButton() : base(true)
        {
        }
    }
}
