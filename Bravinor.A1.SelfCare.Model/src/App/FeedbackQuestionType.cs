namespace Bravinor.A1.SelfCare.Model.App
{
    /// <summary>
    /// Topic of a feedback (FeedbacksRequest.QuestionType).
    /// </summary>
    public enum FeedbackQuestionType
    {
    }
}
