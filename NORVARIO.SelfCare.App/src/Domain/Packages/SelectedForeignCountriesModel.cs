/*
 * Holds a chosen country paired with an operator, both as plain strings.
 */
namespace NORVARIO.SelfCare.App.Domain.Packages
{
    public class SelectedForeignCountriesModel
    {
        public string Country { get; set; }
        public string Operator { get; set; }
    }
}
