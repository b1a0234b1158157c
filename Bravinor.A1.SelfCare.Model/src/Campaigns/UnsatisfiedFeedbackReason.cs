namespace Bravinor.A1.SelfCare.Model.Campaigns
{
    /// <summary>
    /// Why a customer is not satisfied with the network quality.
    /// </summary>
    public enum UnsatisfiedFeedbackReason
    {
        /// <summary>
        /// No reason given.
        /// </summary>
        None,
        LosingLteSignal,
        NoLte,
        SlowDataTransfer,
        BadQualityOfVideo,
        NoSignalInside,
        Other
    }
}
