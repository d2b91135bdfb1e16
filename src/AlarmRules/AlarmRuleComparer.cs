/*
 * Equality comparer for AlarmRule. Two rules are equal when Uuid, Name and Owner (compared
 * ordinally), PartUuid, RuleUuid, Status, Language and every PropertyConfiguration entry all
 * match. GetHashCode uses only Uuid, which agrees with Equals because equal rules share a Uuid.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Zenlelio.WELVIREL.PiWeb.Common.Collections;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRules
{
    public class AlarmRuleComparer : IEqualityComparer<AlarmRule>
    {
        /// <summary>
        /// Treats the same reference or two nulls as equal and one null as unequal. Otherwise it
        /// copies both maps into dictionaries keyed by keyComparer and passes valueComparer to
        /// DictionaryEquals.
        /// </summary>
        private static bool Equals<TKey, TValue>(IImmutableDictionary<TKey, TValue> x, IImmutableDictionary<TKey, TValue> y, IEqualityComparer<TKey> keyComparer, IEqualityComparer<TValue> valueComparer)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x is null || y is null)
                return false;

            return x.ToDictionary(m => m.Key, m => m.Value, keyComparer).DictionaryEquals(y.ToDictionary(m => m.Key, m => m.Value, keyComparer), valueComparer);
        }

        public bool Equals(AlarmRule x, AlarmRule y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x is null || y is null)
                return false;

            // Through interface contravariance the object comparer works for ValueContainer and
            // calls ValueContainer.Equals, so Integer(1) matches Integer(1) but not Double(1.0).
            return x.Uuid == y.Uuid &&
                   string.Equals(x.Name, y.Name, StringComparison.Ordinal) &&
                   string.Equals(x.Owner, y.Owner, StringComparison.Ordinal) &&
                   x.PartUuid == y.PartUuid &&
                   x.RuleUuid == y.RuleUuid &&
                   x.Status == y.Status &&
                   Equals(x.Language, y.Language) &&
                   Equals<string, ValueContainer>(x.PropertyConfiguration, y.PropertyConfiguration, StringComparer.Ordinal, EqualityComparer<object>.Default);
        }

        /// <summary>
        /// Only Uuid is hashed, so rules that differ only in other fields land in the same bucket
        /// and are then told apart by Equals.
        /// </summary>
        public int GetHashCode(AlarmRule obj)
        {
            return obj.Uuid.GetHashCode();
        }
    }
}
