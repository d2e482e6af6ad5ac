/*
 * Holds the temporary session string read from a JSON response's getTemporarySession field.
 */
using Newtonsoft.Json;

namespace MeldeNo.Gelada.DTOs
{
    public class GeladaTokenDTO
    {
        [JsonProperty("getTemporarySession")]
        public string GetTemporarySession { get; set; }
    }
}
