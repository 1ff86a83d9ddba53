using Newtonsoft.Json;
using System;

namespace GarsaVo.Requests
{
    /// <summary>
    /// A request to the web service: the address it is sent to on the live and on the test service
    /// (ApiMode). The addresses are not part of the body.
    /// </summary>
    public abstract class Request
    {
        [JsonIgnore]
        public Uri TestUri { get; protected set; }

        [JsonIgnore]
        public Uri LiveUri { get; protected set; }
    }
}
