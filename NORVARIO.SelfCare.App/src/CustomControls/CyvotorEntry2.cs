using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    /// <summary>
    /// An entry that reports its validation error through a label next to it: while ShowError is
    /// true, ErrorLabel shows ErrorText; otherwise the label is hidden.
    /// </summary>
    public class CyvotorEntry2 : CyvotorBaseEntry
    {
        /// <summary>
        /// The label that shows the error (usually set with x:Reference).
        /// </summary>
        public static readonly BindableProperty ErrorLabelProperty =
            BindableProperty.Create(nameof(ErrorLabel), typeof(Label), typeof(CyvotorEntry2), null,
                propertyChanged: (bindable, oldValue, newValue) => ((CyvotorEntry2)bindable).UpdateErrorLabel());

        /// <summary>
        /// The error to show.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty =
            BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(CyvotorEntry2), null,
                propertyChanged: (bindable, oldValue, newValue) => ((CyvotorEntry2)bindable).UpdateErrorLabel());

        /// <summary>
        /// Whether the error shows.
        /// </summary>
        public static readonly BindableProperty ShowErrorProperty =
            BindableProperty.Create(nameof(ShowError), typeof(bool), typeof(CyvotorEntry2), false,
                propertyChanged: (bindable, oldValue, newValue) => ((CyvotorEntry2)bindable).UpdateErrorLabel());

        /// <summary>
        /// See ErrorLabelProperty.
        /// </summary>
        public Label ErrorLabel
        {
            get => (Label)GetValue(ErrorLabelProperty);
            set => SetValue(ErrorLabelProperty, value);
        }

        /// <summary>
        /// See ErrorTextProperty.
        /// </summary>
        public string ErrorText
        {
            get => (string)GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }

        /// <summary>
        /// See ShowErrorProperty.
        /// </summary>
        public bool ShowError
        {
            get => (bool)GetValue(ShowErrorProperty);
            set => SetValue(ShowErrorProperty, value);
        }

        private void UpdateErrorLabel()
        {
            if (ErrorLabel == null)
            {
                return;
            }

            ErrorLabel.Text = ErrorText;
            ErrorLabel.IsVisible = ShowError && !string.IsNullOrEmpty(ErrorText);
        }
    }
}
