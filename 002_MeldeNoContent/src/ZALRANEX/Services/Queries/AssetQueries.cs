/*
 * Looks up one asset by its string id through a GraphQL query authorized with the given token, and
 * maps the response data onto GetAssetDTO. Errors from QueryProcessor, such as a response with no
 * data, reach the caller.
 */
using System;
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Queries.Queries;
using GraphQL.Common.Request;

namespace MeldeNo.Content.ZALRANEX.Services.Queries
{
    public class AssetQueries: IAssetQueries
    {
		public async Task<GetAssetDTO> GetAsset(string assetId, string token)
		{
			QueryProcessor<GetAssetDTO> qp = new QueryProcessor<GetAssetDTO>();

			var request = new GraphQLRequest
			{
				Query = new Query_GetAsset(assetId).ToString()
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
