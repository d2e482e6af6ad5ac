/*
 * Starts a content page completion record for a tracking id and page id, returning the reply as a
 * UserFlowPageMutationDTO.
 */
using GraphQL.Common.Request;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Mutations;
using MeldeNo.Content.ZALRANEX.Mutations.UserFlow;
using System;
using System.Threading.Tasks;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations.UserFlow
{
    public class StartPageTrackingMutation : IStartPageTrackingMutation
    {
        public async Task<UserFlowPageMutationDTO> InsertAsync(int trackingId, int pageId, string token)
        {

            GraphQLRequest r = new GraphQLRequest
            {
                Query = new Mutation_StartContentPageCompletion(trackingId, pageId).ToString()
            };
            // Both ids go only into Mutation_StartContentPageCompletion; the chain then adds the
            // token, runs Validate and Perform, and deserializes with the flag true.
            return await
                new QueryProcessor<UserFlowPageMutationDTO>()
                .DefineAuthorization(token)
                .DefineRequest(r)
                .Validate()
                .Perform()
                .ContinueWith((x) => x.Result.Deserialize(true));
        }
    }
}
