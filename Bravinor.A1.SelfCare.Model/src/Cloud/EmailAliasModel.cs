/*
 * Pairs an email address with one of its aliases.
 */
namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class EmailAliasModel
    {
        public string Email { get; set; }
        public string Alias { get; set; }
    }
}
