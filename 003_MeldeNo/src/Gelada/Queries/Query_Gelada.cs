namespace MeldeNo.Gelada.Queries
{
    /// <summary>
    /// Query text asking for a temporary session with duration 730.
    /// </summary>
    public class Query_Gelada
    {
        public string Query
        {
            get => @"
                query{
                  getTemporarySession(duration:730)
                }
            ";
            // Assigning Query calls this setter again and never ends, so the text is read-only in
            // practice.
            set
            {
                Query = value;
            }
        }

        public override string ToString()
        {
            return Query;
        }
    }
}
