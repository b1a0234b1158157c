 /*
  * One product characteristic, held as a pair of name and value strings.
  */
 namespace Bravinor.A1.SelfCare.Model.ProductInformation
{
    public class Characteristic
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
