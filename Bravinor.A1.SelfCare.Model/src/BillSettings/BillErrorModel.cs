/*
 * Error model that also flags a failed SMS code check.
 */
namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class BillErrorModel : ErrorModel
    {
        public bool SmsCodeValidationFailed { get; set; }
    }
}
