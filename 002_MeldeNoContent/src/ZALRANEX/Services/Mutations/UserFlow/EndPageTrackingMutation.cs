/*
 * Sends the mutation that ends a content page completion record for the given tracking id and
 * returns the deserialized MutationDTO.
 */
using GraphQL.Common.Request;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Mutations;
using MeldeNo.Content.ZALRANEX.Mutations.UserFlow;
using System;
using System.Threading.Tasks;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations.UserFlow
{
    public class EndPageTrackingMutation : IEndPageTrackingMutation
    {
        /// <summary>
        /// The tracking id passes straight into Mutation_EndContentPageCompletion; only the token
        /// and the built text reach the QueryProcessor.
        /// </summary>
        public async Task<MutationDTO> InsertAsync(int trackingId, string token)
        {
            GraphQLRequest r = new GraphQLRequest
            {
                Query = new Mutation_EndContentPageCompletion(trackingId).ToString()
            };
            return await
                new QueryProcessor<MutationDTO>()
                .DefineAuthorization(token)
                .DefineRequest(r)
                .Validate()
                .Perform()
                .ContinueWith((x) => x.Result.Deserialize(true));
        }
    }
}
