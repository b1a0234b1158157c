namespace Bravinor.A1.SelfCare.Model.Phone
{
    public class ChangeDeviceRequest : RequestBase
    {
        /// <summary>
        /// Gets or sets the Device id.
        /// </summary>
        /// <value>
        /// The Device id.
        /// </value>
        public int DeviceId { get; set; }

        /// <summary>
        /// Logs the base request text and the chosen DeviceId.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()}, DeviceId: {DeviceId}";
        }

    }
}
