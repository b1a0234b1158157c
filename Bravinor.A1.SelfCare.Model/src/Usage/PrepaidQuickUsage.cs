/*
 * Holds a prepaid line's quick summary: balance, free SMS text, package name and its activation,
 * expiry and deactivation dates.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class PrepaidQuickUsage
    {
        public double? AccountBalance { get; set; }

        public string FreeSmsLeft { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public DateTime? DeactivateDate { get; set; }

        public string PackageName { get; set; }

        public DateTime? ActivationDate { get; set; }
    }
}
