/*
 * One time block, identified only by its Id string.
 */
namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class TimeBlock
    {
        public string Id { get; set; }
    }
}
