/*
 * Wraps a model AdvertisementCampaign for display and adds a selectable flag that raises
 * PropertyChanged. The constructor copies Id and Name and shortens long notification messages.
 */
using NORVARIO.SelfCare.App.Annotations;
using Bravinor.A1.SelfCare.Model.AdvertismentCampaigns;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NORVARIO.SelfCare.App.Domain.AdvertisingCampaigns
{
    public class CyvotorAdvertisingCampaign : INotifyPropertyChanged
    {
        private bool _isSelected;

        public string Name { get; set; }
        public string NotificationMessage { get; set; }
        public long Id { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public CyvotorAdvertisingCampaign(AdvertisementCampaign advertisementCampaign)
        {
            Id = advertisementCampaign.Id;
            Name = advertisementCampaign.Name;

            // A message longer than 200 characters keeps its first 200 and gains "...". A
            // 250-character message therefore becomes 203 characters; null, empty or short
            // messages are copied as they are.
            if (!string.IsNullOrEmpty(advertisementCampaign.NotificationMessage) && 
                advertisementCampaign.NotificationMessage.Length > 200)
            {
                NotificationMessage = advertisementCampaign.NotificationMessage.Substring(0, 200) + "...";
            }
            else
            {
                NotificationMessage = advertisementCampaign.NotificationMessage;
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Raises PropertyChanged only when the value actually changes, so setting the same
                // value twice notifies once.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged();
                }
            }
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
