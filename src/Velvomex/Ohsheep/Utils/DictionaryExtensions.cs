using System.Collections.Generic;

namespace Velvomex.Ohsheep.Utils
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// The value under that key, or the type's default (false for a bool) when the key is absent.
        /// </summary>
        public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            dictionary.TryGetValue(key, out value);
            return value;
        }
    }
}
