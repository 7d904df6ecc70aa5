/*
 * Dictionary lookups that return a fallback value instead of throwing when the key is absent.
 */
using System.Collections.Generic;

namespace Amazon.Fuel.Common.Utilities
{
    public static class DicitionaryExt
    {
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key, TValue defaultVal)
        {
            TValue val;
            return dict.TryGetValue(key, out val) ? val : defaultVal;
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dict, TKey key)
        {
            TValue val;
            // The fallback is default(TValue), which is null or 0, so a stored default value
            // cannot be told apart from a missing key.
            return dict.TryGetValue(key, out val) ? val : default(TValue);
        }
    }
}
