/*
 * Mutable data holder for one page section, linked to its page and layout by integer ids, with
 * style strings, an event and containers.
 */
using GraphQL.Common;
using System.Collections.Generic;
namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class SearchContentSection
    {
        public int id { get; set; }
        public int contentPageId { get; set; }
        public int contentLayoutId { get; set; }
        /// <summary>
        /// Only carries the sort value; nothing in this class orders sections by it.
        /// </summary>
        public int sort { get; set; }
        public string backgroundColor { get; set; }
        public string borderColor { get; set; }
        public string style { get; set; }
        public ContentEvent contentEvent { get; set; }
        public List<SectionContainer> sectionContainers { get; set; }
        public string __typename { get; set; }

 

    }

}
