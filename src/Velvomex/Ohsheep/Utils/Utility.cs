/*
 * Parses the "key=value;key=value" config form, and parses numbers in the invariant culture.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Velvomex.Ohsheep.Utils
{
    public static class Utility
    {
        /// <summary>
        /// Reads the "key=value;key=value" form, for example "Level1=0;Level2=0".
        /// </summary>
        public static Dictionary<string, string> CustomStringtoDictionary(string value)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach (string pair in value.Split(';'))
            {
                string[] parts = pair.Split('=');
                // Pairs with no '=' or with more than one, such as "a" or "a=b=c", are skipped, so
                // an empty input gives an empty dictionary.
                if (parts.Length == 2)
                {
                    // A repeated key keeps its last value.
                    dictionary[parts[0]] = parts[1];
                }
            }
            return dictionary;
        }

        public static float toFloat(string value)
        {
            // With the invariant culture, "0.5" reads as 0.5 whatever the device's locale.
            return float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static double toDouble(string value)
        {
            return double.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
