/*
 * Supplies the session token for authenticated calls by reading a cached profile and a separate
 * "userToken" record from local storage. When neither yields a usable token, it requests a new
 * temporary session through GeladaService. SaveTokenAsync stores the new token on the profile,
 * sends it to the user service and writes both storage records, so later GetTokenAsync calls
 * return it without a network request.
 */
using TalmeTix.SDK.GraphQL;
using MeldeNo.Models;
using System.Threading.Tasks;
using System;
using MeldeNo.Gelada;
using MeldeNo.Gelada.Queries;
using GraphQL.Client.Http;

namespace MeldeNo.Services
{
    public class AuthService : IAuthService
    {
        private IStorageService _storageService;
        private IUserService _userService;
        private readonly GeladaService _gelada;
        private static readonly string geladaUrl = 
            Environment.GetEnvironmentVariable("MELDENO_GELADA_URL") ?? "https://session-gateway.example/Prod/graphql";
        private GraphQLHttpClient GraphQlClient { get; }
   

        public AuthService(IUserService userService)
        {
            _userService = userService;
            _storageService = new StorageService();
            _gelada = new GeladaService(geladaUrl);
            GraphQlClient = new GraphQLHttpClient(geladaUrl);
        }

        /// <summary>
        /// Example decisions: a profile token "abc" with no userToken record returns "abc"; any
        /// token with a record whose ExpireAt has passed fetches and saves a new session; an empty
        /// profile token with an unexpired record returns the record's Token.
        /// </summary>
        public async Task<string> GetTokenAsync()
        {
            var profile = (Profile) await _storageService.Get<Profile>("profile");
            var userToken = (UserToken) await _storageService.Get<UserToken>("userToken");
            // A token already saved on the profile wins over the separate "userToken" record until
            // that record has expired.
            if (!string.IsNullOrEmpty(profile.GeladaToken) && (userToken == null || userToken.ExpireAt >= DateTime.Now))
            {
                return profile.GeladaToken;
            }

            if (userToken == null)
                return await SaveTokenAsync(profile);

            if (userToken.ExpireAt < DateTime.Now)
                return await SaveTokenAsync(profile);

            return userToken.Token;
        }

        public async Task<string> GetRefreshTokenAsync()
        {
            var userToken = (UserToken) await _storageService.Get<UserToken>("userToken");
            // Returns null when nothing is stored under "userToken"; SaveTokenAsync does not set
            // RefreshToken, so a record it wrote also yields null.
            return userToken?.RefreshToken;
        }

        public async Task<string> SaveTokenAsync(Profile profile)
        {
            var result = await _gelada.GetGeladaTokenAsync();
            // An empty session string returns an empty string here, before the profile or storage
            // is touched.
            if (string.IsNullOrEmpty(result.GetTemporarySession))
                return String.Empty;

            var tokenDTO = new UserToken()
            {
                Token = result.GetTemporarySession,
                ExpireAt = DateTime.Now.AddDays(264)
            };
            
            profile.GeladaToken = result.GetTemporarySession;
            await _userService.UpdateGeladaToken(result.GetTemporarySession);
            await _storageService.SaveAsyncAsJson("userToken", tokenDTO);
            await _storageService.SaveAsyncAsJson("profile", profile);

            return tokenDTO.Token;
        }
    }
}
