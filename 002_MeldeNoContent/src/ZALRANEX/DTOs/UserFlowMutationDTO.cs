/*
 * JSON shapes for step-tracking responses. UserFlowMutationDTO and UserFlowPageMutationDTO both
 * wrap a UserFlowStepTrack under userFlowStepTrack. That object can hold a started step, a started
 * page completion, or both. UserFlowTrackingDTO declares no members.
 */
using Newtonsoft.Json;

namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class UserFlowMutationDTO
    {
        [JsonProperty("userFlowStepTrack")]
        public UserFlowStepTrack UserFlowStepTrack { get; set; }
    }

    public class UserFlowStepTrack
    {
        [JsonProperty("startUserFlowStep")]
        public StartUserFlowStep StartUserFlowStep { get; set; }

         [JsonProperty("startContentPageCompletion")]
        public StartContentPageCompletion StartContentPageCompletion { get; set; }
    }

    public class StartUserFlowStep
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("started")]
        public string Started { get; set; }

        /// <summary>
        /// Typed as object, so any JSON value, null included, is kept in whatever form Json.NET
        /// produces.
        /// </summary>
        [JsonProperty("completed")]
        public object Completed { get; set; }
    }

    public class UserFlowPageMutationDTO
    {
        [JsonProperty("userFlowStepTrack")]
        public UserFlowStepTrack UserFlowStepTrack { get; set; }
    }

     public class StartContentPageCompletion
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("contentPageId")]
        public int ContentPageId { get; set; }
        [JsonProperty("userFlowStepTrackId")]
        public int UserFlowStepTrackId { get; set; }

        /// <summary>
        /// Nullable, so a JSON null user id deserializes to null instead of failing.
        /// </summary>
        [JsonProperty("userId")]
        public int? UserId { get; set; }
    }

    public class  UserFlowTrackingDTO
    {

    }

}
