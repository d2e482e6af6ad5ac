/*
 * Property bags for question answers. A ResponseSet lists AvailableResponse entries, each with a
 * label, a string value and the id of its owning response set. A Tick pairs a label with an
 * integer slider position.
 */
using System.Collections.Generic;

namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class AvailableResponse
    {
        public int id { get; set; }
        public string label { get; set; }
        public int questionResponseSetId { get; set; }
        public string value { get; set; }
        public string __typename { get; set; }
    }

    public class ResponseSet
    {
        public List<AvailableResponse> availableResponses { get; set; }
        public string __typename { get; set; }
    }

    public class Tick
    {
        public string label { get; set; }
        public int sliderValue { get; set; }
        public string __typename { get; set; }
    }
}
