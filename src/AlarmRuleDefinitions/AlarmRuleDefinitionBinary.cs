/*
 * Pairs a definition Uuid with its raw binary content; a null content array throws
 * ArgumentNullException.
 */
using System;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions
{
    public class AlarmRuleDefinitionBinary
    {
        public AlarmRuleDefinitionBinary(Guid uuid, byte[] content)
        {
            Uuid = uuid;
            Content = content ?? throw new ArgumentNullException(nameof(content));
        }

        public Guid Uuid { get; }
        public byte[] Content { get; }
    }
}
