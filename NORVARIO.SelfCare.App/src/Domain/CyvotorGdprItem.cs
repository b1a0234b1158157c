using System;
using System.Collections.Generic;
using Bravinor.A1.SelfCare.Model.Consents;
using NORVARIO.SelfCare.App.Helpers;
using Prism.Commands;
using Prism.Mvvm;

namespace NORVARIO.SelfCare.App.Domain
{
    /// <summary>
    /// One row of the consents tree: a group, a consent, an attribute of a consent or a value of
    /// an attribute. Selecting the row writes the choice back onto the consent or list value it
    /// came from, so the loaded consent list can be saved as it is.
    /// </summary>
    public class CyvotorGdprItem : BindableBase
    {
        private bool _isSelected;
        private bool _isValid;

        /// <summary>
        /// Builds the command that reports the current selection again.
        /// </summary>
        public CyvotorGdprItem()
        {
            CheckedChangedCommand = new DelegateCommand(() => CheckedChanged?.Invoke(this, new EventArgs<bool>(IsSelected)));
        }

        /// <summary>
        /// Raised by CheckedChangedCommand, which the page runs when the user toggles a value; the
        /// selection cascades that set IsSelected do not raise it, so they cannot call back into it.
        /// </summary>
        public event EventHandler<EventArgs<bool>> CheckedChanged;

        /// <summary>
        /// Raises CheckedChanged with the current selection.
        /// </summary>
        public DelegateCommand CheckedChangedCommand { get; }

        /// <summary>
        /// Whether the row is checked; also written to the source consent's or list value's
        /// Checked.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (!SetProperty(ref _isSelected, value))
                {
                    return;
                }

                if (OriginalConsent != null)
                {
                    OriginalConsent.Checked = value;
                }

                if (OriginalListValue != null)
                {
                    OriginalListValue.Checked = value;
                }
            }
        }

        /// <summary>
        /// For an attribute: whether the number of checked values is within
        /// MinSubItemsChecked..MaxSubItemsChecked.
        /// </summary>
        public bool IsValid
        {
            get => _isValid;
            set => SetProperty(ref _isValid, value);
        }

        public bool IsGroup { get; set; }
        public bool IsAttribute { get; set; }
        public bool IsAttributeValue { get; set; }
        public bool HasSubItems { get; set; }
        public bool HasAttributes { get; set; }

        /// <summary>
        /// Whether the consent has attribute values the user may change.
        /// </summary>
        public bool AttributeChangeAllowed { get; set; }

        public string Code { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
        public string DescriptonAdditionalDetails { get; set; }
        public string UserQuestion { get; set; }

        public int MinSubItemsChecked { get; set; }
        public int MaxSubItemsChecked { get; set; }

        /// <summary>
        /// The row above this one; null for groups and top-level consents.
        /// </summary>
        public CyvotorGdprItem Parent { get; set; }

        /// <summary>
        /// Consents of a group, child consents of a consent, values of an attribute.
        /// </summary>
        public List<CyvotorGdprItem> SubItems { get; set; }

        /// <summary>
        /// Attributes of a consent or of a list value.
        /// </summary>
        public List<CyvotorGdprItem> Attributes { get; set; }

        /// <summary>
        /// The consent this row shows, for consent rows.
        /// </summary>
        public Consent OriginalConsent { get; set; }

        /// <summary>
        /// The list value this row shows, for attribute value rows.
        /// </summary>
        public ListValue OriginalListValue { get; set; }
    }
}
