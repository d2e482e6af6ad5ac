/*
 * Starts tracking of a user flow step by sending the start mutation for the step id and
 * deserializing the reply as a UserFlowMutationDTO rather than the plain MutationDTO used by the
 * end and answer services.
 */
using GraphQL.Common.Request;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Mutations;
using MeldeNo.Content.ZALRANEX.Mutations.UserFlow;
using System;
using System.Threading.Tasks;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations.UserFlow
{
    public class StartModuleTrackingMutation : IStartModuleTrackingMutation
    {
        public async Task<UserFlowMutationDTO> InsertAsync(int stepId, string token)
        {
            GraphQLRequest r = new GraphQLRequest
            {
                Query = new Mutation_StartUserflowStep(stepId).ToString()
            };
            // Errors from Perform arrive wrapped in an AggregateException.
            return await
                new QueryProcessor<UserFlowMutationDTO>()
                .DefineAuthorization(token)
                .DefineRequest(r)
                .Validate()
                .Perform()
                .ContinueWith((x) => x.Result.Deserialize(true));
        }
    }
}
