/*
 * Immutable description of one configurable property of an alarm rule definition: id, default
 * value, display text, category id, value type, priority, allowed options, visibility expression
 * and extra constraints. The constructor copies all ten values from PropertyDefinitionBuilder and
 * ToBuilder copies them back. Only VisibilityExpression can be null, because the builder's setters
 * and defaults keep every other reference member non-null.
 */
using System;
using System.Collections.Immutable;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties
{
    public class PropertyDefinition
    {
        public PropertyDefinition(PropertyDefinitionBuilder builder)
        {
            if (builder == null)
                throw new ArgumentNullException(nameof(builder));

            Id = builder.Id;
            DefaultValueContainer = builder.DefaultValueContainer;
            Name = builder.Name;
            Description = builder.Description;
            CategoryId = builder.CategoryId;
            Type = builder.Type;
            Priority = builder.Priority;
            Options = builder.Options;
            VisibilityExpression = builder.VisibilityExpression;
            // Read from the builder's AdditionalConstraints and exposed as AdditionalContraints;
            // ToBuilder maps it back under the builder's spelling.
            AdditionalContraints = builder.AdditionalConstraints;
        }

        public string Id { get; }

        public ValueContainer DefaultValueContainer { get; }

        public string Name { get; }

        public string Description { get; }

        public string CategoryId { get; }

        /// <summary>
        /// This is the Properties.ValueType enum (Boolean, String, Enum and so on), not the nested
        /// ValueContainer.ValueType that tags DefaultValueContainer.
        /// </summary>
        public ValueType Type { get; }

        public int Priority { get; }

        public string VisibilityExpression { get; }

        public IImmutableList<ValueOption> Options { get; }

        /// <summary>
        /// String keys and values; WellKnownAdditionalContraintsKeys defines the key names minimum,
        /// maximum and format.
        /// </summary>
        public IImmutableDictionary<string, string> AdditionalContraints { get; }

        public PropertyDefinitionBuilder ToBuilder()
        {
            return new PropertyDefinitionBuilder
                   {
                       Id = Id,
                       DefaultValueContainer = DefaultValueContainer,
                       Name = Name,
                       Description = Description,
                       CategoryId = CategoryId,
                       Type = Type,
                       Priority = Priority,
                       Options = Options,
                       VisibilityExpression = VisibilityExpression,
                       AdditionalConstraints = AdditionalContraints
                   };
        }
    }
}
