/*
 * Chain of request bases: RequestBaseService holds the service and its type, RequestBase adds Ben
 * and Ban, and RequestBaseCustomerProfile adds nothing.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class RequestBase : RequestBaseService
    {
        public string Ben { get; set; }

        public string Ban { get; set; }

        public override string ToString()
        {
            // Quotes each value, so a null shows as two empty quotes.
            return string.Format("Service: '{0}', ServiceType: '{1}', Ban: '{2}', Ben: '{3}'", Service, ServiceType, Ban, Ben);
        }

        public const string NotEmptyError = "notempty_error";
    }

    public class RequestBaseCustomerProfile : RequestBase
    {
    }

    public class RequestBaseService
    {
        public string Service { get; set; }

        public SubscriberServiceType ServiceType { get; set; }
    }
}
