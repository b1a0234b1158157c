using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model
{
    /// <summary>
    /// Error body the API answers with on a failed call; RestClient reads it into WebApiException.
    /// </summary>
    public class ErrorModel
    {
        /// <summary>
        /// Machine-readable code, e.g. "ModelStateNotValid".
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// Text of the error.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Error text in the user's language, when the server has one.
        /// </summary>
        public string LocalizedErrorMessage { get; set; }

        /// <summary>
        /// One entry per rejected request field.
        /// </summary>
        public List<ValidationError> ValidationErrors { get; set; }

        /// <summary>
        /// Server or client stack trace, when known.
        /// </summary>
        public string StackTrace { get; set; }
    }
}
