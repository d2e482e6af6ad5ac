/*
 * Fetches the tracking data for a user flow step, by step id.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Queries.UserFlow
{
    public interface IGetUserFlowTrackingQueries
    {
        Task<UserFlowTrackingDTO> Get(int userFlowStepId, string token);
    }
}
