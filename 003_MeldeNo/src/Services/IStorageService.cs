/*
 * Key-value storage of strings or JSON-serialised objects.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace MeldeNo.Services
{
    public interface IStorageService
    {
        Task SaveAsync(string key, string value);
        Task SaveAsyncAsJson(string key, object value);
        /// <summary>
        /// Returns object rather than T, so callers must cast the result.
        /// </summary>
        Task<object> Get<T>(string key);
        Task<string> Get(string key);
        void Remove(string key);
        Task RemoveAllAsync();
    }
}
