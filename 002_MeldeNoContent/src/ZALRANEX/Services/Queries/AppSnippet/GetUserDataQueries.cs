/*
 * Fetches the stored user data for an app component and tracking id through GraphQL, and returns
 * the raw response data as JSON text instead of an object.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.Queries.Queries.AppSnippet;
using GraphQL.Common.Request;

namespace MeldeNo.Content.ZALRANEX.Services.Queries.AppSnippet
{
	public class GetUserDataQueries: IGetUserDataQueries
	{
		public async Task<string> Get(string appApiKey, int appComponentId, int trackingId, string token)
		{
			QueryProcessor<string> qp = new QueryProcessor<string>();

			var request = new GraphQLRequest
			{
				Query = new Query_GetUserData(appApiKey, appComponentId, trackingId).ToString()
			};

			// Deserialize(false) skips JSON parsing, so the string result is the text of the Data
			// node as received.
			return await qp
					   .DefineAuthorization(token)
					   .DefineRequest(request)
					   .Validate()
					   .Perform()
					   .ContinueWith(c => c.Result.Deserialize(false));
		}
	}
}
