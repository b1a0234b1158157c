/*
 * Deactivation request that also states the OptionType of the option being removed.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class DeactivateOptionV2Request : DeactivateOptionRequest
    {
        public OptionType OptionType { get; set; }
    }
}
