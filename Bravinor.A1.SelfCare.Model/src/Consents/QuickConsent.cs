/*
 * Quick consent content: info texts, consent texts and checkboxes, each as its own list.
 */
using System.Collections;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class QuickConsent
    {
        public IList<QuickConsentText> QuickConsentInfoTexts { get; set; }
        public IList<QuickConsentText> QuickConsentTexts { get; set; }
        public IList<QuickConsentCheckBox> QuickConsentCheckBoxes { get; set; }
    }
}
