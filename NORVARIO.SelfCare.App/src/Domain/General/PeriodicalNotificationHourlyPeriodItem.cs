/*
 * Stands for one hour entry in a periodical notification interval list. It carries its position
 * (Index), the hour text and an error flag. Hour and ShowError raise PropertyChanged on every set,
 * even when the value is the same.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NORVARIO.SelfCare.App.Annotations;

namespace NORVARIO.SelfCare.App.Domain.General
{
    public class PeriodicalNotificationHourlyPeriodItem : INotifyPropertyChanged
    {
        private bool _showError;
        private string _hour;

        /// <summary>
        /// Position number of this item in interval range count
        /// </summary>
        public int Index { get; set; }

        public string Hour
        {
            get => _hour;
            // Unlike the selection setters in other models, there is no equality check here, so
            // each write notifies bindings.
            set
            {
                _hour = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Lets the view mark this entry as invalid; each set notifies, even when the flag stays
        /// the same.
        /// </summary>
        public bool ShowError
        {
            get => _showError;
            set
            {
                _showError = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
