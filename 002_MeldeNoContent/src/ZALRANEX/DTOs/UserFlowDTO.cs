/*
 * JSON shapes for a user flow response, nested as userFlow, then getUserFlow, then userFlowSteps.
 * JsonProperty attributes map the camel-case keys onto the PascalCase properties. Each step
 * carries its sort value, completion flag, repetition data, last viewed page and content group.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class UserFlowDTO
    {
        [JsonProperty("userFlow")]
        public UserFlow UserFlow { get; set; }
    }

    public class UserFlow
    {
        [JsonProperty("getUserFlow")]
        public GetUserFlow GetUserFlow { get; set; }
    }

    public class GetUserFlow
    {
        [JsonProperty("userFlowSteps")]
        public List<UserFlowStep> UserFlowSteps { get; set; }
    }

    public class UserFlowStep
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("userFlowId")]
        public int UserFlowId { get; set; }

        [JsonProperty("stepName")]
        public string StepName { get; set; }

        /// <summary>
        /// Order value of the step within the flow; nothing here sorts the UserFlowSteps list by
        /// it.
        /// </summary>
        [JsonProperty("sort")]
        public int Sort { get; set; }

        [JsonProperty("isComplete")]
        public bool IsComplete { get; set; }

        [JsonProperty("lastViewedContentPage")]
        public LastViewedContentPage LastViewedContentPage { get; set; }

        [JsonProperty("repetitionAllowed")]
        public int RepetitionAllowed { get; set; }

        [JsonProperty("userRepetition")]
        public List<UserRepetition> UserRepetition { get; set; }

        [JsonProperty("contentGroup")]
        public SearchContentGroup ContentGroup { get; set; }
    }

    public class UserRepetition
    {
        [JsonProperty("id")]
        public int Id { get; set; }
    }

    public class LastViewedContentPage
    {
        /// <summary>
        /// Nullable, so a JSON null id deserializes to null instead of failing as it would for a
        /// plain int.
        /// </summary>
        [JsonProperty("id")]
        public int? Id { get; set; }
    }
}
