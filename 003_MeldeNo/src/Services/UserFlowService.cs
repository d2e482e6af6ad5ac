/*
 * Talks to the user flow content and tracking endpoints, fetching a fresh token from the auth
 * service before every request. Start calls record tracking on the server and return the Id read
 * from the response. End calls send a tracking id and report true once the request completes.
 * GetUserFlowQueriesAsync also writes the token to storage under "GeladaToken", and
 * GetUserFlowTrackingQueries builds on it to walk every step of the flow.
 */
using System;
using System.Net.Http;
using MeldeNo.Content.ZALRANEX.DTOs;
using MeldeNo.Content.ZALRANEX.Services.Mutations.UserFlow;
using MeldeNo.Content.ZALRANEX.Services.Queries.UserFlow;
using MeldeNo.DTOs;
using Newtonsoft.Json;

namespace MeldeNo.Services
{
    public class UserFlowService : IUserFlowService
    {
        private readonly IGetUserFlowQueries _getUserFlowQueries;
        private readonly IGetUserFlowTrackingQueries _userFlowTrackingQueries;
        private readonly IStartModuleTrackingMutation _startModuleTracking;
        private readonly IEndModuleTrackingMutation _endModuleTracking;
        private readonly IStartPageTrackingMutation _startPageTracking;
        private readonly IEndPageTrackingMutation _endPageTracking;
        private readonly IAuthService _authService;
        private readonly IStorageService _storageService;

        /// <summary>
        /// Only the auth and storage services are injected. The query and mutation objects are
        /// created here with new.
        /// </summary>
        public UserFlowService(IAuthService authService, IStorageService storageService )
        {
            _getUserFlowQueries = new GetUserFlowQueries();
            _userFlowTrackingQueries = new GetUserFlowTrackingQueries();
            _startModuleTracking = new StartModuleTrackingMutation();
            _endModuleTracking = new EndModuleTrackingMutation();
            _startPageTracking = new StartPageTrackingMutation();
            _endPageTracking = new EndPageTrackingMutation();
            _authService = authService;
            _storageService = storageService;
        }

        public async System.Threading.Tasks.Task<int> StartModuleTrackingAsync(int stepId)
        {
            var token = await _authService.GetTokenAsync();

            var response = await _startModuleTracking.InsertAsync(stepId, token);

            // Reads the Id nested under UserFlowStepTrack.StartUserFlowStep. A null anywhere on
            // that path throws NullReferenceException.
            return response.UserFlowStepTrack.StartUserFlowStep.Id;
        }

        public async System.Threading.Tasks.Task<int> StartPageTracking(int trackingId, int pageId)
        {
            var token = await _authService.GetTokenAsync();

            var response = await _startPageTracking.InsertAsync(trackingId, pageId, token);

            return response.UserFlowStepTrack.StartContentPageCompletion.Id;
        }

        public async System.Threading.Tasks.Task<bool> EndModuleTrackingAsync( int trackingId)
        {
            var token = await _authService.GetTokenAsync();

            var response = await _endModuleTracking.InsertAsync(trackingId, token);

            // The response is not inspected. True means only that InsertAsync returned without
            // throwing.
            return true;
        }

        public async System.Threading.Tasks.Task<bool> EndPageTrackingAsync(int trackingId)
        {
            var token = await _authService.GetTokenAsync();

            var response = await _endPageTracking.InsertAsync(trackingId, token);

            return true;
        }

        public async System.Threading.Tasks.Task<UserFlowDTO> GetUserFlowQueriesAsync()
        {

            var token = await _authService.GetTokenAsync();
            
             // The token is saved before the flow is fetched, so it is stored even when the fetch
             // below fails.
             await _storageService.SaveAsync("GeladaToken", token);
             
            return await _getUserFlowQueries.Get(7, token);
        }

        /// <summary>
        /// Asks for the step tracks of every step of the user flow; the answers are not kept.
        /// </summary>
        public async void GetUserFlowTrackingQueries()
        {
            // This call already fetches a token and saves it, and the next line fetches another,
            // so one run makes two token requests.
            var userFlow = await GetUserFlowQueriesAsync();
            var token = await _authService.GetTokenAsync();

            // Steps are queried one after another, each awaited before the next. Because the
            // method is async void, its caller cannot await the loop or catch its exceptions.
            foreach (var step in userFlow.UserFlow.GetUserFlow.UserFlowSteps)
                await _userFlowTrackingQueries.Get(step.Id, token);
        }
    }
}
