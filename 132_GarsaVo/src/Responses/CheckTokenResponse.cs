using Newtonsoft.Json;

namespace GarsaVo.Responses
{
    /// <summary>
    /// The answer to a token check: the token, empty when it is no longer valid.
    /// </summary>
    public class CheckTokenResponse
    {
        [JsonProperty("token")]
        public string Token { get; set; }
    }
}
