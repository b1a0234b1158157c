/*
 * Request naming the service whose subscriber service type is wanted. The constants are the
 * validation codes for that service value.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class GetSubscriberServiceTypeRequest
    {
        public const string NotEmptyError = "notempty_error";
        /// <summary>
        /// The constant name is spelled LegthError, but its value is the same "length_error" that
        /// other requests use.
        /// </summary>
        public const string LegthError = "length_error";

        public string Service { get; set; }

        public override string ToString()
        {
            return string.Format("Service: {0}", Service);
        }
    }
}
