/*
 * Exception holding the details of a failed web API call: status code, error code, messages,
 * validation errors and the server stack trace. When both error code and error message are set,
 * Message combines these details into one string.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Bravinor.A1.SelfCare.Model;

namespace Bravinor.A1.SelfCare.Client
{
    public class WebApiException : Exception
    {
        public WebApiException()
        {
        }

        public WebApiException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public override string Message
        {
            get
            {
                // Without both an error code and an error message, the text given to the
                // constructor, or the default, is returned unchanged.
                if (string.IsNullOrEmpty(this.ErrorCode) || string.IsNullOrEmpty(this.ErrorMessage)) return base.Message;

                string validationErrorsMessage = null;
                if (this.ValidationErrors != null && this.ValidationErrors.Count > 0)
                {
                    validationErrorsMessage = "validationErrors: ";
                    foreach (var validationError in this.ValidationErrors)
                    {
                        // Each error is appended after a comma, so errors "a" and "b" give
                        // "validationErrors: , 'a', 'b'".
                        validationErrorsMessage = string.Format("{0}, '{1}'", validationErrorsMessage, validationError.ErrorMessage);
                    }
                }

                string localizedErrorMessage = null;
                if (!string.IsNullOrEmpty(this.LocalizedErrorMessage))
                {
                    localizedErrorMessage = string.Format("LocalizedErrorMessage: {0}", this.LocalizedErrorMessage);
                }

                string webApiStackTrace = null;
                // The server stack trace is left out for the "ModelStateNotValid" error code.
                if (!string.IsNullOrEmpty(this.WebApiStackTrace) && this.ErrorCode != "ModelStateNotValid")
                {
                    webApiStackTrace = string.Format("WebApiStackTrace: {0}", this.WebApiStackTrace);
                }

                // Parts left null format as empty text, so their slots still appear as ", , ".
                return string.Format("HttpStatusCode: '{0}', ErrorCode: '{1}', ErrorMessage: '{2}', {3}, {4}, {5}", 
                    this.HttpStatusCode, this.ErrorCode, this.ErrorMessage, localizedErrorMessage, validationErrorsMessage, webApiStackTrace);
            }
        }

        public HttpStatusCode HttpStatusCode { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string LocalizedErrorMessage { get; set; }
        public List<ValidationError> ValidationErrors { get; set; }
        public string WebApiStackTrace { get; set; }
        /// <summary>
        /// ErrorModel is not included in Message.
        /// </summary>
        public ErrorModel ErrorModel { get; set; }
    }
}
