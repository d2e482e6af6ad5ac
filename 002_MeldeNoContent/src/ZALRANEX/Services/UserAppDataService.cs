/*
 * Gives one entry point for saving and reading per-component user data, passing the work to a
 * GraphQL mutation object and a query object that the constructor creates.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.Services.Mutations.AppSnippet;
using MeldeNo.Content.ZALRANEX.Services.Queries.AppSnippet;

namespace MeldeNo.Content.ZALRANEX.Services
{
	public class UserAppDataService: IUserAppDataService
	{
		private readonly IGetUserDataQueries _getUserDataQueries;
		private readonly ISaveUserDataMutation _saveUserDataMutation;

		public UserAppDataService()
		{
			_getUserDataQueries = new GetUserDataQueries();
			_saveUserDataMutation = new SaveUserDataMutation();
		}

		public async Task<bool> SaveUserData(string appApiKey, int appComponentId, int trackingId, string content, string token)
		{
			// The MutationDTO result is discarded, and true only means no exception was thrown,
			// since a failed request throws instead of returning false.
			await _saveUserDataMutation.InsertAsync(appApiKey, appComponentId, trackingId, content, token);

			return true;
		}
		
		public async Task<string> GetUserData(string appApiKey, int appComponentId, int trackingId, string token)
		{
			return await _getUserDataQueries.Get(appApiKey, appComponentId, trackingId, token);
		}
	}
}
