namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// Details of the SIM card of a line.
    /// </summary>
    public class SimInformation
    {
        /// <summary>
        /// Serial number of the SIM card.
        /// </summary>
        public string SimNumber { get; set; }

        /// <summary>
        /// PUK code.
        /// </summary>
        public string Puk1 { get; set; }

        /// <summary>
        /// PUK2 code.
        /// </summary>
        public string Puk2 { get; set; }

        /// <summary>
        /// PIN2 code.
        /// </summary>
        public string Pin2 { get; set; }
    }
}
