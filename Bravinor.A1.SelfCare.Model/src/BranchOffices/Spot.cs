/*
 * Branch office location: name, address, description, phone, a note on opening hours, opening
 * times per weekday as text, optional coordinates and a representative flag.
 */
namespace Bravinor.A1.SelfCare.Model.BranchOffices
{
    public class Spot
    {
        public string Name { get; set; }
        public string Street { get; set; }
        public string Description { get; set; }
        public string Zip { get; set; }
        public string City { get; set; }
        public string Open_elaboration { get; set; }
        public string Gsm { get; set; }
        public string Open_mon { get; set; }
        public string Open_tue { get; set; }
        public string Open_wed { get; set; }
        public string Open_thu { get; set; }
        public string Open_fri { get; set; }
        public string Open_sat { get; set; }
        public string Open_sun { get; set; }
        /// <summary>
        /// Nullable, so a spot without coordinates has Lat and Lng null.
        /// </summary>
        public double? Lat { get; set; }
        public double? Lng { get; set; }
        public bool Representative { get; set; }
    }
}
