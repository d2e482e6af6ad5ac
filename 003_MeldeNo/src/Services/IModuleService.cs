/*
 * Internal contract with one method returning a bool for recommended modules.
 */
using MeldeNo.Models;
using System.Threading.Tasks;

namespace MeldeNo.Services
{
    interface IModuleService
    {
        Task<bool> GetRecommendedModules();
    }
}
