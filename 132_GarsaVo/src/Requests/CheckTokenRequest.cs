using Newtonsoft.Json;

namespace GarsaVo.Requests
{
    /// <summary>
    /// Asks the service whether the activation token stored at registration is still valid.
    /// </summary>
    public class CheckTokenRequest : Request
    {
        [JsonProperty("token", Required = Required.Always)]
        public string Token { get; set; }
    }
}
