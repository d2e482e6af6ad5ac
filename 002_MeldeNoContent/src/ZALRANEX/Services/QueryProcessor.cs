/*
 * Runs one GraphQL request as a fluent chain: set the token and the request, call Validate, await
 * Perform, then call Deserialize on the result data. Perform throws unless Validate ran first, and
 * Deserialize throws unless Perform finished. Each instance holds per-request state and its own
 * client headers, so one instance serves one request.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using GraphQL.Client.Http;
using GraphQL.Common.Request;
using GraphQL.Common.Response;
using Newtonsoft.Json;

namespace MeldeNo.Content.ZALRANEX.Services
{
    public class QueryProcessor<T> where T: class
    {
        private GraphQLRequest Request { get; set; }
        public string AuthorizationToken { get; private set; }
        private bool isValid { get; set; }
        public T Response { get; private set; }
        public GraphQLResponse GraphQLResponse { get; private set; }
        public bool ActionPerformed { get; private set; }
        
        private GraphQLHttpClient GraphQlClient { get; set; }

        public QueryProcessor()
        {
            isValid = false;
            ActionPerformed = false;

            // The endpoint comes from the MELDENO_CONTENT_URL environment variable when it is set,
            // and from a built-in default otherwise.
            GraphQlClient = new GraphQLHttpClient(Environment.GetEnvironmentVariable("MELDENO_CONTENT_URL") ?? "https://api.evlafen.com/graphql");
        }

        public QueryProcessor<T> DefineAuthorization(string authorization)
        {
            AuthorizationToken = authorization;

            // This adds the header rather than replacing it, so call it only once per instance.
            GraphQlClient.DefaultRequestHeaders.Add("Authorization", AuthorizationToken);

            return this;
        }

        public QueryProcessor<T> DefineRequest(GraphQLRequest request)
        {
            Request = request;

            return this;
        }

        public QueryProcessor<T> Validate()
        {
            if (Request == null)
                throw new ArgumentException("Request can't be null");

            isValid = true;

            return this;
        }

        public async Task<QueryProcessor<T>> Perform()
        {
            if (!isValid)
                throw new InvalidDataException("Perform Validate() to validate the object.");

            // Every request, whether a query or a mutation, is sent with SendMutationAsync.
            GraphQLResponse = await GraphQlClient.SendMutationAsync(Request);

            // A null Data is treated as failure, and the first server error message becomes the
            // exception text.
            if (GraphQLResponse.Data == null)
                throw new InvalidDataException(GraphQLResponse.Errors[0].Message.ToString());

            ActionPerformed = true;

            return this;
        }

        public T Deserialize(bool deserialize = true)
        {
            if(!ActionPerformed)
                throw new InvalidDataException("Action not performed. Use .Perform()");

            var data = GraphQLResponse.Data.ToString();

            // Passing false returns the Data JSON text without parsing it, which only fits when T
            // is string.
            if (!deserialize)
                return (T) data;

            return JsonConvert.DeserializeObject<T>(data);
        }
    }
}
