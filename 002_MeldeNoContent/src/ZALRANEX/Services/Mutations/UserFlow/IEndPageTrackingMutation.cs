/*
 * Ends page tracking for a tracking id, returning a mutation result.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations.UserFlow
{
    public interface IEndPageTrackingMutation
    {
        Task<MutationDTO> InsertAsync(int trackingId, string token);
    }
}
