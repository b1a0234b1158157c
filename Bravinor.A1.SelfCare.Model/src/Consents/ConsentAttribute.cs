/*
 * Consent attribute with minimum and maximum counts, a data type, a default, list options, chosen
 * values and nested child attributes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class ConsentAttribute
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public int MinimumRequired { get; set; }
        public int MaximumAllowed { get; set; }
        /// <summary>
        /// StringEnumConverter makes Json.NET write the enum name instead of its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public DataTypes DataType { get; set; }
        public string DefaultValue { get; set; }
        public IList<ListValue> ListValues { get; set; }
        public string[] AttributeValues { get; set; }
        public IList<ConsentAttribute> ChildAttributes { get; set; }
    }
}
