/*
 * Deserialisation shapes for app snippets and content events: an App lists its Files, each with a
 * file type and a Location, and a ContentEvent carries an event's title, direction, colours,
 * styles and an Asset.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MeldeNo.Content.ZALRANEX.DTOs
{
    /// <summary>
    /// Within this namespace File means this class, so code here that needs System.IO.File must
    /// qualify it.
    /// </summary>
    public class File
    {
        public int appComponentId { get; set; }
        public string fileType { get; set; }
        public int id { get; set; }
        public string locationId { get; set; }
        public Location location { get; set; }
        public string __typename { get; set; }
    }

    public class ContentEvent
    {
        public int id { get; set; }
        public int entityId { get; set; }
        public string eventTitle { get; set; }
        public string eventDirection { get; set; }
        /// <summary>
        /// The JSON key event is a C# keyword, so the attribute maps it onto eventType.
        /// </summary>
        [JsonProperty("event")]
        public string eventType { get; set; }
        public string backgroundColor { get; set; }
        public string borderColor { get; set; }
        public string titleColor { get; set; }
        public Asset asset { get; set; }
        public string style { get; set; }
        public string triggerStyle { get; set; }
        public string __typename { get; set; }
    }

    public class App
    {
       public string appApiKey { get; set; }
        public string description { get; set; }
        public int id { get; set; }
        public string title { get; set; }
        public List<File> files { get; set; }
        public string __typename { get; set; }
    }
}
