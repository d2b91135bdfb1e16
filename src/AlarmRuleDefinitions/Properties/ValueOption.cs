/*
 * Immutable choice entry holding Value, Name and Description strings; PropertyDefinition keeps a
 * list of these in Options. It is copied from ValueOptionBuilder and turned back into one by
 * ToBuilder, and because the builder rejects null and defaults to empty, all three strings are
 * non-null.
 */
using System;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties
{
    public class ValueOption
    {
        /// <summary>
        /// Throws ArgumentNullException for a null builder.
        /// </summary>
        public ValueOption(ValueOptionBuilder builder)
        {
            if (builder == null)
                throw new ArgumentNullException(nameof(builder));

            Value = builder.Value;
            Name = builder.Name;
            Description = builder.Description;
        }

        public string Value { get; }

        public string Name { get; }

        public string Description { get; }

        public ValueOptionBuilder ToBuilder()
        {
            return new ValueOptionBuilder
                   {
                       Value = Value,
                       Name = Name,
                       Description = Description
                   };
        }
    }
}
