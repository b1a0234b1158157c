using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Helpers
{
    /// <summary>
    /// Keeps an entry's text at most MaxLength characters: longer input is cut back.
    /// </summary>
    public class EntryMaxLengthBehavior : Behavior<Entry>
    {
        /// <summary>
        /// The longest text allowed.
        /// </summary>
        public int MaxLength { get; set; }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue != null && MaxLength >= 0 && e.NewTextValue.Length > MaxLength)
            {
                ((Entry)sender).Text = e.NewTextValue.Substring(0, MaxLength);
            }
        }
    }
}
