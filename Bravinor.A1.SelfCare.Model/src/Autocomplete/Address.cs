/*
 * One address autocomplete result: street, post, post name and village.
 */
namespace Bravinor.A1.SelfCare.Model.Autocomplete
{
    public class Address
    {
        public string Street { get; set; }

        public string Post { get; set; }

        public string PostName { get; set; }

        public string Village { get; set; }      
    }
}
