namespace Bravinor.A1.SelfCare.Model.EpgAndVod
{
    /// <summary>
    /// Addresses one programme; Id fills the {Id} route segment.
    /// </summary>
    public class GetProgramRequest
    {
        /// <summary>
        /// Id of the programme.
        /// </summary>
        public long Id { get; set; }
    }
}
