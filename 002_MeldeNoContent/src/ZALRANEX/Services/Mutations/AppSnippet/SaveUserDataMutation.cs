/*
 * Sends a save-user-data GraphQL mutation built from the app key, component id, tracking id and
 * content, authorized with the caller's token, and returns the response data deserialized into
 * MutationDTO.
 */
using GraphQL.Common.Request;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Mutations;
using MeldeNo.Content.ZALRANEX.Mutations.AppSnippet;
using System;
using System.Threading.Tasks;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations.AppSnippet
{
    public class SaveUserDataMutation : ISaveUserDataMutation
    {
        public async Task<MutationDTO> InsertAsync(string appApiKey, int appComponentId, int trackingId, string content, string token)
        {
            GraphQLRequest r = new GraphQLRequest
            {
                Query = new Mutation_SaveUserData(appApiKey, appComponentId, trackingId, content).ToString()
            };
            // If Perform fails, reading c.Result inside ContinueWith rethrows its error wrapped in
            // an AggregateException, which is what awaiting callers receive rather than the
            // original exception.
            return await new QueryProcessor<MutationDTO>()
                .DefineAuthorization(token)
                .DefineRequest(r)
                .Validate()
                .Perform()
                .ContinueWith((x) => x.Result.Deserialize(true));
        }
    }
}
