/*
 * Carries a single string Id and nothing else.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class RequestId
    {
        public string Id { get; set; }
    }
}
