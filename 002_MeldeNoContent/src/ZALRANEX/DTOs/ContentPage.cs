/*
 * Mutable data holder for one content page, carrying its id, url, title, sort value, bookmark
 * flag, sections, related search pages and owning group.
 */
using System.Collections.Generic;
using GraphQL.Common;
namespace MeldeNo.Content.ZALRANEX.DTOs
{
    public class ContentPage
    {
        public int id { get; set; }
        public string url { get; set; }
        public string title { get; set; }
        public int sort { get; set; }
        public bool isBookmarked { get; set; }
        /// <summary>
        /// Lists and objects stay null until assigned, so check them before iterating.
        /// </summary>
        public List<QuestionContentSection> contentSections { get; set; }
        public List<SearchContentPage> searchContentPages { get; set; }
        public string __typename { get; set; }
        public SearchContentGroup contentGroup { get; set; }




    }

}
