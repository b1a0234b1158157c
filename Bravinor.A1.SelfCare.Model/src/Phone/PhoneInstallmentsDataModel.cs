/*
 * Summarises a phone's instalment plan: the instalment fee, the amounts paid and still owed, and
 * the counts of all, paid and remaining instalments. A second set of the same figures, suffixed
 * Old, comes with its own visibility flag, and RemainingFeeDevice adds the device's remaining
 * amount. GetInstallmentDeclension picks the noun form to show beside a count.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Phone {
    public class PhoneInstallmentsDataModel {
        public float InstallmentsFee { get; set; }
        public float AlreadyPayedFee { get; set; }
        public float RemainingFee { get; set; }

        public int NumberOfAllInstallments { get; set; }
        public int NumberOfPayedInstallments { get; set; }
        public int NumberOfRemainingInstallments { get; set; }

        public bool InstallmentsOldVisible { get; set; }

        public float InstallmentsFeeOld { get; set; }
        public float AlreadyPayedFeeOld { get; set; }
        public float RemainingFeeOld { get; set; }

        public int NumberOfAllInstallmentsOld { get; set; }
        public int NumberOfPayedInstallmentsOld { get; set; }
        public int NumberOfRemainingInstallmentsOld { get; set; }

        public float RemainingFeeDevice { get; set; }

        /// <summary>
        /// Chooses the form by the absolute value of the count. The values 1 and 2 each have their
        /// own case, 3 and 4 share one, and every other count, including 0 and 5 or more, takes the
        /// default. For example, -2 gives the same form as 2. Math.Abs throws OverflowException for
        /// int.MinValue.
        /// </summary>
        public string GetInstallmentDeclension(int numberOfInstallments) {
            switch (Math.Abs(numberOfInstallments)) {
                case 1:
                    return "obrok"; // 1
                case 2:
                    return "obroka"; // 2
                case 3:
                case 4:
                    return "obroki"; // 3 and 4
                default:
                    return "obrokov";
            }
        }
    }
}
