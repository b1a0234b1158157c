/*
 * Describes the available choices and the current one: a free month range, two change dates, the
 * active option, the MioModel entries and discount flags. Both dates are non-nullable DateTime, so
 * an unset date reads as DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class OptionMioModel
    {
        public int FreeOptionMonthFrom { get; set; }
        public int FreeOptionMonthTo { get; set; }
        public DateTime OptionLastChangeDate { get; set; }
        public DateTime OptionChangeDate { get; set; }
        public string CurrentActiveOption { get; set; }
        public IList<MioModel> OptionMio { get; set; }
        public bool DiscountActivate { get; set; }
        public bool isEligibleForMioDiscount { get; set; }
        public string ValidText { get; set; }
    }
}
