/*
 * Builds a getContentSection query for one section id that lists each container's snippets by id
 * and type name.
 */
using MeldeNo.Content.ZALRANEX.Queries.Fragments.Snippets;

namespace MeldeNo.Content.ZALRANEX.Queries.Queries
{
    public class Query_GetContentSection : QueryBase
    {
        private string queryText;
        public override string Query
        {
            get
            {
                // The text spreads text, button, img and app but defines none of them, so the
                // server accepts it only once those fragment definitions are added to the same
                // document, for example through the Query setter.
                return queryText ?? @"
	            query {
                  contentSection {
                    getContentSection(contentSectionId: "+ sectionId + @") {
                      sectionContainers {
                        snippets {
                          id
                          __typename
                          ...text
                          ...button
                          ...img
                          ...app
                        }
                      }
                    }
                  }
                }
            ";
            }
            set
            {
                this.queryText = value;
            }
        }
        private readonly int sectionId;
        public Query_GetContentSection(int sectionId)
        {
            this.sectionId = sectionId;
        }

        public override string ToString()
        {
            return this.Query;
        }
    }
}
