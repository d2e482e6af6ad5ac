/*
 * Mutable data holder for one container inside a section, holding styling, an event and its
 * snippets.
 */
using GraphQL.Common;
using MeldeNo.Content.ZALRANEX.Models;
using System.Collections.Generic;
namespace MeldeNo.Content.ZALRANEX.DTOs
{

    public class SectionContainer
    {
        public int id { get; set; }
        public int sort { get; set; }
        public string identifier { get; set; }
        /// <summary>
        /// Refers to the parent section by plain integer id, not by object reference.
        /// </summary>
        public int sectionId { get; set; }
        public string backgroundColor { get; set; }
        public string borderColor { get; set; }
        public ContentEvent contentEvent { get; set; }
        public List<Snippet> snippets { get; set; }
        public string __typename { get; set; }

    }
}
