namespace Bravinor.A1.SelfCare.Model.App
{
    /// <summary>
    /// Feedback the user writes in the app, for the subscriber in the base fields.
    /// </summary>
    public class FeedbacksRequest : RequestBase
    {
        /// <summary>
        /// Text of the feedback.
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// Address to answer to, or null.
        /// </summary>
        public string ResponseToEmail { get; set; }

        /// <summary>
        /// Topic the feedback is about.
        /// </summary>
        public FeedbackQuestionType QuestionType { get; set; }
    }
}
