/*
 * Campaign id, active flag and optional from and to dates.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Campaigns
{
    public class CampaignResponse
    {
        public String Id { get; set; }
        public bool IsActive { get; set; }

        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }
    }
    }
