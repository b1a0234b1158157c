/*
 * OrderResult holds the fields that Json.NET writes out, and OrderResultModel adds error details
 * that it skips.
 */
using System;

using Newtonsoft.Json;

namespace Bravinor.A1.SelfCare.Model
{
    public class OrderResult
    {
        public string Message { get; set; }

        public bool AlreadyProccessed { get; set; }

        public string TransactionId { get; set; }
    }

    public class OrderResultModel : OrderResult
    {
        public OrderResultModel()
        {
            // Message starts as empty, so a new result never serializes a null message.
            Message = string.Empty;
        }

        [JsonIgnore]
        public string ErrorCode { get; set; }

        [JsonIgnore]
        public string MessageEng { get; set; }

        [JsonIgnore]
        public bool IsError { get; set; }

        [JsonIgnore]
        public Exception Exception { get; set; }
    }
}
