/*
 * One consent with id, code, texts, an optional checked state and update date, its attributes and
 * child consents, so consents form a tree; a null Checked is distinct from false.
 */
using System;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class Consent     
    {
        public long? Id { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string UserQuestion { get; set; }
        public bool? Checked { get; set; }
        public DateTime? LastUpdateDate { get; set; }
        public IList<ConsentAttribute> Attributes { get; set; }
        public IList<Consent> ChildConsents { get; set; }
        public string DescriptionAdditionalDetails { get; set; }
        public string DescriptionBenefit { get; set; }
    }
}
