/*
 * Wraps one GraphQLHttpClient in a fluent request builder. Callers set a query with AddQuery,
 * optionally add an Authorization header with AddAuthorization, then call ExecuteAsync.
 * ExecuteAsync sends the query as a mutation, keeps the response and clears the query, so AddQuery
 * must be called again before each ExecuteAsync.
 */
using GraphQL;
using GraphQL.Client.Http;
using GraphQL.Common.Request;
using GraphQL.Common.Response;
using GraphQL.Common.Serializer;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Threading.Tasks;
using static Newtonsoft.Json.JsonConvert;
using MeldeNo.Extensions;
using System.Net.Http;

namespace MeldeNo.Services
{
    public class BaseClient
    {

        private GraphQLHttpClient GraphQlClient { get; }

        private string Query { get; set; }

        public string AuthorizationToken { get; private set; }

        public GraphQLResponse GraphQLResponse { get; private set; }

        public BaseClient(string baseUrl)
        {
            GraphQlClient = new GraphQLHttpClient(baseUrl);
        }


        public BaseClient AddAuthorization(string authorization)
        {
            AuthorizationToken = authorization;
            // The header goes into the client's default headers and stays for later requests;
            // Cleanup only clears the AuthorizationToken property.
            GraphQlClient.DefaultRequestHeaders.Add("Authorization", AuthorizationToken);
            return this;
        }

        public BaseClient AddQuery(string query)
        {
            Query = query;
            return this;
        }

        public async Task<BaseClient> ExecuteAsync()
        {
            Validate();

            GraphQLResponse =
                await GraphQlClient.SendMutationAsync(Query);

            ValidateResponse();
            Cleanup();
            return this;
        }

        private void ValidateResponse()
        {
            // A response without data becomes an exception carrying the first error's message.
            if (GraphQLResponse.Data == null)
                throw new InvalidDataException(GraphQLResponse.Errors[0].Message.ToString());
        }

        private void Cleanup()
        {
            Query = null;
            AuthorizationToken = null;
        }

        private void Validate()
        {
            if (Query == null)
                throw new ArgumentException("Request can't be null");
        }
    }
}
