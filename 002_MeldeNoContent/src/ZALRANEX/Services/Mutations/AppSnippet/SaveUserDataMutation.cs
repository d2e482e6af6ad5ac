using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.Mutations.Mutations.AppSnippet;
using GraphQL.Common.Request;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations.AppSnippet
{
	public class SaveUserDataMutation: ISaveUserDataMutation
	{
		public async Task<string> InsertAsync(string appApiKey, int appComponentId, int trackingId, string content, string token)
		{
			QueryProcessor<string> qp = new QueryProcessor<string>();

			var request = new GraphQLRequest
			{
				Query = new Mutation_SaveUserData(appApiKey, appComponentId, trackingId, content).ToString()
			};

			// Deserialize(false) returns the reply as raw JSON text; UserAppDataService discards
			// it and reports true.
			return await qp
					   .DefineAuthorization(token)
					   .DefineRequest(request)
					   .Validate()
					   .Perform()
					   .ContinueWith(c => c.Result.Deserialize(false));
		}
	}
}
