/*
 * Runs the two Gelada GraphQL requests, login and temporary session, on top of BaseClient, and
 * maps each response's data to a DTO with Newtonsoft.Json.
 */
using GraphQL.Client.Http;
using GraphQL.Common.Response;
using MeldeNo.Gelada.DTOs;
using MeldeNo.Gelada.Queries;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using static Newtonsoft.Json.JsonConvert;

namespace MeldeNo.Services
{
    public class GeladaService : BaseClient
    {
        private readonly IConnectivityService _connectivityService;

        public GeladaService(
            string baseUrlGraphQL = 
            "https://session-gateway.example/Prod/graphql") : base(baseUrlGraphQL)
        {
            _connectivityService = new ConnectivityService();
        }
        
        public async Task<LoginDTO> GetLoginInfoAsync(string username, string password)
        {
            var query = new Query_Login(username, password).Query;

            // ExecuteAsync returns this same client, so value.GraphQLResponse is the response just
            // received; it throws instead of returning when the data is null.
            var value = await AddQuery(query).ExecuteAsync();
            // The data object is turned back into JSON text and then deserialized into the DTO
            // type.
            var json = value.GraphQLResponse.Data.ToString();

            return DeserializeObject<LoginDTO>(json);
        }

        public async Task<GeladaTokenDTO> GetGeladaTokenAsync()
        {
            var query = new Query_Gelada().Query;

            var value = await AddQuery(query).ExecuteAsync();
            var json = value.GraphQLResponse.Data.ToString();

            return DeserializeObject<GeladaTokenDTO>(json);
        }
        
    }
}
