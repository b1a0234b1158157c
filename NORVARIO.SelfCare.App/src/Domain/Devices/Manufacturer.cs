/*
 * Describes a manufacturer by name, with a selection flag for list binding. IsSelected raises
 * PropertyChanged only on a real change; Name raises nothing, so set it before binding.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NORVARIO.SelfCare.App.Domain.Devices
{
    public class Manufacturer : INotifyPropertyChanged
    {
        public string Name { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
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
