/*
 * Submits free multiline text for a question as a GraphQL mutation tied to a content page and a
 * flow step-track id, and returns the response data deserialized into MutationDTO through the
 * shared QueryProcessor chain.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Mutations;
using GraphQL.Common.Request;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations
{
	public class MultiAnswerMutation: IMultiAnswerMutation
	{
		public async Task<MutationDTO> InsertAsync(string text, int questionId, int contentPageId, int userFlowStepTrackId, string token)
		{
			QueryProcessor<MutationDTO> qp = new QueryProcessor<MutationDTO>();

			var request = new GraphQLRequest
			{
				Query = new Mutation_AnswerMultilineText(text, questionId, contentPageId, userFlowStepTrackId).ToString()
			};

			return await qp
						.DefineAuthorization(token)
						.DefineRequest(request)
						.Validate()
						.Perform()
						.ContinueWith(c => c.Result.Deserialize(true));
		}
	}
}
