/*
 * Holds one validation error message as a string.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class ValidationDetail
    {
        public string ErrorMessage { get; set; }
    }
}
