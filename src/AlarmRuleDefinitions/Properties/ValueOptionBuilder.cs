/*
 * Mutable builder for ValueOption. Value, Name and Description start as empty strings and each
 * setter throws ArgumentNullException on null, so ToImmutable never passes a null string to the
 * ValueOption constructor. Each ToImmutable call returns a separate instance holding the values
 * current at that call.
 */
using System;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties
{
    public class ValueOptionBuilder
    {
        private string _Value = string.Empty;
        private string _Name = string.Empty;
        private string _Description = string.Empty;

        public string Value
        {
            get => _Value;
            set => _Value = value ?? throw new ArgumentNullException(nameof(value));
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

        public ValueOption ToImmutable()
        {
            return new ValueOption(this);
        }
    }
}
