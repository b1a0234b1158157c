/*
 * Carries the HasVoyo flag together with a SubscriberHash string returned alongside it.
 */
namespace Bravinor.A1.SelfCare.Model.Options
{
    public class HasVoyoResponse
    {
        public bool HasVoyo { get; set; }
        public string SubscriberHash { get; set; }
    }
}
