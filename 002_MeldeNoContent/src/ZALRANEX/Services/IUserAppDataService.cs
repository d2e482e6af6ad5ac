/*
 * Saves and reads one user's app data by app key, component, tracking id and token.
 */
using System.Threading.Tasks;

namespace MeldeNo.Content.ZALRANEX.Services
{
    public interface IUserAppDataService
    {
        Task<bool> SaveUserData(string appApiKey, int appComponentId, int trackingId, string content, string token);
        Task<string> GetUserData(string appApiKey, int appComponentId, int trackingId, string token);
    }
}
