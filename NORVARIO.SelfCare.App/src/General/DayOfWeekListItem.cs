/*
 * Bindable day-of-week entry for a selectable list. Checked raises both a typed CheckedChanged
 * event carrying the new value and PropertyChanged, while DayOfWeek and ElementLabel are plain
 * properties.
 */
using Prism.Mvvm;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NORVARIO.SelfCare.App.Annotations;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;
using Application = Xamarin.Forms.Application;

namespace NORVARIO.SelfCare.App.General
{
    public class DayOfWeekListItem : INotifyPropertyChanged
    {
        private bool _checked;

        public event EventHandler<EventArgs<bool>> CheckedChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public DayOfWeek DayOfWeek { get; set; }

        public string ElementLabel { get; set; }

        public bool Checked
        {
            get => _checked;
            set
            {
                // An unchanged value returns early, so neither event fires when the same state is
                // set again.
                if (Checked == value) return;
                _checked = value;
                // CheckedChanged fires before PropertyChanged, and the new value is already stored
                // when its handlers run.
                CheckedChanged.Invoke(this, value);
                OnPropertyChanged();
            }
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
