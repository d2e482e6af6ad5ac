/*
 * Requests the ids and names of the user's modules with a hand-written GraphQL query through the
 * shared GraphClient.
 */
using System;
using System.Threading.Tasks;
using TalmeTix.SDK.GraphQL;
using MeldeNo.Extensions;
using Newtonsoft.Json;

namespace MeldeNo.Services
{
    public class ModuleService : BaseService, IModuleService
    {

        public ModuleService(){

        }

        public async Task<bool> GetRecommendedModules()
        {

            var query = @"
                  query {
                    user {
                      user {
                        modules {
                          id
                          name
                        }
                      }
                    }
                  }
                ";

            var response = await graphClient.Post(query);
            response.Ensure();

            var qResult = response.Data.ToString();
            // The result is true whenever Ensure returns, however many modules come back.
            return true;
        }
        


    }
}
