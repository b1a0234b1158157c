/*
 * Holds a package name and an optional expiration date, which is null when absent.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class NbaModel
    {
        public string Package { get; set; }
        public DateTime? ExpirationDate { get; set; }
    }
}
