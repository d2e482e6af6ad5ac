/*
 * Saves a radio answer: the chosen response id, the question, the page and the step track are
 * built into a mutation that is sent with the caller's token and read back as a MutationDTO.
 */
using GraphQL.Common.Request;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Mutations;
using System;
using System.Threading.Tasks;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations
{
    public class RadioAnswerMutation : IRadioAnswerMutation
    {
        public async Task<MutationDTO> InsertAsync(int questionResponseRadioId, int contentSnippetQuestionId, int contentPageId, int userFlowStepTrackId, string token)
        {
            GraphQLRequest r = new GraphQLRequest {
                Query = new Mutation_AnswerRadio(questionResponseRadioId, contentSnippetQuestionId, contentPageId, userFlowStepTrackId).ToString()
            };
            // A faulted Perform surfaces as an AggregateException, because x.Result rethrows
            // inside the continuation.
            return await new QueryProcessor<MutationDTO>()
                .DefineAuthorization(token)
                .DefineRequest(r)
                .Validate()
                .Perform()
                .ContinueWith((x) => x.Result.Deserialize(true));  
        }
    }
}
