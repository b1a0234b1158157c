/*
 * Reversible string scrambling: Encode Base64-encodes the UTF-8 text behind 28 random Base64
 * characters and moves the first 38 characters to the end; Decode undoes this.
 */
using System;
using System.Text;

namespace Bravinor.A1.SelfCare.Model
{
    public class SimpleEncryption
    {
        public static string Encode(string toEncode)
        {
            var rnd = new Random();
            byte[] rndMsisdn = new byte[21];
            rnd.NextBytes(rndMsisdn);
            var rndMsisdnEncoded = Convert.ToBase64String(rndMsisdn);

            var base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(toEncode));
            var money = rndMsisdnEncoded + base64;
            // Example: 9 bytes of text give 12 Base64 characters, 40 in all, and the output is
            // their last 2, then the 28 random characters, then their first 10. Text under 7 bytes
            // throws here.
            return money.Substring(38, money.Length - 38) + money.Substring(0, 38);
        }

        public static string Decode(string payload)
        {
            // Rebuilds the text's Base64 from the last 10 characters plus everything before the
            // final 38, dropping the random part.
            var base64 = Convert.FromBase64String(payload.Substring(payload.Length - 10, 10) + payload.Substring(0, payload.Length - 38));
            return Encoding.UTF8.GetString(base64, 0, base64.Length);
        }
    }
}
