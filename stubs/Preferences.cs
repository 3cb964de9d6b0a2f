// Replacement for the device's key-value store behind Xamarin.Essentials Preferences and SecureStorage
// (which throw off a device) and Plugin.Settings (not served), all three in one store: a JSON file
// named by PREFERENCES_FILE, else memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly Dictionary<string, string> memory = new Dictionary<string, string>();

        static Dictionary<string, string> Load()
        {
            var file = Environment.GetEnvironmentVariable("PREFERENCES_FILE");
            if (string.IsNullOrEmpty(file)) return memory;
            return File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
        }

        static void Save(Dictionary<string, string> store)
        {
            var file = Environment.GetEnvironmentVariable("PREFERENCES_FILE");
            if (!string.IsNullOrEmpty(file)) File.WriteAllText(file, JsonConvert.SerializeObject(store));
        }

        public static T Get<T>(string key, T defaultValue)
        {
            lock (memory)
                return Load().TryGetValue(key, out var value) ? JsonConvert.DeserializeObject<T>(value) : defaultValue;
        }

        public static void Set<T>(string key, T value)
        {
            lock (memory) { var store = Load(); store[key] = JsonConvert.SerializeObject(value); Save(store); }
        }

        public static void Remove(string key)
        {
            lock (memory) { var store = Load(); store.Remove(key); Save(store); }
        }
    }

    /// <summary>
    /// Unlike the library, which keeps these values in the platform's secure storage (Keychain or
    /// Keystore), this stub puts them in the same store as Preferences under a "secure." key
    /// prefix.
    /// </summary>
    public static class SecureStorage
    {
        public static Task<string> GetAsync(string key) => Task.FromResult(Preferences.Get<string>("secure." + key, null));
        public static Task SetAsync(string key, string value) { Preferences.Set("secure." + key, value); return Task.CompletedTask; }
        public static bool Remove(string key) { Preferences.Remove("secure." + key); return true; }
    }
}

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool AddOrUpdateValue(string key, string value);
    }
}

namespace Plugin.Settings
{
    using Plugin.Settings.Abstractions;
    using Xamarin.Essentials;

    public static class CrossSettings
    {
        public static ISettings Current { get; } = new PreferenceSettings();

        class PreferenceSettings : ISettings
        {
            public string GetValueOrDefault(string key, string defaultValue) => Preferences.Get(key, defaultValue);
            public bool AddOrUpdateValue(string key, string value) { Preferences.Set(key, value); return true; }
        }
    }
}
