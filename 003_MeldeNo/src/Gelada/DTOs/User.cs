using Newtonsoft.Json;

namespace MeldeNo.Gelada.DTOs
{
    /// <summary>
    /// Maps the user of the gateway's login response.
    /// </summary>
    public class User
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("firstname")]
        public string Firstname { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
