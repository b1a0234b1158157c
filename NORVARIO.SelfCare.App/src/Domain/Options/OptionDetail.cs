/*
 * Bindable state of one option row. The four bool properties go through Prism's SetProperty, so
 * bindings are notified when they change. The text and list properties are plain auto-properties
 * and raise no notification when reassigned.
 */
using Bravinor.A1.SelfCare.Model.Common;
using Prism.Mvvm;
using System;
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Domain.Options
{
    public class OptionDetail : BindableBase
    {
        public string GroupId { get; set; }

        public string ItemId { get; set; }

        private bool _isEnabled;

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set 
            { 
                SetProperty(ref _isEnabled, value);
            }
        }

        private bool _detailsVisible;

        public bool DetailsVisible
        {
            get { return _detailsVisible; }
            set 
            { 
                SetProperty(ref _detailsVisible, value);
            }
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set 
            {
                SetProperty(ref _isChecked, value);
                // Runs after every assignment, even when SetProperty found the value unchanged,
                // because its return value is ignored. Nothing runs while UpdateState is null.
                UpdateState?.Invoke();
            }
        }

        private bool _separatorVisible;
        public bool SeparatorVisible
        {
            get { return _separatorVisible; }
            set
            {
                SetProperty(ref _separatorVisible, value);
            }
        }

        public string Title { get; set; }

        public string Details { get; set; }

        public string Cost { get; set; }

        public string Quota { get; set; }

        public string Disclaimer { get; set; }

        public string ForeignCountriesRoamingList{ get; set; }

        /// <summary>
        /// Callback supplied from outside and invoked from the IsChecked setter after the new value
        /// is stored.
        /// </summary>
        public Action UpdateState { get; set; }

        public List<HtmlCharacteristics> HtmlCharacteristics { get; set; }
    }
}
