/*
 * Reads stored user app data text for an app component and tracking id.
 */
using System.Threading.Tasks;

namespace MeldeNo.Content.ZALRANEX.Services.Queries.AppSnippet
{
    public interface IGetUserDataQueries
    {
        Task<string> Get(string appApiKey, int appComponentId, int trackingId, string token);
    }
}
