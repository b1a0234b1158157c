/*
 * Request saving quick consent choices: an accept-all flag, the checkbox states and an optional
 * channel written by enum name.
 */
using Bravinor.A1.SelfCare.Model.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class SaveQuickConsentsRequest : RequestBase
    {
        public bool AcceptAllChannels { get; set; }
        public IList<QuickConsentCheckBox> QuickConsentCheckBoxes { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public UserChannel? UserChannel { get; set; }

        public override string ToString()
        {
            var quickConsentCheckBoxesString = string.Empty;
            // A null list logs as empty text instead of throwing.
            if(QuickConsentCheckBoxes!= null)
            {
                foreach(var quickConsentCheckBox in QuickConsentCheckBoxes)
                {
                    // Each box adds 'id:checked ', e.g. boxes a and b give 'a:True b:False ' with
                    // a trailing space; the user channel is not logged.
                    quickConsentCheckBoxesString += string.Format("{0}:{1} ", quickConsentCheckBox.Id, quickConsentCheckBox.Checked);
                }
            }

            return string.Format("{0}, AcceptAllChannels:{1}, QuickConsentCheckBoxes:{2}", base.ToString(), AcceptAllChannels, quickConsentCheckBoxesString);
        }

    }

}
