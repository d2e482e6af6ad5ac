/*
 * Holds the one process-wide GraphQL client for the main API, created lazily under a lock. It
 * carries a fixed User-Agent header and, when a "bearer" value is stored, an Authorization header
 * set once at construction. Post checks connectivity and sends the query as a mutation. It turns
 * HTTP-level GraphQL exceptions into a response holding only an error message, so callers handle
 * those failures through the response.
 */
using System;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.Client.Http;
using GraphQL.Common.Request;
using GraphQL.Common.Response;

namespace MeldeNo.Services
{
    public class GraphClient
    {
        private readonly IConnectivityService _connectivityService;
        private static GraphClient singletonInstance;
        private readonly GraphQLHttpClient _client;
        private StorageService _storageService;
        private string baseUrlGraphQL = Environment.GetEnvironmentVariable("MELDENO_API_URL") ?? "https://api.wellness-platform.example/graphql";
        private static readonly object padlock = new object();

        private GraphClient()
        {
            _connectivityService = new ConnectivityService();
            _client = new GraphQLHttpClient(baseUrlGraphQL);
            _client.DefaultRequestHeaders.Add("User-Agent", "Xamarin");
            AddAuthorizationHeader();
        }

        private void AddAuthorizationHeader()
        {
            _storageService = new StorageService();
            // Reads synchronously with .Result because a constructor cannot await; surrounding
            // double quotes are trimmed, so a value stored with its quotes around xyz becomes xyz.
            var bearer = _storageService.Get("bearer").Result;
            if (bearer != null)
            {
                AddAuthorization(bearer.Trim('"'));
                return;
            }

            RemoveAuthorization();
        }

        public void AddAuthorization(string authorization)
        {
            // An existing Authorization header is kept, so a second call with another token
            // changes nothing until RemoveAuthorization runs.
            if (!_client.DefaultRequestHeaders.Contains("Authorization"))
            {
                _client.DefaultRequestHeaders.Add("Authorization", authorization.ToString());
            }
        }

        public void RemoveAuthorization()
        {
            try
            {
                // Any exception from removing the header is caught and ignored.
                _client.DefaultRequestHeaders.Remove("Authorization");
            }
            catch (Exception)
            {
            }
        }

        public static GraphClient GetSingletonInstance
        {
            get
            {
                lock (padlock)
                {
                    return singletonInstance ?? (singletonInstance = new GraphClient());
                }
            }
        }

        public async Task<GraphQLResponse> Post(string query)
        {
            // An empty query returns null without sending a request, so callers then get a null
            // response.
            if (query.IsEmpty())
                return null;

            // Throws TalmeTixException before any request when offline.
            _connectivityService.ThrowErrorIfNotConnected();

            var request = new GraphQLRequest
            {
                Query = query
            };

            try
            {
                return await _client.SendMutationAsync(request);
            }
            catch (GraphQLHttpException ex)
            {
                var response = new GraphQLResponse();
                response.Errors = new[]
                {
                    new GraphQLError { Message = ex.Message }
                };
                return response;
            }
        }
    }
}
