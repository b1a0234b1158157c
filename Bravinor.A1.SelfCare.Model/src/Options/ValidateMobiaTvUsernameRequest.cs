/*
 * Carries a username to check, with a UsernameNotUnique code; it does not derive from RequestBase,
 * and ToString prints only the username.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class ValidateMobiaTvUsernameRequest
    {
        public const string UsernameNotUnique = "UsernameNotUnique";
        public string Username { get; set; }
        public override string ToString()
        {
            return $"Username :{Username}";
        }
    }
}
