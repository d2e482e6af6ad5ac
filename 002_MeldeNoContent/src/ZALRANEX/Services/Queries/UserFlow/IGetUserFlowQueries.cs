/*
 * Fetches one user flow by its id with the given token.
 */
using System.Threading.Tasks;
using MeldeNo.Content.ZALRANEX.DTOs;

namespace MeldeNo.Content.ZALRANEX.Services.Queries.UserFlow
{
    public interface IGetUserFlowQueries
    {
        Task<UserFlowDTO> Get(int userFlowId, string token);
    }
}
