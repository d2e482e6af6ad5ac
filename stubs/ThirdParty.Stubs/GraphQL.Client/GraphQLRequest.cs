// Stand-in for the old GraphQL client API (GraphQL.Common.Request): the body the client posts.
namespace GraphQL.Common.Request
{
    public class GraphQLRequest
    {
        public string Query { get; set; }
        public string OperationName { get; set; }
        public object Variables { get; set; }
    }
}
