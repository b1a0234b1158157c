/*
 * Asks for one package by Id; ToString appends the Id and ends with a period.
 */
namespace Bravinor.A1.SelfCare.Model.Packages
{
    public class GetPackageRequest : RequestBase
    {
        public string Id { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Id: {Id}.";
        }
    }
}
