/*
 * One subscriber service with its type, group data, status, role, user name, friendly name,
 * address, and owner and disabled flags.
 */
namespace Bravinor.A1.SelfCare.Model.Subscriptions
{
    public class Subscriber {
        public string Service { get; set; }
        public SubscriberServiceType ServiceType { get; set; }
        public string GroupIdentId { get; set; }
        public int? GroupNumber { get; set; }
        public string ServiceStatus { get; set; }
        public string Role { get; set; }
        public string UserName { get; set; }
        public string FriendlyServiceName { get; set; }
        public string SubscriberAddress { get; set; }
        public bool IsOwner { get; set; }
        public bool ServiceDisabled { get; set; }
        
        /// <summary>
        /// A service counts as in a group only when GroupIdentId is non-empty. GroupNumber plays no
        /// part, so a set GroupNumber with an empty GroupIdentId still gives false.
        /// </summary>
        public bool IsServiceInGroup() {
            return !string.IsNullOrEmpty(GroupIdentId);
        }
    }
}
