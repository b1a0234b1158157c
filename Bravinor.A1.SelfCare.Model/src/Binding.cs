/*
 * Carries a binding end date and a cost, as a double, for ending it ahead of time.
 */
using System;

namespace Bravinor.A1.SelfCare.Model
{
    public class Binding
    {
        public DateTime BindingExpiration { get; set; }
        public double BindingAheadOfTimeCost { get; set; }
    }
}
