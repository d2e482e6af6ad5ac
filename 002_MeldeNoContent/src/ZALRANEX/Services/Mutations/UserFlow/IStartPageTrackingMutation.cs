/*
 * Starts tracking a page under an existing tracking id, returning the page tracking result.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations.UserFlow
{
    public interface IStartPageTrackingMutation
    {
        Task<UserFlowPageMutationDTO> InsertAsync(int trackingId, int pageId, string token);
    }
}
