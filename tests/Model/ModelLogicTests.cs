/*
 * Tests model helpers on their own, without any HTTP: SimpleEncryption round trips and varied
 * output, KnownTypeConverter's choice of a PhoneSettingsBaseModel subtype, and how ToQueryString
 * escapes, skips and repeats values.
 */
using System;
using System.Collections.Generic;
using Bravinor.A1.SelfCare.Client;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.CallSettings;
using Bravinor.A1.SelfCare.Model.Limitations;
using Bravinor.A1.SelfCare.Model.PrepaidGroups;
using Bravinor.A1.SelfCare.Model.Usage;
using Newtonsoft.Json;
using Xunit;

namespace SelfCare.Tests.Model
{
    /// <summary>ToQueryString writes a shared static buffer, so its callers here do not run in parallel.</summary>
    [Collection("ModelExtensions static buffer")]
    public class ModelLogicTests
    {
        /// <summary>
        /// The inputs cover plain digits, non-ASCII letters with spaces, and text long enough to
        /// span several base64 blocks, so the round trip is checked for multibyte UTF-8 and for
        /// length.
        /// </summary>
        [Theory]
        [InlineData("0401234567")]
        [InlineData("Šumnik čžš and spaces")]
        [InlineData("a longer secret text that spans several base64 blocks 1234567890")]
        public void SimpleEncryption_DecodeReversesEncode(string text)
        {
            Assert.Equal(text, SimpleEncryption.Decode(SimpleEncryption.Encode(text)));
        }

        [Fact]
        public void SimpleEncryption_EncodesTheSameTextDifferentlyEachTime()
        {
            string first = SimpleEncryption.Encode("0401234567");

            // Two encodings of the same text differ, and the plain base64 of the text does not
            // appear in the output, so Encode is more than base64.
            Assert.NotEqual(first, SimpleEncryption.Encode("0401234567"));
            Assert.DoesNotContain(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("0401234567")), first);
        }

        /// <summary>
        /// Reads through the base list type, so the converter alone decides each element's runtime
        /// type.
        /// </summary>
        private static List<PhoneSettingsBaseModel> ReadSettings(string json) =>
            JsonConvert.DeserializeObject<List<PhoneSettingsBaseModel>>(json, new KnownTypeConverter());

        [Fact]
        public void KnownTypeConverter_PicksTheSubtypeNamedByPhoneSettingsType()
        {
            // The unknown "NewServerField" is ignored rather than rejected, and "MemberTopUp" maps
            // to TopUpSetting even though the names differ.
            List<PhoneSettingsBaseModel> settings = ReadSettings(
                "[{\"PhoneSettingsType\":\"CallForwarding\",\"Id\":\"1\",\"PhoneNumber\":\"38640\",\"NewServerField\":1},"
                + "{\"PhoneSettingsType\":\"MemberTopUp\",\"Id\":\"2\",\"MinAmount\":1}]");

            CallForwarding forwarding = Assert.IsType<CallForwarding>(settings[0]);
            Assert.Equal("38640", forwarding.PhoneNumber);
            Assert.IsType<TopUpSetting>(settings[1]);
        }

        [Fact]
        public void KnownTypeConverter_FallsBackToTheSubtypeHoldingEveryJsonProperty()
        {
            // "Other" names no subtype, and the second item has no discriminator at all; both fall
            // back to MobilePaymentLimitation, the subtype that holds Amount and Currency.
            List<PhoneSettingsBaseModel> settings = ReadSettings("[{\"PhoneSettingsType\":\"Other\",\"Amount\":5.5,\"Currency\":\"EUR\"},{\"Amount\":2,\"Currency\":\"EUR\"}]");

            MobilePaymentLimitation limitation = Assert.IsType<MobilePaymentLimitation>(settings[0]);
            Assert.Equal(5.5, limitation.Amount);
            Assert.IsType<MobilePaymentLimitation>(settings[1]);
        }

        [Fact]
        public void KnownTypeConverter_ThrowsWhenNoSubtypeFits()
        {
            // No subtype holds "NoSuchProperty", so no fallback fits and reading fails.
            Assert.Throws<NotSupportedException>(() => ReadSettings("[{\"PhoneSettingsType\":\"Other\",\"NoSuchProperty\":1}]"));
        }

        [Fact]
        public void ToQueryString_EscapesSkipsEmptyRepeatsListsAndFormatsDates()
        {
            // BanNumber and ToDate stay unset to show that empty values are left out of the query.
            DetailedUsageFilter filter = new DetailedUsageFilter
            {
                Service = "040 12",
                FromDate = new DateTime(2024, 3, 5, 14, 30, 0),
                CallTypes = new List<string> { "SMS", "Voice call" },
            };

            // The expected query starts with Service ("040%2012"), puts the default OrderBy=Date
            // and SortOrder=desc before FromDate, writes the date as 2024-03-05T14:30:00 with each
            // colon escaped to "%3A", repeats CallTypes once per item, and includes the default
            // PageSize of 8.
            string query = filter.ToQueryString();

            Assert.StartsWith("?Service=040%2012&", query);
            Assert.Contains("&OrderBy=Date&SortOrder=desc&FromDate=2024-03-05T14%3A30%3A00&", query);
            Assert.Contains("&CallTypes=SMS&CallTypes=Voice%20call&", query);
            Assert.Contains("&PageSize=8&", query);
            Assert.DoesNotContain("BanNumber", query);
            Assert.DoesNotContain("ToDate", query);
            // Exactly one '?' appears, so every later pair is joined with '&'.
            Assert.Equal(1, query.Split('?').Length - 1);
        }
    }
}
