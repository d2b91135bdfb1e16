/*
 * Builds a small tree of sample values and three sample notifications, evaluates the first
 * argument as a property-logic expression against that tree, then turns the second argument into a
 * condition and prints the subject of each notification that satisfies it. A wrong argument count,
 * or any exception thrown by evaluation or conversion, ends the program with exit code 1.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using AlarmService;
using NotificationService;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Evaluators;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.PropertyLogicLanguage.Evaluator;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications;

namespace Example
{
    /// <summary>
    /// Evaluates a property-logic expression against a few sample values, then lists the sample
    /// notifications that satisfy a notification filter.
    /// Usage: Example "&lt;expression&gt;" "&lt;filter&gt;"
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Resolves properties and index keys from two dictionaries.
        /// </summary>
        private sealed class DictionaryResolver : IPropertyResolver
        {
            /// <summary>
            /// Properties answers identifier lookups and Values answers key lookups; a resolver can
            /// itself be stored as a property value.
            /// </summary>
            public Dictionary<string, object> Properties { get; } = new Dictionary<string, object>();
            public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

            public bool TryGetProperty(string identifier, out object value) => Properties.TryGetValue(identifier, out value);

            public bool TryGetValue(string key, out object value) => Values.TryGetValue(key, out value);
        }

        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: Example \"<expression>\" \"<filter>\"");
                return 1;
            }

            // Attributes sits under part's "attributes" property and part under the root's "part"
            // property, forming three levels; "K1001" is held only as a key in Values, not as a
            // property.
            var attributes = new DictionaryResolver();
            attributes.Values["K1001"] = "Bore";
            var part = new DictionaryResolver();
            part.Properties["name"] = "Engine";
            part.Properties["attributes"] = attributes;
            var resolver = new DictionaryResolver();
            resolver.Properties["part"] = part;
            // The root properties hold a double, an int and a bool for expressions to work with.
            resolver.Properties["value"] = 3.7;
            resolver.Properties["count"] = 3;
            resolver.Properties["checked"] = false;

            // The second and third samples share one part uuid, so a part filter can match both
            // while their other fields differ.
            var notifications = new[]
            {
                Sample("Temperature high", Priority.High, ReadState.Unread, new Guid("30000000-0000-0000-0000-000000000001")),
                Sample("Pressure low", Priority.Low, ReadState.Read, new Guid("30000000-0000-0000-0000-000000000002")),
                Sample("Temp warning", Priority.Critical, ReadState.Unread, new Guid("30000000-0000-0000-0000-000000000002"))
            };

            try
            {
                // The expression is evaluated first, so if it fails, the filter is never converted
                // and the exit code is 1.
                Console.WriteLine($"expression: {new DefaultEvaluator().Evaluate(args[0], resolver)}");

                // The condition is converted once and reused for every notification.
                var condition = new DefaultConditionConverter().Convert(args[1]);
                foreach (var notification in notifications)
                {
                    // Notifications are tested in array order, so matching subjects print in that
                    // order.
                    if (notification.Satisfies(condition))
                    {
                        Console.WriteLine($"filter: {notification.Subject}");
                    }
                }

                return 0;
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine(exception.Message);
                return 1;
            }
        }

        /// <summary>
        /// Each sample gets a fresh random uuid and the current UTC time, so these differ from run
        /// to run.
        /// </summary>
        private static Notification Sample(string subject, Priority priority, ReadState readState, Guid part)
        {
            return new NotificationBuilder
            {
                Uuid = Guid.NewGuid(),
                Created = DateTimeOffset.UtcNow,
                Subject = subject,
                Priority = priority,
                ReadState = readState,
                PartUuids = ImmutableList.Create(part)
            }.ToNotification();
        }
    }
}
