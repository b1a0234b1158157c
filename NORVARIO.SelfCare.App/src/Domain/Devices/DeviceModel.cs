/*
 * Describes a device with a name and numeric id, plus a selection flag for list binding.
 * IsSelected raises PropertyChanged only when its value actually changes, so repeated writes of
 * the same value stay silent.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NORVARIO.SelfCare.App.Domain.Devices
{
    public class DeviceModel : INotifyPropertyChanged
    {
        public string Name { get; set; }
        public int Id { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // The equality check keeps bound lists from refreshing when the selection has not
                // changed.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }
  
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
