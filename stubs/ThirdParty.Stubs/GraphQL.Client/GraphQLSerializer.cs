// Stand-in for the old GraphQL client API (GraphQL.Common.Serializer): the JSON settings the
// client writes requests and reads replies with (camelCase names, as on the wire).
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace GraphQL.Common.Serializer
{
    public static class GraphQLSerializer
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            DateParseHandling = DateParseHandling.None,
        };
    }
}
