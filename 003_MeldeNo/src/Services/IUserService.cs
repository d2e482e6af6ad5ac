/*
 * Account contract: login, registration, activation and password flows, profile and avatar
 * updates, settings, device tokens and user fetch, mostly reporting success as a bool.
 */
using TalmeTix.SDK.GraphQL;
using MeldeNo.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MeldeNo.Services
{
    public interface IUserService
    {
        /// <summary>
        /// Returns a string, unlike the bool-returning account calls below.
        /// </summary>
        Task<string> LoginAsyncGraphQL(string email, string password);
        Task<bool> ResendActivationLinkAsync(string email);
        Task<bool> ForgotPassword(string email);
        Task<bool> ResetPasswordAsync(string guid, string newPassword);
        Task<bool> RegisterGraphQLAsync(string firstName, string lastName, string email, string password);
        /// <summary>
        /// Avatar is nullable here, while SelectAvatar requires one.
        /// </summary>
        Task<bool> UpdateUserDetailAsync(string firstName, string lastName, decimal weight, int age, int height, EAvatar? avatar);
        Task<UserType> GetUserAsync();
        Task<bool> SelectAvatar(EAvatar avatar);
        Task<bool> UpdateSettingsAsync(IEnumerable<ESettings?> settings);
        Task<bool> UpdateDeviceToken(string token);
        Task<bool> GetBooster();
        Task<bool> UpdateGeladaToken(string token);
    }
}
