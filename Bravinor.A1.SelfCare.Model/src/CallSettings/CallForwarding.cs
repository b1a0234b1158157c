/*
 * Call forwarding setting, tagged by its attribute with the CallForwarding settings type.
 */
namespace Bravinor.A1.SelfCare.Model.CallSettings
{
    [PhoneSettingsType(PhoneSettingsType.CallForwarding)]
    public class CallForwarding : PhoneSettingsBaseModel
    {
        public const string VoiceMailPhoneNumber = "38600000000";
        public CallForwardingOption? CallForwardingOption { get; set; }
        public string PhoneNumber { get; set; }        
        /// <summary>
        /// Wait time is held as a string, not a number.
        /// </summary>
        public string WaitTimeSec { get; set; }        
    }
}
