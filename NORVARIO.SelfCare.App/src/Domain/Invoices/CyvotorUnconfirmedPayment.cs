/*
 * Wraps an UnconfirmedPayment for display in a selectable list. The constructor copies the invoice
 * number and valutation and turns the amount and due date into fixed-format strings. After
 * construction, IsSelected is the only value that changes. CheckedChangedCommand flips IsSelected,
 * and the setter raises PropertyChanged only when the value really differs.
 */
using NORVARIO.SelfCare.App.Annotations;
using Bravinor.A1.SelfCare.Model.Limitations;
using Prism.Commands;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace NORVARIO.SelfCare.App.Domain.Invoices
{
    public class CyvotorUnconfirmedPayment : global::System.ComponentModel.INotifyPropertyChanged
    {
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public string InvoiceNumber { get; set; }
        public string Amount { get; set; }
        public string DueDate { get; set; }
        public string Valutation { get; set; }
        public DelegateCommand CheckedChangedCommand { get; set; }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Skipping equal values means setting the same state twice raises no second
                // notification.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged();
                }
            }
        }

        public CyvotorUnconfirmedPayment(UnconfirmedPayment unconfirmedPayment)
        {
            CheckedChangedCommand = new DelegateCommand(CheckedChangedCommand_Execute);
            InvoiceNumber = ((UnconfirmedPaymentBase)unconfirmedPayment).InvoiceNumber;
            // F2 with the invariant culture has no group separator, then its dot becomes a comma:
            // 12.5 gives "12.50", then "12,50 €".
            Amount = unconfirmedPayment.Amount.ToString("F2", CultureInfo.InvariantCulture).Replace(".", ",") + " €";
            // The invariant culture keeps the pattern's dots, so the result is a two-digit day, a
            // two-digit month and a four-digit year joined by dots whatever the device culture is.
            DueDate = unconfirmedPayment.DueDate.ToString("dd.MM.yyyy", global::System.Globalization.CultureInfo.InvariantCulture);
            Valutation = unconfirmedPayment.Valutation;
        }

        private void CheckedChangedCommand_Execute()
        {
            // Going through the property setter rather than the field is what raises
            // PropertyChanged for each toggle.
            IsSelected = !IsSelected;
        }

        /// <summary>
        /// CallerMemberName fills propertyName with the caller's name, so the IsSelected setter
        /// reports "IsSelected"; with no subscribers nothing is raised.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
