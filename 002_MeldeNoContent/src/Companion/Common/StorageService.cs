/*
 * Stores string values in Xamarin.Essentials SecureStorage by key, with helpers that write objects
 * as JSON and read them back with Newtonsoft.Json. Read and write failures are caught and dropped,
 * so a failed read gives null and a failed write returns normally.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace Companion.Common
{
	public class StorageService: IStorageService
	{
		public StorageService()
		{
		}

		public async Task SaveAsync(string key, string value)
		{
			try
			{
				await SecureStorage.SetAsync(key, value);
			}
			catch (Exception err)
			{

			}
		}

		public async Task SaveAsyncAsJson(string key, Object value)
		{
			try
			{
				await SecureStorage.SetAsync(key, JsonConvert.SerializeObject(value));
			}
			catch(Exception err)
			{

			}
		}

		/// <summary>
		/// The value is deserialized to T but returned typed as object, so callers must cast it; an
		/// absent key gives null.
		/// </summary>
		public async Task<Object> Get<T>(string key)
		{
			try
			{
				var data = await SecureStorage.GetAsync(key);

				if (data == null)
					return null;

				return JsonConvert.DeserializeObject<T>(data);
			}
			catch (Exception err)
			{
				return null;
			}
		}

		public async Task<string> Get(string key)
		{
			try
			{
				return await SecureStorage.GetAsync(key);
 			}
			catch (Exception err)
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
			catch (Exception err)
			{
				
			}
		}

		public void RemoveAll()
		{
			// There is no try block here, so exceptions from RemoveAll reach the caller.
			SecureStorage.RemoveAll();
		}
	}
}
