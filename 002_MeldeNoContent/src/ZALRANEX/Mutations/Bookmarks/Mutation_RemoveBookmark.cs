/*
 * Builds a GraphQL mutation that removes the bookmark for one content page.
 */
namespace MeldeNo.Content.ZALRANEX.Mutations.Bookmarks
{
    public class Mutation_RemoveBookmark
    {
        private readonly int contentPageId;

        private string queryText;
        public string Query
        {
            // removeBookmark has no selection set, which GraphQL allows only for a scalar or enum
            // result. An assigned text replaces this one.
            get => queryText ?? $@"
              mutation {{
                bookmark {{
                  removeBookmark(input: {{ contentPageId:{contentPageId}}})
                }}
              }}
            ";
            set => queryText = value;
        }

        public Mutation_RemoveBookmark(int contentPageId)
        {
            this.contentPageId = contentPageId;
        }

        public override string ToString()
        {
            return Query;
        }
    }
}
