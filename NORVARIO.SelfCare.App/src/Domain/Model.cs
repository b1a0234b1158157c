/*
 * Wraps a call result of type T together with an error flag, an error code, a description and any
 * validation errors.
 */
using Bravinor.A1.SelfCare.Model;
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Domain
{
    public class Model<T>
    {
        public T Result { get; set; }
        public bool HasError { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorDescription { get; set; }

        public List<ValidationError> ValidationErrors { get; set; }
    }
}
