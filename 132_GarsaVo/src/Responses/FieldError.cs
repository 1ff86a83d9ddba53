using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace GarsaVo.Responses
{
    /// <summary>
    /// One entry of an ErrorResponse's errors: the fields the service refused, each with its message.
    /// </summary>
    public class FieldError
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> ErrorDict { get; set; }
    }
}
