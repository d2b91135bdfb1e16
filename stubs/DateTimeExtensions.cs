// Stand-in for the outside date helpers (Zenlelio.WELVIREL.PiWeb.Common.DateTime).
using System;

namespace Zenlelio.WELVIREL.PiWeb.Common.DateTime
{
    public static class DateTimeOffsetExtensions
    {
        /// <summary>
        /// Cuts the value down to a whole multiple of <paramref name="precision"/>, keeping its offset.
        /// </summary>
        public static DateTimeOffset Truncate(this DateTimeOffset value, TimeSpan precision)
        {
            return value.AddTicks(-(value.Ticks % precision.Ticks));
        }
    }
}
