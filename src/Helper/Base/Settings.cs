/*
 * Static accessors for persisted app state: user and store identity, login flag, device token,
 * RFID power levels, the password and a GTIN prefix list. Most values live in Xamarin.Essentials
 * Preferences under fixed keys, with typed defaults of 0, empty string or false. The password
 * prefers SecureStorage and falls back to Preferences, and the GTIN list is stored as JSON in the
 * Plugin.Settings store.
 */
using System;
using System.Collections.Generic;
using static RenvoRia.Models.Static.GTINPatternModel;
using Newtonsoft.Json;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Xamarin.Essentials;

namespace RenvoRia.Helper.Base
{
    public static class Settings
    {
        private static ISettings AppSettings
        {
            get => CrossSettings.Current;
        }


        public static int UserId
        {
            get => Preferences.Get("UserId", 0);
            set => Preferences.Set("UserId", value);
        }

        public static string UserType
        {
            get => Preferences.Get("UserType", string.Empty);
            set => Preferences.Set("UserType", value);
        }

        public static string UserName
        {
            get => Preferences.Get("UserName", string.Empty);
            set => Preferences.Set("UserName", value);
        }

        public static string Password
        {
            get
            {
                string value = null;
                try
                {
                    // Secure storage is read synchronously, and any exception is swallowed, so a
                    // platform without working secure storage falls through to the Preferences
                    // copy.
                    value = SecureStorage.GetAsync("Password").GetAwaiter().GetResult();
                }
                catch (Exception)
                {
                }
                if (value != null)
                    return value;

                // A non-empty plain value found here is re-stored through StorePassword, which
                // moves it into secure storage and deletes this entry when that write succeeds.
                string stored = Preferences.Get("Password", string.Empty);
                if (!string.IsNullOrEmpty(stored))
                    StorePassword(stored);
                return stored;
            }
            set
            {
                // Null or empty clears both stores, so the getter afterwards returns an empty
                // string.
                if (string.IsNullOrEmpty(value))
                {
                    SecureStorage.Remove("Password");
                    Preferences.Remove("Password");
                    return;
                }
                StorePassword(value);
            }
        }

        private static void StorePassword(string value)
        {
            try
            {
                SecureStorage.SetAsync("Password", value).GetAwaiter().GetResult();
                Preferences.Remove("Password");
            }
            catch (Exception)
            {
                Preferences.Set("Password", value);
            }
        }

        public static string StoreId
        {
            get => Preferences.Get("StoreId", string.Empty);
            set => Preferences.Set("StoreId", value);
        }

        public static string StoreName
        {
            get => Preferences.Get("StoreName", string.Empty);
            set => Preferences.Set("StoreName", value);
        }

        public static string DeviceToken
        {
            get => Preferences.Get("DeviceToken", string.Empty);
            set => Preferences.Set("DeviceToken", value);
        }

        public static bool UserLoggedIn
        {
            get => Preferences.Get("UserLoggedIn", false);
            set => Preferences.Set("UserLoggedIn", value);
        }

        const string PrefixGTINListKey = "PrifixGTINList_key";
        public static List<GTINPattern> PrefixGTINList
        {
            get
            {
                // Missing or empty data yields a new empty list rather than null. Setting null
                // stores an empty string, so reading after assigning null also yields an empty
                // list.
                string value = AppSettings.GetValueOrDefault(PrefixGTINListKey, string.Empty);
                if (string.IsNullOrEmpty(value))
                    return new List<GTINPattern>();


                // Each read deserializes a new list, so changes to a returned list persist only
                // after assigning it back to this property.
                return JsonConvert.DeserializeObject<List<GTINPattern>>(value);
            }
            set
            {
                string prefixGTINListJson = string.Empty;
                if (value != null)
                {
                    prefixGTINListJson = JsonConvert.SerializeObject(value);
                }
                AppSettings.AddOrUpdateValue(PrefixGTINListKey, prefixGTINListJson);
            }
        }

        public static int InboundRFIDPower
        {
            get => Preferences.Get("InboundRFIDPower", 0);
            set => Preferences.Set("InboundRFIDPower", value);
        }

        public static int OutboundRFIDPower
        {
            get => Preferences.Get("OutboundRFIDPower", 0);
            set => Preferences.Set("OutboundRFIDPower", value);
        }

        public static int StockTakeRFIDPower
        {
            get => Preferences.Get("StockTakeRFIDPower", 0);
            set => Preferences.Set("StockTakeRFIDPower", value);
        }
    }
}
