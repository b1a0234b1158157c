/*
 * Turns a TopUp record into display strings for one voucher row, with date and amount formats
 * fixed regardless of device culture.
 */
using System;
using NORVARIO.SelfCare.App.Annotations;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using Bravinor.A1.SelfCare.Model.TopUps;

namespace NORVARIO.SelfCare.App.Domain.TopUps
{
    public class CyvotorVoucher : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Holds formatted text, not a DateTime value.
        /// </summary>
        public string DateTime { get; set; }
        public string Amount { get; set; }
        public string Comment { get; set; }
        public bool ShowDivider { get; set; }

        /// <summary>
        /// topUp and topUp.Amount must be non-null, since both are dereferenced.
        /// </summary>
        public CyvotorVoucher(TopUp topUp)
        {
            // The invariant culture keeps the separators as written, giving day.month.year
            // followed by a 24-hour time.
            DateTime = topUp.RechargingDate.ToString(
                "dd.MM.yyyy HH:mm",
                CultureInfo.InvariantCulture);
            // F2 with the invariant culture has no group separator, and its '.' is then turned into ','.
            // 12.5 shows as "12,50" followed by a space and Currency.
            Amount = topUp.Amount.Value.ToString("F2", CultureInfo.InvariantCulture).Replace(".", ",") + " " + topUp.Amount.Currency;
            Comment = topUp.Description;
            // Set true for every new voucher; the setter is public, so it can be changed
            // afterwards.
            ShowDivider = true;
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
