/*
 * Activation request that also states the OptionType of the option being activated.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class ActivateOptionV2Request : ActivateOptionRequest
    {
        public OptionType OptionType { get; set; }
    }
}
