/*
 * Carries one address autocomplete result: the Address item, plus a one-line text and a two-line
 * master and detail form for display.
 */
using Prism.Mvvm;
using Bravinor.A1.SelfCare.Model.Autocomplete;
using Prism.Services;

namespace NORVARIO.SelfCare.App.Domain
{
    public class AddressSuggestion
    {
        public Address AddressItem { get; set; }
        public string OneLiner { get; set; }
        public string MasterLine { get; set; }
        public string DetailLine { get; set; }
    }
}
