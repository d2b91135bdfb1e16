/*
 * Mutable builder for PropertyDefinitionCollection. It starts with empty Categories and Entries,
 * and either setter throws ArgumentNullException on null, so every built collection holds two
 * non-null dictionaries. Because immutable dictionaries return a new instance when changed, an
 * entry is added by assigning the result back, for example Entries = Entries.Add(id, definition).
 */
using System;
using System.Collections.Immutable;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties
{
    public class PropertyDefinitionCollectionBuilder
    {
        private IImmutableDictionary<string, Category> _Categories;
        private IImmutableDictionary<string, PropertyDefinition> _Entries;

        public PropertyDefinitionCollectionBuilder()
        {
            _Categories = ImmutableDictionary<string, Category>.Empty;
            _Entries = ImmutableDictionary<string, PropertyDefinition>.Empty;
        }

        public IImmutableDictionary<string, Category> Categories
        {
            get => _Categories;
            set => _Categories = value ?? throw new ArgumentNullException(nameof(value));
        }

        public IImmutableDictionary<string, PropertyDefinition> Entries
        {
            get => _Entries;
            set => _Entries = value ?? throw new ArgumentNullException(nameof(value));
        }

        /// <summary>
        /// Each call creates a new collection from the dictionaries held at that moment.
        /// </summary>
        public PropertyDefinitionCollection ToImmutable()
        {
            return new PropertyDefinitionCollection(this);
        }
    }
}
