using System;

namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// Adds or replaces one customer setting; KeyName fills the {KeyName} route segment and one of
    /// the value fields holds the value.
    /// </summary>
    public class UserSettingUpsertRequest : RequestBase
    {
        /// <summary>
        /// Name of the setting.
        /// </summary>
        public string KeyName { get; set; }

        /// <summary>
        /// Which of the value fields holds the value.
        /// </summary>
        public string KeyValueType { get; set; }

        /// <summary>
        /// Value of a yes/no setting.
        /// </summary>
        public bool? BoolValue { get; set; }

        /// <summary>
        /// Value of a date setting.
        /// </summary>
        public DateTime? DateValue { get; set; }

        /// <summary>
        /// Value of a decimal setting.
        /// </summary>
        public decimal? DecimalValue { get; set; }

        /// <summary>
        /// Value of a whole-number setting.
        /// </summary>
        public int? IntegerValue { get; set; }

        /// <summary>
        /// Value of a text setting.
        /// </summary>
        public string StringValue { get; set; }
    }
}
