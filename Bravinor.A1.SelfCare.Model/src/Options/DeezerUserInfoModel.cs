/*
 * Reports a subscriber's account state as three flags, each paired with a nullable DateTime, so
 * any of the three dates can be absent.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class DeezerUserInfoModel
    {
        public bool Activated { get; set; }

        public DateTime? ActivationDate { get; set; }

        public bool DeezerAccountCreated { get; set; }

        public DateTime? DeezerAccountCreatedDate { get; set; }

        public bool UserInTrial { get; set; }

        public DateTime? TrialPeriodEndDate { get; set; }
    }
}
