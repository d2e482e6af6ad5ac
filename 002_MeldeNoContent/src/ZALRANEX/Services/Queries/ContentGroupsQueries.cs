/*
 * Requests the content groups for a project and content type through GraphQL, authorizes with the
 * given token and deserializes the response data into ContentGroupsDTO. A response without data
 * makes the call throw.
 */
using System;
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Queries.Queries;
using GraphQL.Common.Request;

namespace MeldeNo.Content.ZALRANEX.Services.Queries
{
    public class ContentGroupsQueries: IContentGroupsQueries
    {
		public async Task<ContentGroupsDTO> GetContentGroups(string projectId, string contentType, string token)
		{
			QueryProcessor<ContentGroupsDTO> qp = new QueryProcessor<ContentGroupsDTO>();

			var request = new GraphQLRequest
			{
				Query = new Query_GetContentGroups(projectId, contentType).ToString()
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
