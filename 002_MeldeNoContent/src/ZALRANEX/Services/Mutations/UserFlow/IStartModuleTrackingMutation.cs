/*
 * Starts module tracking for a user flow step, returning the user flow result.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Mutations.UserFlow
{
    public interface IStartModuleTrackingMutation
    {
        Task<UserFlowMutationDTO> InsertAsync(int stepId, string token);
    }
}
