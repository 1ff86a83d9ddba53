using Newtonsoft.Json;

namespace GarsaVo.Responses
{
    /// <summary>
    /// The user's details the service returns on a successful log-in.
    /// </summary>
    public class LoginResponse
    {
        [JsonProperty("userId")]
        public string UserId { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("license")]
        public string License { get; set; }

        [JsonProperty("companyName")]
        public string CompanyName { get; set; }
    }
}
