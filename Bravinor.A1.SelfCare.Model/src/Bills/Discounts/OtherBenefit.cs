using Newtonsoft.Json;
using System;

namespace Bravinor.A1.SelfCare.Model.Bills.Discounts
{
    /// <summary>
    /// Value is free text, not a number. Either validity date may be null when not supplied.
    /// </summary>
    public class OtherBenefit
    {
        // Tip popusta
        public string Type { get; set; }

        // Naziv popusta
        public string Name { get; set; }

        // Vrednost popusta
        public string Value { get; set; }

        // Splošni naziv popusta
        public string Description { get; set; }

        // Veljavnost popusta - OD
        public DateTime? DateFrom { get; set; }

        // Veljavnost popusta - DO
        public DateTime? DateTo { get; set; }
    }
}
