using MeldeNo.Content.ZALRANEX.Models.ModelsProcessors;
using System.Collections.Generic;

namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class SectionContainer2
    {
        /// <summary>
        /// Section containers hold question snippets.
        /// </summary>
        public List<QuestionSnippet> snippets { get; set; }
        public string __typename { get; set; }
    }

    public class ContentSection2
    {
        public List<SectionContainer2> sectionContainers { get; set; }
        public string __typename { get; set; }
    }
}
