using Newtonsoft.Json;

namespace GarsaVo.Responses
{
    /// <summary>
    /// A successful registration: the activation token that later token checks send back.
    /// </summary>
    public class RegisterResponse
    {
        [JsonProperty("token")]
        public string Token { get; set; }
    }
}
