/*
 * Wraps Xamarin.Essentials SecureStorage to save, read and remove string values, using Newtonsoft
 * JSON for objects. Every member except RemoveAllAsync catches all exceptions. A failed save or
 * remove therefore passes silently, and a failed read returns null, which looks the same as a
 * missing key.
 */
using System;
using TalmeTix.SDK.GraphQL;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace MeldeNo.Services
{
    public class StorageService : IStorageService
    {
        public StorageService()
        {
        }

        public async System.Threading.Tasks.Task SaveAsync(string key, string value)
        {
            try
            {
                await SecureStorage.SetAsync(key, value);
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Serializes the whole object to a JSON string first. Read the value back with
        /// Get&lt;T&gt; using the same type.
        /// </summary>
        public async System.Threading.Tasks.Task SaveAsyncAsJson(string key, object value)
        {
            try
            {
                await SecureStorage.SetAsync(key, JsonConvert.SerializeObject(value));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns object rather than T, so callers must cast the result. A missing key, a storage
        /// failure, or JSON that does not fit T all give null.
        /// </summary>
        public async System.Threading.Tasks.Task<object> Get<T>(string key)
        {
            string json;
            try
            {
                json = await SecureStorage.GetAsync(key);
                if (json == null)
                    return null;
                
                return  JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        public async System.Threading.Tasks.Task<string> Get(string key)
        {
            try
            {
                return await SecureStorage.GetAsync(key);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Remove(string key)
        {
            try
            {
                SecureStorage.Remove(key);
            }
            catch (Exception)
            {
            }
        }

        public async System.Threading.Tasks.Task RemoveAllAsync()
        {
            // Read before the wipe; if it was present, the key is written as "true" again after
            // RemoveAll, while an absent one stays absent.
            var isFirstVisit = await Get("MODULE_FIRST_VISIT");
            
            // This call is not inside a try block. An exception from RemoveAll reaches the caller,
            // and the first-visit key is then not restored.
            SecureStorage.RemoveAll();
            
            if (isFirstVisit != null)
            {
                await SaveAsync("MODULE_FIRST_VISIT", "true" );
            }
        }
    }
}
