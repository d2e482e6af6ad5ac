/*
 * Holds lists of section containers and search content sections, plus a __typename string.
 */
using System.Collections.Generic;

namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class ContentSection
    {
        public List<SectionContainer> sectionContainers { get; set; }
        public List<SearchContentSection> searchContentSections { get; set; }
        public string __typename { get; set; }
    }
}
