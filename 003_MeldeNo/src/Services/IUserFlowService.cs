/*
 * Tracking contract for modules and pages, plus a user-flow fetch.
 */
using MeldeNo.Content.ZALRANEX.DTOs;
using System.Threading.Tasks;

namespace MeldeNo.Services
{
    public interface IUserFlowService
    {
        /// <summary>
        /// Start methods return an int; the end methods and StartPageTracking take a tracking id.
        /// </summary>
        Task<int> StartModuleTrackingAsync(int stepId);
        Task<bool> EndModuleTrackingAsync(int trackingId);

        Task<int> StartPageTracking(int trackingId, int pageId);
        Task<bool> EndPageTrackingAsync(int trackingId);


        Task<UserFlowDTO> GetUserFlowQueriesAsync();


        void GetUserFlowTrackingQueries();
    }

}
