/*
 * Text item with an integer sort order.
 */
namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class QuickConsentText
    {
        public int SortOrder { get; set; }
        public string Text { get; set; }
    }
}
