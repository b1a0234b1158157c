/*
 * String constants for two domain names, kept as const fields rather than an enum.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class DomainType
    {
        public const string Obratra = "OBRATRA";
        public const string Bob = "BOB";
    }
}
