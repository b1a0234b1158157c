namespace Bravinor.A1.SelfCare.Model
{
    /// <summary>
    /// A rejected request field, as listed in ErrorModel.ValidationErrors.
    /// </summary>
    public class ValidationError
    {
        /// <summary>
        /// Name of the request property that failed validation.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Code of the rule that failed, e.g. "notempty_error".
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// Text of the failure.
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
