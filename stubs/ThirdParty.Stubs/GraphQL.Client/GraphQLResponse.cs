// Stand-in for the old GraphQL client API (GraphQL.Common.Response, GraphQL.Common): the reply
// {data, errors} as read by the client; Data stays the JSON object, typed dynamic.
using GraphQL.Common.Serializer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GraphQL.Common.Response
{
    public class GraphQLResponse
    {
        public dynamic Data { get; set; }
        public GraphQLError[] Errors { get; set; }

        /// <summary>
        /// Reads one field of Data into T, e.g. GetDataFieldAs&lt;UserQuery&gt;("user").
        /// </summary>
        public T GetDataFieldAs<T>(string fieldName)
        {
            var field = (((object)Data) as JObject)?.GetValue(fieldName);
            return field == null ? default(T) : field.ToObject<T>(JsonSerializer.Create(GraphQLSerializer.Settings));
        }

        /// <summary>
        /// A JSON null or missing "data" leaves Data null.
        /// </summary>
        internal static GraphQLResponse FromJson(string json)
        {
            var reply = JsonConvert.DeserializeObject<JObject>(json, GraphQLSerializer.Settings)
                ?? throw new JsonSerializationException("Empty GraphQL reply");
            var data = reply.GetValue("data");
            return new GraphQLResponse
            {
                Data = data?.Type == JTokenType.Object ? data : null,
                Errors = reply.GetValue("errors")?.ToObject<GraphQLError[]>(),
            };
        }
    }

    public class GraphQLError
    {
        public string Message { get; set; }
        public GraphQLLocation[] Locations { get; set; }
    }
}

namespace GraphQL.Common
{
    /// <summary>
    /// Where in the sent document an error was found.
    /// </summary>
    public class GraphQLLocation
    {
        public int Line { get; set; }
        public int Column { get; set; }
    }
}
