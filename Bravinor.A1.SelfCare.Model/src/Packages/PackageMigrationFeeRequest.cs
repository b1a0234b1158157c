/*
 * Asks for the migration fee of the package with this Id; ToString appends the Id to the base
 * text.
 */
namespace Bravinor.A1.SelfCare.Model.Packages
{
    public class PackageMigrationFeeRequest : RequestBase
    {
        public string Id { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Id: {Id}";
        }
    }
}
