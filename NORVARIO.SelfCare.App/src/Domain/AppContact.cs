/*
 * Holds one contact as a bindable item with a display name, a phone number and a selection flag.
 * Each property raises PropertyChanged only when its value actually changes, so list views can
 * bind to it and toggle selection.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NORVARIO.SelfCare.App.Annotations;
using Prism.Commands;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Domain
{
    public class AppContact : INotifyPropertyChanged
    {
        private bool _isSelected;
        private string _displayName;
        private string _phoneNumber;

        public event PropertyChangedEventHandler PropertyChanged;

        public string DisplayName
        {
            get => _displayName;
            set
            {
                // Equal values return early, so setting the same value again raises no change
                // notification.
                if (_displayName == value)
                    return;

                _displayName = value;
                OnPropertyChanged();
            }
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                if (_phoneNumber == value)
                    return;

                _phoneNumber = value;
                OnPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                    return;

                _isSelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Assigns through the setters, so the same equality checks apply; no handler can be
        /// attached yet during construction.
        /// </summary>
        public AppContact(string displayName, string phoneNumber)
        {
            DisplayName = displayName;
            PhoneNumber = phoneNumber;
        }

        public AppContact()
        {
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills propertyName with the calling property's name when a setter
            // calls this with no argument.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
