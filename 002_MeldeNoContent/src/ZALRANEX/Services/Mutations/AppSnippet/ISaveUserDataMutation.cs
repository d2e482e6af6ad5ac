/*
 * Inserts a user's app data content for an app component and tracking id, returning a mutation
 * result.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations.AppSnippet
{
    public interface ISaveUserDataMutation
    {
        Task<MutationDTO> InsertAsync(string appApiKey, int appComponentId, int trackingId, string content, string token);
    }
}
