/*
 * Copies every entry of the second dictionary into the first in place, and values from the second
 * win on shared keys. If the target is null, the second dictionary itself is returned, not a copy.
 */
namespace Aura.Common.Extensions
{
    public static class DictionaryExtensions
    {
        public static Dictionary<TKey, TValue?>? MergeFrom<TKey, TValue>(this Dictionary<TKey, TValue?>? into, Dictionary<TKey, TValue?>? from)
        {
            if (into == null) return from;
            if (from != null)
            {
                foreach (var keyValue in from)
                {
                    into[keyValue.Key] = keyValue.Value;
                }
            }
            return into;
        }
    }
}
