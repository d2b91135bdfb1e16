// Stand-in for the outside common collection helpers (Zenlelio.WELVIREL.PiWeb.Common.Collections):
// only the extension methods the library calls, each doing the real work.
using System.Collections.Generic;
using System.Linq;

namespace Zenlelio.WELVIREL.PiWeb.Common.Collections
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Skips the null items of a sequence.
        /// </summary>
        public static IEnumerable<T> FilterNull<T>(this IEnumerable<T> source) where T : class
        {
            return source.Where(item => item != null);
        }

        /// <summary>
        /// True when both dictionaries hold the same keys and the values under each key are equal
        /// by the given comparer, or by the default one.
        /// </summary>
        public static bool DictionaryEquals<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> x, IReadOnlyDictionary<TKey, TValue> y, IEqualityComparer<TValue> valueComparer = null)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null || x.Count != y.Count)
                return false;

            var comparer = valueComparer ?? EqualityComparer<TValue>.Default;
            return x.All(pair => y.TryGetValue(pair.Key, out var other) && comparer.Equals(pair.Value, other));
        }

        /// <summary>
        /// True when some item of <paramref name="other"/> is in <paramref name="source"/>.
        /// </summary>
        public static bool ContainsAny<T>(this IEnumerable<T> source, IEnumerable<T> other)
        {
            var items = new HashSet<T>(source);
            return other.Any(items.Contains);
        }
    }
}
