/*
 * Request carrying a Manufacturer name, together with an error code for empty values.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Phone
{
    public class DeviceDataRequest
    {
        public const string NotEmptyError = "notempty_error";

        public string Manufacturer { get; set; }
    }
}
