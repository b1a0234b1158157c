namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// Addresses one customer setting; Key fills the {Key} route segment.
    /// </summary>
    public class UserSettingRequest : RequestBase
    {
        /// <summary>
        /// Name of the setting.
        /// </summary>
        public string Key { get; set; }
    }
}
