using Newtonsoft.Json;
using System.Collections.Generic;

namespace GarsaVo.Responses
{
    /// <summary>
    /// The service's error in place of a response: its code and message.
    /// </summary>
    public class ErrorResponse
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// The fields refused, when the service gives no general message.
        /// </summary>
        [JsonProperty("errors")]
        public List<FieldError> Errors { get; set; }
    }
}
