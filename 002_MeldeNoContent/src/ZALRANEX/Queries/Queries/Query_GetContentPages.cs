/*
 * Builds a searchContentPages query for one content group, returning both unpublished and
 * published pages with their sort order, parent and bookmark flag.
 */
namespace MeldeNo.Content.ZALRANEX.Queries.Queries
{
    public class Query_GetContentPages : QueryBase
    {
        private string queryText;
        public override string Query
        {
            get
            {
                // contentGroupId is an int written as a bare literal, so no quoting is needed; a
                // set queryText replaces the whole text.
                return queryText ?? @"
              query {
                contentPage {
                  searchContentPages(
                    contentGroupId: "+ this.contentGroupId + @"
                    status: [UNPUBLISHED, PUBLISHED]
                  ) {
                    id
                    title
                    url
                    status
                    sort
                    parentId
                    isBookmarked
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

        /// <summary>
        /// Zero or negative ids are not rejected and are sent as written.
        /// </summary>
        private readonly int contentGroupId;

        public Query_GetContentPages(int contentGroupId)
        {
            this.contentGroupId = contentGroupId;
        }

        public override string ToString()
        {
            return this.Query;
        }
    }
}
