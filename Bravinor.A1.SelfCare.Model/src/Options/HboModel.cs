/*
 * Holds a status string and an activation code, both kept as plain text.
 */
namespace Bravinor.A1.SelfCare.Model.Options
{
    public class HboModel
    {
        public string HboStatus { get; set; }
        public string HboActivationCode { get; set; }
    }
}
