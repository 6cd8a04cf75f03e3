using System;
using System.Globalization;
using UnityEngine;

namespace Velvomex.Ohsheep.Database
{
    /// <summary>
    /// Typed access to the player's preferences. Every value is kept as a string: bools as 1 or 0,
    /// times as DateTime.ToBinary, numbers in the invariant culture, so a value restored through
    /// SetString reads back through its typed getter. A getter returns its default for an absent key.
    /// </summary>
    public static class DatabaseManager
    {
        public static int GetInt(string key, int defaultValue)
        {
            return HasKey(key) ? int.Parse(PlayerPrefs.GetString(key), CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return HasKey(key) ? float.Parse(PlayerPrefs.GetString(key), CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static double GetDouble(string key, double defaultValue)
        {
            return HasKey(key) ? double.Parse(PlayerPrefs.GetString(key), CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetDouble(string key, double value)
        {
            SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static bool GetBool(string key, bool defaultValue)
        {
            return HasKey(key) ? PlayerPrefs.GetString(key) == "1" : defaultValue;
        }

        public static void SetBool(string key, bool value)
        {
            SetString(key, value ? "1" : "0");
        }

        public static DateTime GetTime(string key, DateTime defaultValue)
        {
            return HasKey(key) ? DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(key), CultureInfo.InvariantCulture)) : defaultValue;
        }

        public static void SetTime(string key, DateTime value)
        {
            SetString(key, value.ToBinary().ToString(CultureInfo.InvariantCulture));
        }

        public static string GetString(string key, string defaultValue)
        {
            return HasKey(key) ? PlayerPrefs.GetString(key) : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        /// <summary>
        /// The marker keys of the player-state wipe live among the other preferences.
        /// </summary>
        public static bool HasPMSKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public static void Save()
        {
            PlayerPrefs.Save();
        }
    }
}
