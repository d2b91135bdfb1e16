using System;
using System.Collections.Immutable;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRules
{
    /// <summary>
    /// Immutable alarm rule: a configured instance of an alarm rule definition, attached to a part.
    /// Every field is set once in the constructor.
    /// </summary>
    public class AlarmRule
    {
        public AlarmRule(Guid uuid, string name, string owner, Guid partUuid, Guid ruleUuid, AlarmRuleStatus status, string language, IImmutableDictionary<string, ValueContainer> propertyConfiguration)
        {
            Uuid = uuid;
            Name = name;
            Owner = owner;
            PartUuid = partUuid;
            RuleUuid = ruleUuid;
            Status = status;
            Language = language;
            PropertyConfiguration = propertyConfiguration;
        }

        public Guid Uuid { get; }

        public string Name { get; }

        public string Owner { get; }

        public Guid PartUuid { get; }

        /// <summary>
        /// The uuid of the alarm rule definition this rule configures.
        /// </summary>
        public Guid RuleUuid { get; }

        public AlarmRuleStatus Status { get; }

        public string Language { get; }

        /// <summary>
        /// The configured value of each property, keyed by property id.
        /// </summary>
        public IImmutableDictionary<string, ValueContainer> PropertyConfiguration { get; }
    }
}
