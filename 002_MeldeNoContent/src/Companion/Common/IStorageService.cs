/*
 * Async key-value storage: save a string or an object by key, read it back, and remove one key or
 * all keys.
 */
using System.Threading.Tasks;

namespace Companion.Common
{
    public interface IStorageService
    {
        Task SaveAsync(string key, string value);
        Task SaveAsyncAsJson(string key, object value);
        Task<object> Get<T>(string key);
        Task<string> Get(string key);
        void Remove(string key);
        void RemoveAll();
    }
}
