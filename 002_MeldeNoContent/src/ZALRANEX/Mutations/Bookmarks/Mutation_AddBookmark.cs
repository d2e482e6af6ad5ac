/*
 * Builds a GraphQL mutation that bookmarks a content page and asks back the bookmark's id and page
 * id.
 */
namespace MeldeNo.Content.ZALRANEX.Mutations.Bookmarks
{
    public class Mutation_AddBookmark
    {
        private readonly int contentPageId;

        private string queryText;
        public string Query
        {
            // Generated from contentPageId on each read until a text is assigned; for example,
            // page 7 gives contentPageId:7.
            get => queryText ?? $@"
              mutation {{
                bookmark {{
                  addBookmark(input: {{ contentPageId:{contentPageId}}}) {{
                    id
                    contentPageId
                  }}
                }}
              }}
            ";
            set => queryText = value;
        }

        public Mutation_AddBookmark(int contentPageId)
        {
            this.contentPageId = contentPageId;
        }

        public override string ToString()
        {
            return Query;
        }
    }
}
