/*
 * Fetches the tracking record of a user flow step: the step id goes into a step-track GraphQL
 * query, and the response data is deserialized into UserFlowTrackingDTO. Like the other services,
 * it builds a new processor on each call.
 */
using System;
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Queries.Queries.UserFlow;
using GraphQL.Common.Request;

namespace MeldeNo.Content.ZALRANEX.Services.Queries.UserFlow
{
    public class GetUserFlowTrackingQueries : IGetUserFlowTrackingQueries
    {
		public async Task<UserFlowTrackingDTO> Get(int userFlowStepId, string token)
		{
			QueryProcessor<UserFlowTrackingDTO> qp = new QueryProcessor<UserFlowTrackingDTO>();

			var request = new GraphQLRequest()
			{
				Query = new Query_GetUserFlowStepTrack(userFlowStepId).ToString()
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
