/*
 * Adapts a roaming Operator into a bindable, selectable item. The constructor copies the id, name,
 * partner flag and promo fields, and wraps each roaming price in a CyvotorRoamingPrice. It also
 * derives two flags: HasPromo from the promo description, and CanSendSms from the promo code and
 * number. IsSelected raises PropertyChanged only when its value changes; the other properties are
 * plain setters that notify nobody.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Bravinor.A1.SelfCare.Model.Roaming;

namespace NORVARIO.SelfCare.App.Domain.Roaming
{
    public class CyvotorOperator : INotifyPropertyChanged
    {
        private bool _isSelected;

        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsPartner { get; set; }
        public string PromoDescription { get; set; }
        public string PromoCode { get; set; }
        public string PromoNumber { get; set; }
        /// <summary>
        /// Computed once in the constructor; later changes to PromoDescription do not update it.
        /// </summary>
        public bool HasPromo { get; set; }
        public bool CanSendSms { get; set; }
        public List<CyvotorRoamingPrice> RoamingPrices { get; set; }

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

        /// <summary>
        /// roamingOperator and its RoamingPrices must be non-null. Each price is wrapped in a new
        /// CyvotorRoamingPrice, keeping the source order.
        /// </summary>
        public CyvotorOperator(Operator roamingOperator)
        {
            Id = roamingOperator.Id;
            Name = roamingOperator.Name;
            IsPartner = roamingOperator.Vodafone;
            PromoDescription = roamingOperator.PromoDescription;
            // Null and empty both count as no promo, so a description of "" gives HasPromo false.
            HasPromo = !string.IsNullOrEmpty(PromoDescription);
            RoamingPrices = new List<CyvotorRoamingPrice>();

            foreach (var roamingPrice in roamingOperator.RoamingPrices)
            {
                RoamingPrices.Add(new CyvotorRoamingPrice(roamingPrice));
            }

            PromoCode = roamingOperator.PromoCode;
            PromoNumber = roamingOperator.PromoNumber;
            // Both values are needed: a code paired with a null or empty number gives false.
            CanSendSms = !string.IsNullOrEmpty(PromoCode) && !string.IsNullOrEmpty(PromoNumber);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
