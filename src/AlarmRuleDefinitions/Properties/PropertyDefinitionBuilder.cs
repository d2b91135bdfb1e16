/*
 * Mutable builder for PropertyDefinition. The constructor gives every reference member except
 * VisibilityExpression an empty starting value, and the matching setters throw
 * ArgumentNullException on null, so a built definition never returns null from those members.
 * Type, Priority and VisibilityExpression are plain auto-properties with no checks. ToImmutable
 * takes a snapshot of the current values, and the builder can be changed and used again
 * afterwards.
 */
using System;
using System.Collections.Immutable;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties
{
    public class PropertyDefinitionBuilder
    {
        private string _Id;
        private string _Name;
        private string _Description;
        private string _CategoryId;
        private IImmutableList<ValueOption> _Options;
        private IImmutableDictionary<string, string> _AdditionalConstraints;
        private ValueContainer _DefaultValueContainer;

        public PropertyDefinitionBuilder()
        {
            _Id = string.Empty;
            _Name = string.Empty;
            _Description = string.Empty;
            _CategoryId = string.Empty;
            _Options = ImmutableList<ValueOption>.Empty;
            _AdditionalConstraints = ImmutableDictionary<string, string>.Empty;
            // Starts as the shared ValueContainer.Null, a container tagged Null rather than a null
            // reference, so reading the default gives TryGetValue returning false instead of a
            // NullReferenceException.
            _DefaultValueContainer = ValueContainer.Null;
        }

        public string Id
        {
            get => _Id;
            set => _Id = value ?? throw new ArgumentNullException(nameof(value));
        }

        public ValueContainer DefaultValueContainer
        {
            get => _DefaultValueContainer;
            // To mean "no default", assign ValueContainer.Null; a null reference throws here.
            set => _DefaultValueContainer = value ?? throw new ArgumentNullException(nameof(value));
        }

        public string Name
        {
            get => _Name;
            set => _Name = value ?? throw new ArgumentNullException(nameof(value));
        }

        public string Description
        {
            get => _Description;
            set => _Description = value ?? throw new ArgumentNullException(nameof(value));
        }

        public string CategoryId
        {
            get => _CategoryId;
            set => _CategoryId = value ?? throw new ArgumentNullException(nameof(value));
        }

        /// <summary>
        /// If never set, Type is Boolean, the enum's first member with value 0.
        /// </summary>
        public ValueType Type { get; set; }

        public int Priority { get; set; }

        /// <summary>
        /// The only reference member with no null check; it starts as null.
        /// </summary>
        public string VisibilityExpression { get; set; }

        public IImmutableList<ValueOption> Options
        {
            get => _Options;
            set => _Options = value ?? throw new ArgumentNullException(nameof(value));
        }

        public IImmutableDictionary<string, string> AdditionalConstraints
        {
            get => _AdditionalConstraints;
            set => _AdditionalConstraints = value ?? throw new ArgumentNullException(nameof(value));
        }

        public PropertyDefinition ToImmutable()
        {
            return new PropertyDefinition(this);
        }
    }
}
