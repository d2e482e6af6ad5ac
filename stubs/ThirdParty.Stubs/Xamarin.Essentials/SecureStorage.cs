// Stand-in for Xamarin.Essentials SecureStorage: the values are kept as one JSON object in
// securestorage.json under the data folder (FileSystem.AppDataDirectory).
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        private static readonly object padlock = new object();

        private static string StorePath => Path.Combine(FileSystem.AppDataDirectory, "securestorage.json");

        public static Task<string> GetAsync(string key)
        {
            lock (padlock)
            {
                return Task.FromResult(Read().TryGetValue(key, out var value) ? value : null);
            }
        }

        public static Task SetAsync(string key, string value)
        {
            lock (padlock)
            {
                var values = Read();
                values[key] = value;
                // Values are written as plain JSON text, whereas Xamarin.Essentials keeps them
                // encrypted in the platform keychain or keystore.
                Write(values);
            }
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (padlock)
            {
                var values = Read();
                var removed = values.Remove(key);
                if (removed)
                    Write(values);
                return removed;
            }
        }

        public static void RemoveAll()
        {
            lock (padlock)
            {
                Write(new Dictionary<string, string>());
            }
        }

        private static Dictionary<string, string> Read() =>
            File.Exists(StorePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(StorePath)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();

        private static void Write(Dictionary<string, string> values) =>
            File.WriteAllText(StorePath, JsonConvert.SerializeObject(values, Formatting.Indented));
    }
}
