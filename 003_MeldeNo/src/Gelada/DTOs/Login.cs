using Newtonsoft.Json;

namespace MeldeNo.Gelada.DTOs
{
    /// <summary>
    /// Maps the login object of the gateway's login response.
    /// </summary>
    public class Login
    {
        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("refreshToken")]
        public string RefreshToken { get; set; }

        [JsonProperty("user")]
        public User User { get; set; }
    }
}
