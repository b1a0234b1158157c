/*
 * SMS verification request by line username that names only an operation, with operation names,
 * error codes and a static list of operations.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model
{
    public class SendSmsVerificationLineUsernameRequest
    {
        /// <summary>
        /// Holds only Sepa and the testing operation; ItemizedBillOperation is declared but is not
        /// in this list. The constants can be declared after this initializer because const values
        /// need no run-time setup.
        /// </summary>
        private static List<string> operations = new List<string>()
        {
            SepaOperation,
            JustForTestingOperation
        };
        public const string SepaOperation = "Sepa";
        public const string JustForTestingOperation = "fortestingoperation";
        public const string ItemizedBillOperation = "ItemizedBill";

        public const string WrongDomain = "WrongDomain";
        public const string WrongOperation = "WrongOperation";
        public const string OnlyNumbers = "OnlyNumbers";
        public const string ServiceNotUnique = "ServiceNotUnique";
        public const string NonObratraDomain = "NonObratraDomain";
        public const string ServiceNotFound = "ServiceNotFound";
        public const string NoContactPhoneNumber = "NoContactPhoneNumber";
        public const string WrongServiceType = "WrongServiceType";

        public static List<string> Operations => operations;

        public string Operation { get; set; }

        public override string ToString()
        {
            // The class declares no base, so base.ToString() returns the type's full name.
            return string.Format("{0} Operation:{1}", base.ToString(), Operation);
        }
    }
}
