using Newtonsoft.Json;

namespace GarsaVo.Requests
{
    /// <summary>
    /// The user's log-in: the same wire names as the registration's username and password.
    /// </summary>
    public class LoginRequest : Request
    {
        [JsonProperty("username", Required = Required.Always)]
        public string Username { get; set; }

        [JsonProperty("password", Required = Required.Always)]
        public string Password { get; set; }
    }
}
