/*
 * Requests the content pages that belong to one numeric content group id over GraphQL and
 * deserializes the returned data into ContentPagesDTO. Each call uses a new QueryProcessor and a
 * new client.
 */
using System;
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Queries.Queries;
using GraphQL.Common.Request;

namespace MeldeNo.Content.ZALRANEX.Services.Queries
{
    public class ContentPagesQueries: IContentPagesQueries
    {
		public async Task<ContentPagesDTO> GetContentPages(int contentGroupId, string token)
		{
			QueryProcessor<ContentPagesDTO> qp = new QueryProcessor<ContentPagesDTO>();

			var request = new GraphQLRequest
			{
				Query = new Query_GetContentPages(contentGroupId).ToString()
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
