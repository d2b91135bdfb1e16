/*
 * Pairs a required AlarmRuleDefinition with a DataChange state. A null rule throws
 * ArgumentNullException, while the state is stored as given.
 */
using System;
using Zenlelio.WELVIREL.PiWeb.Common.Util;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions
{
    public class AlarmRuleDefinitionEntry
    {
        public AlarmRuleDefinitionEntry(AlarmRuleDefinition rule, DataChange state)
        {
            Rule = rule ?? throw new ArgumentNullException(nameof(rule));
            State = state;
        }

        public AlarmRuleDefinition Rule { get; }

        public DataChange State { get; }
    }
}
