/*
 * Sends user account requests over the graphClient inherited from BaseService: login,
 * registration, activation, password reset, profile, avatar, settings, push token and GeladaToken
 * updates. Most methods build a query with the generated query builders, post it and call Ensure
 * on the response. They then either read the user field or simply return true. GetBooster and
 * UpdateGeladaToken instead post hand-written query text and read the raw Data as JSON. Login is
 * the one step that attaches a bearer to the shared client.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using TalmeTix.SDK.GraphQL;
using Newtonsoft.Json;
using MeldeNo.DTOs;
using System.Collections.Generic;
using MeldeNo.Extensions;

namespace MeldeNo.Services
{
    public class UserService: BaseService, IUserService
    {
        public async Task<string> LoginAsyncGraphQL(string email, string password)
        {
            var queryBuilder = new DORRARIOQueriesQueryBuilder().WithUser(
                new UserQueryQueryBuilder().WithLogin(
                    new LoggedUserTypeQueryBuilder().WithBearer(), email,
                    password));
                
            var responsePost = await graphClient.Post(queryBuilder.Build());
                
            responsePost.Ensure();

            // If the response has no Login object, reading Bearer on the next lines throws
            // NullReferenceException.
            var login = responsePost.GetDataFieldAs<UserQuery>("user").Login;

            // The bearer is attached to graphClient only when it has text. An empty or null bearer
            // is still returned, so callers must check the result.
            if (!String.IsNullOrEmpty(login.Bearer))
            {
                graphClient.AddAuthorization(login.Bearer);
            }

            return login.Bearer;
        }

        public async Task<bool> ResendActivationLinkAsync(string email)
        {
            var queryBuilder = new DORRARIOMutationsQueryBuilder().WithUser(
                new UserMutationQueryBuilder().WithResendActivationLink(email));
            
            var responsePost = await graphClient.Post(queryBuilder.Build());
            
            responsePost.Ensure();
            
            // Returns true once Ensure has been called. The response data is not read.
            return true;
        }
        
        public async Task<bool> ForgotPassword(string email)
        {
            var queryBuilder = new DORRARIOMutationsQueryBuilder().WithUser(
                new UserMutationQueryBuilder().WithForgotPassword(email));
            
            var responsePost = await graphClient.Post(queryBuilder.Build());
            
            responsePost.Ensure();
            
            return true;
        }

        public async Task<bool> ResetPasswordAsync(string guid, string newPassword)
        {
            var queryBuilder = new DORRARIOMutationsQueryBuilder().WithUser(
                new UserMutationQueryBuilder().WithResetPassword(guid, newPassword));
            
            var responsePost = await graphClient.Post(queryBuilder.Build());
            
            responsePost.Ensure();
            
            return true;
        }

        public async Task<bool> RegisterGraphQLAsync(string firstName, string lastName, string email, string password )
        {
            // The email serves both as the user's email and as the login of the credential.
            var userInput = new UserInput() {Email =  email, Firstname = firstName, Lastname = lastName};
            var credential = new CredentialInput() { Login =  email , Password = password };
            
            var queryBuilder = new DORRARIOMutationsQueryBuilder().WithUser(
                new UserMutationQueryBuilder().WithRegisterUser( userInput,
                    credential));
            
            var responsePost = await graphClient.Post(queryBuilder.Build());
                
            responsePost.Ensure();
            
            return true;
        }

        public async Task<bool> UpdateUserDetailAsync(string firstName, string lastName, decimal weight, int age,
            int height, EAvatar? avatar=null)
        {
            // Only the first and last name are requested back. The avatar defaults to null, and
            // that null is passed on to WithUpdate as it is.
            var queryBuilder = new DORRARIOMutationsQueryBuilder().WithUser(
                new UserMutationQueryBuilder().WithUpdate(
                    new UserTypeQueryBuilder().WithFirstname().WithLastname(), firstName, lastName, weight, age, height, avatar));

            var responsePost = await graphClient.Post(queryBuilder.Build());
            
            responsePost.Ensure();

            return true;
        }

        public async Task<UserType> GetUserAsync()
        {
            // Selects the profile fields, the settings and all fields of each module. Fields not
            // listed here are not requested.
            var queryBuilder = new DORRARIOQueriesQueryBuilder().WithUser(
                new UserQueryQueryBuilder().WithUser(
                    new UserTypeQueryBuilder()
                        .WithId()
                        .WithGeladaToken()
                        .WithAvatar()
                        .WithFirstname()
                        .WithLastname()
                        .WithEmail()
                        .WithAge()
                        .WithHeight()
                        .WithWeight()
                        .WithSettings()
                        .WithModules(new ModuleTypeQueryBuilder().WithAllFields())
                ));
            
            var responsePost = await graphClient.Post(queryBuilder.Build());

            responsePost.Ensure();

            return responsePost.GetDataFieldAs<UserQuery>("user").User;
        }

        public async Task<bool> SelectAvatar(EAvatar avatar)
        {
            var queryBuilder = new DORRARIOMutationsQueryBuilder().WithUser(
                new UserMutationQueryBuilder().WithSelectAvatar(avatar));
            
            var responsePost = await graphClient.Post(queryBuilder.Build());
            
            responsePost.Ensure();
            
            return true;
        }

        public async Task<bool> UpdateSettingsAsync(IEnumerable<ESettings?> settings)
        {
            // The nullable settings values are passed as given, and the mutation selects the
            // settings back.
            var queryBuilder = new DORRARIOMutationsQueryBuilder().WithUser(
                new UserMutationQueryBuilder().WithUpdateSettings(new UserTypeQueryBuilder().WithSettings(), settings));
            
            var responsePost = await graphClient.Post(queryBuilder.Build());
            
            responsePost.Ensure();
            
            return true;
        }

        public async Task<bool> UpdateDeviceToken(string token)
        {
            var queryBuilder = new DORRARIOMutationsQueryBuilder().WithUser(
                new UserMutationQueryBuilder().WithUpdatePushNotificationToken(token));
            
            var responsePost = await graphClient.Post(queryBuilder.Build());
            
            responsePost.Ensure();

            return true;
        }

        public async Task<bool> GetBooster()
        {
            // The query is hand-written instead of built, and its nesting matches the
            // User.User.HasBooster path read below.
            var query = @"
                query{
                  user{
                    user{
                      hasBooster
                    }
                  }
                }
                ";
            
            var responsePost = await graphClient.Post(query);
            
            responsePost.Ensure();

            var jsonResponse = responsePost.Data.ToString();

            // HasBooster is nullable, and a missing value counts as false. For example, null gives
            // false and true gives true.
            return JsonConvert.DeserializeObject<BoosterDTO>(jsonResponse).User.User.HasBooster ?? false;
        }   
        
        public async Task<bool> UpdateGeladaToken(string token)
        {
            // JsonConvert.ToString wraps the token in double quotes and escapes quotes and
            // backslashes, so the value forms one string literal. A null token is sent as an empty
            // string. For example, abc becomes "abc".
            var query = @"
                mutation{
                  user{
                    updateGeladaToken(geladaToken:" + JsonConvert.ToString(token ?? string.Empty) + @"){
                      id
                    }
                  }
                }
                ";
            
            var responsePost = await graphClient.Post(query);
            
            responsePost.Ensure();

            var jsonResponse = responsePost.Data.ToString();

            // Success is judged only by the Data text being non-empty, not by the returned id.
            return !String.IsNullOrEmpty(jsonResponse);
        }  

    }
    
}
