/*
 * Mutable counterpart of AlarmRuleDefinition: callers set properties, then ToImmutable passes this
 * builder to the AlarmRuleDefinition constructor. No setter checks its input; null strings and
 * collections are replaced with defaults only when the immutable object is built.
 */
using System;
using System.Collections.Immutable;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties;
using Zenlelio.WELVIREL.PiWeb.Common.Security.Cryptography;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions
{
    public class AlarmRuleDefinitionBuilder
    {
        public Guid Uuid { get; set; }

        public string Name { get; set; }

        public ushort RequiredFeatureLevel { get; set; }

        public string Description { get; set; }

        public string Category { get; set; }

        public ImmutableArray<byte> Icon { get; set; }

        public AlarmRuleDefinitionType Type { get; set; }

        public IImmutableDictionary<string, string> Properties { get; set; }

        /// <summary>
        /// Defaults to the MD5 content hash of an empty byte array, so a definition built without
        /// setting BinaryHash holds the hash of no content instead of an unset value.
        /// </summary>
        public ContentHash BinaryHash { get; set; } = ContentHash.MakeMd5Hash(Array.Empty<byte>());

        public PropertyDefinitionCollection PropertyDefinitionCollection { get; set; }

        public AlarmRuleDefinition ToImmutable()
        {
            return new AlarmRuleDefinition(this);
        }
    }
}
