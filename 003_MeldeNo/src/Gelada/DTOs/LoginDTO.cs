/*
 * Maps the JSON "login" field of a response onto a Login object.
 */
using Newtonsoft.Json;

namespace MeldeNo.Gelada.DTOs
{
    public class LoginDTO
    {
        [JsonProperty("login")]
        public Login Login { get; set; }
    }
}
