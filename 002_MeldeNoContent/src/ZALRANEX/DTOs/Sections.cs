/*
 * Deserialisation shapes for a question section: QuestionContentSection lists containers, and each
 * container lists its QuestionSnippets.
 */
using MeldeNo.Content.ZALRANEX.Models.ModelsProcessors;
using System.Collections.Generic;

namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class QuestionSectionContainer
    {
        public List<QuestionSnippet> snippets { get; set; }
        public string __typename { get; set; }
    }

    public class QuestionContentSection
    {
        public List<QuestionSectionContainer> sectionContainers { get; set; }
        public string __typename { get; set; }
    }
}
