/*
 * Empty response type with no members; returning it carries no data.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class OkResponse
    {
    }
}
