/*
 * Submits a checkbox answer as a GraphQL mutation: the selected answers, question id, page id and
 * step-track id become the query text, and the response data is deserialized into MutationDTO.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Mutations;
using GraphQL.Common.Request;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations
{
	public class CheckboxAnswerMutation: ICheckboxAnswerMutation
	{
		public async Task<MutationDTO> InsertAsync(List<SelectedAnswer> selectedAnswers, int contentSnippetQuestionId, int contentPageId, int userFlowStepTrackId, string token)
		{
			// A new processor is created on each call, because DefineAuthorization adds the header
			// rather than replacing it.
			QueryProcessor<MutationDTO> qp = new QueryProcessor<MutationDTO>();

			var request = new GraphQLRequest
			{
				Query = new Mutation_AnswerCheckbox(selectedAnswers, contentSnippetQuestionId, contentPageId, userFlowStepTrackId).ToString()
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
