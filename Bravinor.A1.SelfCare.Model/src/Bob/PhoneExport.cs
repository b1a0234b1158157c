/*
 * One exported phone record: id, export time, name, price and SapId.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class PhoneExport
    {
        public int Id { get; set; }
        public DateTime ExportTime { get; set; }
        public string Name { get; set; }
        public double Price { get; set; }
        /// <summary>
        /// Nullable, so a record can have no old price.
        /// </summary>
        public double? OldPrice { get; set; }
        public string SapId { get; set; }
    }
}
