/*
 * Keeps one shared AppSettings in Current and stores it as JSON under a single CCUserDefault key.
 * Load replaces Current only when a stored string parses; a read or parse failure leaves the
 * existing settings, defaults at startup, in place.
 */
using System;
using CocosSharp;
using Newtonsoft.Json;

namespace LuauBoardGame.Common
{
    public class SettingsService
    {
        /// <summary>
        /// Serializes the write and flush of concurrent Save calls; Load does not take it.
        /// </summary>
        private static readonly object _syncLock = new object();

        public static AppSettings Current = AppSettings.Default();

        public static void Save()
        {
            // Serialization happens before the lock, so it captures Current as it is when Save
            // starts.
            var json = JsonConvert.SerializeObject(Current);

            var defaults = CCUserDefault.SharedUserDefault;

            lock (_syncLock)
            {
                defaults.SetStringForKey("settings.js", json);
                defaults.Flush();
            }
        }

        public static void Load()
        {
            string json = string.Empty;
            try
            {
                json = CCUserDefault.SharedUserDefault.GetStringForKey("settings.js", null);
            }
            catch (System.Exception)
            {
            }
            
            if (!string.IsNullOrWhiteSpace(json))
            {
                AppSettings settings = null;
                try
                {
                    settings = JsonConvert.DeserializeObject<AppSettings>(json);
                }
                catch
                {
                }

                if (settings != null)
                {
                    // Stored settings without a GameState get a default one, so code can read
                    // Current.GameState without a null check.
                    if (settings.GameState == null)
                    {
                        settings.GameState = GameState.Default();
                    }

                    Current = settings;
                }
            }
        }
    }
}
