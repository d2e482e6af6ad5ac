/*
 * Builds a bookmark query whose fixed text lists each bookmark with its page and that page's
 * content group.
 */
namespace MeldeNo.Content.ZALRANEX.Queries.Queries.Bookmarks
{
    public class Query_GetUserBookmarks : QueryBase
    {
        private string queryText;
        public override string Query
        {
            get
            {
                // Returns queryText when it has been set, otherwise the fixed text; the text has
                // no arguments, so nothing in the request itself picks whose bookmarks come back.
                return queryText ?? @"
                query {
                  bookmark {
                    getBooksmarksPerUser {
                      id
                      contentPageId
                      sort
                      datetime
                      contentPage {
                        id
                        title
                        url
                        contentGroup {
                          id
                          title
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
        public override string ToString()
        {
            return this.Query;
        }
    }
}
