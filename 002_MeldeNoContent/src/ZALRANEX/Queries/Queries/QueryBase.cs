/*
 * Abstract query holder; AddFragment replaces Query with the given text, not appending, and
 * returns this.
 */
using GraphQL;

namespace MeldeNo.Content.ZALRANEX.Queries.Queries
{
    public abstract class QueryBase
	{

		public QueryBase AddFragment(string fg)
		{
			this.Query = fg.ToString();
			return this;
		}
        public abstract string Query { get; set; }
    }
}
