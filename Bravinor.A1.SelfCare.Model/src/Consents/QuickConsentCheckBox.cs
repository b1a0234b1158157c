/*
 * One quick consent checkbox with id, optional sort order, text and checked state.
 */
namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class QuickConsentCheckBox
    {
        public string Id { get; set; }   
        public int? SortOrder { get; set; }
        public string Description { get; set; }
        public bool Checked { get; set; }
    }
}
