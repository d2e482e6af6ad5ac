/*
 * Holds the four values that Mutation_SaveUserData writes into its mutation text.
 */
namespace MeldeNo.Content.ZALRANEX.Models
{
    public class AppSnippet
    {
        public string AppApiKey { get; set; }
        public int AppComponentId { get; set; }
        public int TrackingId { get; set; }
        public string Content { get; set; }
    }
}
