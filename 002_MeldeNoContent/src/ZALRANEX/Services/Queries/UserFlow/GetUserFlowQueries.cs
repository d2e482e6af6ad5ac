/*
 * Fetches one user flow by id through a GraphQL query authorized with the caller's token and
 * deserializes the response data into UserFlowDTO. Failures in the processor chain reach the
 * caller as exceptions.
 */
using System;
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Queries.Queries.UserFlow;
using GraphQL.Common.Request;

namespace MeldeNo.Content.ZALRANEX.Services.Queries.UserFlow
{
    public class GetUserFlowQueries : IGetUserFlowQueries
    {
		public async Task<UserFlowDTO> Get(int userFlowId, string token)
		{
			QueryProcessor<UserFlowDTO> qp = new QueryProcessor<UserFlowDTO>();

			var request = new GraphQLRequest
			{
				Query = new Query_GetUserFlow(userFlowId).ToString()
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
