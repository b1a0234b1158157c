/*
 * Wraps a roaming Country for display with a selectable state. The constructor copies the id and a
 * cleaned name, and IsSelected raises PropertyChanged only on an actual change.
 */
using NORVARIO.SelfCare.App.Annotations;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Bravinor.A1.SelfCare.Model.Roaming;

namespace NORVARIO.SelfCare.App.Domain.Roaming
{
    public class CyvotorCountry : INotifyPropertyChanged
    {
        private bool _isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Id { get; set; }
        public string Name { get; set; }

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

        public CyvotorCountry(Country country)
        {
            Id = country.Id;
            // Removes every "- " occurrence, so "- Austria" becomes "Austria"; country and its
            // Name must be non-null, since both are dereferenced.
            Name = country.Name.Replace("- ", string.Empty);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
