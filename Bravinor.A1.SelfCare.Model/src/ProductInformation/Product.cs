/*
 * A product with an Id, a Name and its list of name-value Characteristic entries.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.ProductInformation
{
    public class Product
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<Characteristic> Characteristics { get; set; }
    }
}
