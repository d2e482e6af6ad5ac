/*
 * Supplies the GraphQL text that asks for a temporary session, unless other text has been
 * assigned.
 */
namespace MeldeNo.Gelada.Queries
{
    public class Query_Gelada
    {
        private string queryText;
        public string Query
        {
            // Assigning null brings back the built-in query, because the getter falls back to it
            // whenever the stored text is null.
            get => queryText ?? @"
                query{
                  getTemporarySession(duration:730)
                }
            ";
            // An assigned text replaces the one written here.
            set
            {
                queryText = value;
            }
        }

        public override string ToString()
        {
            return Query;
        }
    }
}
