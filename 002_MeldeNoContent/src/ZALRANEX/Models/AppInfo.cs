/*
 * Values that Snippet serializes to JSON as user data for an app snippet.
 */
namespace MeldeNo.Content.ZALRANEX.Models
{
    public class AppInfo
    {
        public string token { get; set; }
        public string appApiKey { get; set; }
        public int componentId { get; set; }
        public int trackingId { get; set; }
    }
}
