/*
 * A list of roaming countries that also carries a group name and an integer priority.
 */
using System.Collections.Generic;
using NORVARIO.SelfCare.App.Domain.System;

namespace NORVARIO.SelfCare.App.Domain.Roaming
{
    public class CountryGroup : List<CyvotorCountry>
    {
        public string GroupName { get; set; }
        public int Priority { get; set; }
    }
}
