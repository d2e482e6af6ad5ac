// Stand-in for the old GraphQL client API (GraphQL.Client 2.0-alpha: GraphQL.Client.Http).
// Posts the request as JSON to the endpoint and reads the {data, errors} reply with Newtonsoft.
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using GraphQL.Common.Request;
using GraphQL.Common.Response;
using GraphQL.Common.Serializer;
using Newtonsoft.Json;

namespace GraphQL.Client.Http
{
    public class GraphQLHttpClient
    {
        private readonly HttpClient httpClient = new HttpClient();
        private readonly Uri endPoint;

        public GraphQLHttpClient(string endPoint)
        {
            this.endPoint = new Uri(endPoint);
        }

        public HttpRequestHeaders DefaultRequestHeaders => httpClient.DefaultRequestHeaders;

        public Task<GraphQLResponse> SendMutationAsync(string query) =>
            SendMutationAsync(new GraphQLRequest { Query = query });

        /// <summary>
        /// The reply body is read as a GraphQL response whatever the status code; only a body that
        /// is not JSON on a failed status becomes a GraphQLHttpException.
        /// </summary>
        public async Task<GraphQLResponse> SendMutationAsync(GraphQLRequest request)
        {
            var body = JsonConvert.SerializeObject(request, GraphQLSerializer.Settings);
            using (var content = new StringContent(body, Encoding.UTF8, "application/json"))
            using (var reply = await httpClient.PostAsync(endPoint, content).ConfigureAwait(false))
            {
                var text = await reply.Content.ReadAsStringAsync().ConfigureAwait(false);
                try
                {
                    return GraphQLResponse.FromJson(text);
                }
                catch (JsonException) when (!reply.IsSuccessStatusCode)
                {
                    throw new GraphQLHttpException(reply);
                }
            }
        }
    }

    public class GraphQLHttpException : Exception
    {
        public HttpResponseMessage HttpResponseMessage { get; }

        public GraphQLHttpException(HttpResponseMessage httpResponseMessage)
            : base($"Unexpected HttpResponseMessage with code: {(int)httpResponseMessage.StatusCode} {httpResponseMessage.StatusCode}")
        {
            HttpResponseMessage = httpResponseMessage;
        }
    }
}
