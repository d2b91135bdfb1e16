/*
 * Settings holding a flag that requires a timezone specifier and a DateTimeOffset lower and upper
 * bound, which default to the type's own extremes.
 */
using System;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Evaluators
{
    public class ConverterSettings
    {
        public bool EnforceTimezoneSpecifier { get; set; }

        public DateTimeOffset MinValue { get; set; } = DateTimeOffset.MinValue;
        public DateTimeOffset MaxValue { get; set; } = DateTimeOffset.MaxValue;
    }
}
