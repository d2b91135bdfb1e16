/*
 * Immutable set of property definitions and their categories, each held in a string-keyed
 * dictionary and copied from a PropertyDefinitionCollectionBuilder. AlarmRuleDefinition uses the
 * shared Empty instance in place of a null collection. Nothing here checks that an entry's
 * CategoryId exists as a key in Categories.
 */
using System;
using System.Collections.Immutable;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties
{
    public class PropertyDefinitionCollection
    {
        /// <summary>
        /// Built through a fresh builder, so both dictionaries are empty and non-null.
        /// </summary>
        public static readonly PropertyDefinitionCollection Empty = new PropertyDefinitionCollectionBuilder().ToImmutable();

        /// <summary>
        /// Throws ArgumentNullException for a null builder; the builder's setters already keep both
        /// dictionaries non-null.
        /// </summary>
        public PropertyDefinitionCollection(PropertyDefinitionCollectionBuilder collectionBuilder)
        {
            if (collectionBuilder == null)
                throw new ArgumentNullException(nameof(collectionBuilder));

            Categories = collectionBuilder.Categories;
            Entries = collectionBuilder.Entries;
        }

        public IImmutableDictionary<string, Category> Categories { get; }

        public IImmutableDictionary<string, PropertyDefinition> Entries { get; }

        public PropertyDefinitionCollectionBuilder ToBuilder()
        {
            return new PropertyDefinitionCollectionBuilder
                   {
                       Entries = Entries,
                       Categories = Categories
                   };
        }
    }
}
