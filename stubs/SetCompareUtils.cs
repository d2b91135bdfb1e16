// Stand-in for the outside set comparison helper (Zenlelio.WELVIREL.PiWeb.Common.Comparer.SetCompareUtils).
using System.Collections.Generic;
using System.Linq;

namespace Zenlelio.WELVIREL.PiWeb.Common.Comparer
{
    public static class SetCompareUtils
    {
        /// <summary>
        /// Compares two sequences as sets: order and repetitions do not count.
        /// </summary>
        public static bool SetEquals<T>(IEnumerable<T> x, IEnumerable<T> y, IEqualityComparer<T> comparer = null)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;

            return new HashSet<T>(x, comparer ?? EqualityComparer<T>.Default).SetEquals(y);
        }

        /// <summary>
        /// A hash that ignores order and repetitions, so sets equal by SetEquals share it.
        /// </summary>
        public static int ComputeSetHashCode<T>(IEnumerable<T> items)
        {
            return items?.Distinct().Aggregate(0, (hash, item) => hash ^ (item?.GetHashCode() ?? 0)) ?? 0;
        }
    }
}
