/*
 * Holds one billing cycle option for display. Four flags notify bindings through Prism's
 * SetProperty: enabled, checked, details shown and separator shown. The text properties are plain
 * and do not notify.
 */
using Prism.Mvvm;

namespace NORVARIO.SelfCare.App.Domain.Billing
{
    /// <summary>
    /// Model that represents a single billing cycle 
    /// </summary>
    public class BillingCycleDetail : BindableBase
    {
        private bool _isEnabled;
        private bool _detailsVisible;
        private bool _isChecked;
        private bool _separatorVisible;

        /// <summary>
        /// Gets or sets the Id for item
        /// </summary>
        public string ItemId { get; set; }
        /// <summary>
        /// SetProperty stores the value and raises PropertyChanged only when it differs from the
        /// current one.
        /// </summary>
        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }
        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }
        public bool DetailsVisible
        {
            get => _detailsVisible;
            set => SetProperty(ref _detailsVisible, value);
        }
        public bool SeparatorVisible
        {
            get => _separatorVisible;
            set => SetProperty(ref _separatorVisible, value);
        }
        /// <summary>
        /// The text fields raise no change notification, so set them before the item is bound.
        /// </summary>
        public string Title { get; set; }
        public string Details { get; set; }
        public string Disclaimer { get; set; }
        public string Fee { get; set; }
        public string DayOfMonth { get; set; }
    }
}
