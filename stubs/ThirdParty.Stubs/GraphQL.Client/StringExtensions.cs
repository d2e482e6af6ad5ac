// Stand-in for GraphQL.NET 2.x's string helper IsEmpty in namespace GraphQL, which the app
// still calls; named apart from GraphQL.NET 8's own GraphQL.StringExtensions.
namespace GraphQL
{
    public static class GraphQLStringExtensions
    {
        public static bool IsEmpty(this string value) => string.IsNullOrEmpty(value);
    }
}
