/*
 * Pairs a display title with an OptionTypeEnum value.
 */
using NORVARIO.SelfCare.App.Enums;

namespace NORVARIO.SelfCare.App.Domain.Options
{
    public class OptionItem
    {
        public string OptionTitle { get; set; }
        public OptionTypeEnum OptionType { get; set; }
    }
}
