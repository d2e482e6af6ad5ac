/*
 * Contract for saving a profile's token and reading the token and refresh token.
 */
using MeldeNo.Models;
using System.Threading.Tasks;

namespace MeldeNo.Services
{
    public interface IAuthService
    {
        Task<string> SaveTokenAsync(Profile profile);
        Task<string> GetTokenAsync();
        Task<string> GetRefreshTokenAsync();
    }
}
