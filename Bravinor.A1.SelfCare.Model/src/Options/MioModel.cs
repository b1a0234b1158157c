/*
 * One selectable entry with Id, Name and Disclaimer, listed in OptionMioModel.OptionMio.
 */
namespace Bravinor.A1.SelfCare.Model.Options
{
    public class MioModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Disclaimer { get; set; }
    }
}   
