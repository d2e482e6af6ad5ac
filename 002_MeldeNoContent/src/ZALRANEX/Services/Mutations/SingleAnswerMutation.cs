/*
 * Saves a single-line text answer for one question, page and step track by sending the built
 * mutation with the caller's token and returning the deserialized MutationDTO.
 */
using GraphQL.Common.Request;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Mutations;
using System;
using System.Threading.Tasks;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations
{
    public class SingleAnswerMutation : ISingleAnswerMutation
    {
        /// <summary>
        /// The text is handed to Mutation_AnswerSinglelineText as is; no check on it happens in
        /// this method.
        /// </summary>
        public async Task<MutationDTO> InsertAsync(string text,int questionId, int contentPageId, int userFlowStepTrackId, string token)
        {
            GraphQLRequest r = new GraphQLRequest
            {
                Query = new Mutation_AnswerSinglelineText(text, questionId, contentPageId, userFlowStepTrackId).ToString()
            };
            return await new QueryProcessor<MutationDTO>()
                .DefineAuthorization(token)
                .DefineRequest(r)
                .Validate()
                .Perform()
                .ContinueWith((x) => x.Result.Deserialize(true));
        }
    }
}
