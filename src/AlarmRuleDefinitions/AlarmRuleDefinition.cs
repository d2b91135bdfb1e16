/*
 * Immutable alarm rule definition built from an AlarmRuleDefinitionBuilder and turned back into
 * one by ToBuilder, so an edit is done by copying, changing the builder and building again. The
 * constructor swaps null Name, Description and Category for empty strings, null Properties for an
 * empty immutable dictionary and a null collection for PropertyDefinitionCollection.Empty, so
 * those members never return null. Uuid, RequiredFeatureLevel, Icon, Type and BinaryHash are taken
 * as given.
 */
using System;
using System.Collections.Immutable;
using JetBrains.Annotations;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties;
using Zenlelio.WELVIREL.PiWeb.Common.Security.Cryptography;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions
{
    [PublicAPI]
    public class AlarmRuleDefinition
    {
        /// <summary>
        /// Throws ArgumentNullException for a null builder. Each builder property is read once, so
        /// assigning new values to the builder later does not change this instance.
        /// </summary>
        public AlarmRuleDefinition(AlarmRuleDefinitionBuilder builder)
        {
            if (builder == null)
                throw new ArgumentNullException(nameof(builder));

            Uuid = builder.Uuid;
            Name = builder.Name ?? string.Empty;
            RequiredFeatureLevel = builder.RequiredFeatureLevel;
            Description = builder.Description ?? string.Empty;
            Category = builder.Category ?? string.Empty;
            Icon = builder.Icon;
            Properties = builder.Properties ?? ImmutableDictionary<string, string>.Empty;
            Type = builder.Type;
            BinaryHash = builder.BinaryHash;
            PropertyDefinitionCollection = builder.PropertyDefinitionCollection ?? PropertyDefinitionCollection.Empty;
        }

        public Guid Uuid { get; }
        public string Name { get; }
        public ushort RequiredFeatureLevel { get; }
        public string Description { get; }
        public string Category { get; }
        /// <summary>
        /// Not normalized, so Icon may be a default ImmutableArray; AlarmRuleDefinitionComparer
        /// handles that case separately.
        /// </summary>
        public ImmutableArray<byte> Icon { get; }
        public AlarmRuleDefinitionType Type { get; }
        public IImmutableDictionary<string, string> Properties { get; }
        public ContentHash BinaryHash { get; }
        public PropertyDefinitionCollection PropertyDefinitionCollection { get; }

        /// <summary>
        /// Copies the already normalized values, so ToBuilder().ToImmutable() gives a definition
        /// equal to this one under AlarmRuleDefinitionComparer.
        /// </summary>
        public AlarmRuleDefinitionBuilder ToBuilder()
        {
            return new AlarmRuleDefinitionBuilder
            {
                Uuid = Uuid,
                Name = Name,
                RequiredFeatureLevel = RequiredFeatureLevel,
                Description = Description,
                Category = Category,
                Icon = Icon,
                Type = Type,
                Properties = Properties,
                BinaryHash = BinaryHash,
                PropertyDefinitionCollection = PropertyDefinitionCollection
            };
        }
    }
}
