/*
 * Tests the alarm rule domain types: definition builders and their defaults, the definition
 * comparer, property definition builders, ValueContainer wrapping and conversion, and the
 * AlarmRuleComparer. Two helpers build a fixed baseline definition and a fixed baseline rule. Each
 * test changes one field of that baseline, so every inequality assertion pins down one field that
 * the comparers must look at.
 */
using System;
using System.Collections.Immutable;
using Xunit;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRules;
using Zenlelio.WELVIREL.PiWeb.Common.Security.Cryptography;
using ValueType = Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties.ValueType;

namespace Domain.Immutable.Core.Tests.Domain
{
    public class AlarmRuleTests
    {
        /// <summary>
        /// Baseline definition with a fixed uuid, name, two-byte icon and two properties. The
        /// optional callback edits the builder before ToImmutable, so a caller changes exactly one
        /// field against the baseline.
        /// </summary>
        private static AlarmRuleDefinition Definition(Action<AlarmRuleDefinitionBuilder> change = null)
        {
            var builder = new AlarmRuleDefinitionBuilder
            {
                Uuid = new Guid("77777777-7777-7777-7777-777777777777"),
                Name = "Limit",
                Icon = ImmutableArray.Create<byte>(1, 2),
                Properties = ImmutableDictionary<string, string>.Empty.Add("a", "1").Add("b", "2")
            };
            change?.Invoke(builder);
            return builder.ToImmutable();
        }

        /// <summary>
        /// Only the owner and the "limit" configuration entry vary. A null limit falls back to 2.5,
        /// which converts implicitly to a Double ValueContainer, while the uuid, name, status,
        /// language and both Guid.Empty ids stay fixed.
        /// </summary>
        private static AlarmRule Rule(string owner = "anna", ValueContainer limit = null)
        {
            var configuration = ImmutableDictionary<string, ValueContainer>.Empty.Add("limit", limit ?? 2.5);
            return new AlarmRule(new Guid("88888888-8888-8888-8888-888888888888"), "Bore limit", owner, Guid.Empty, Guid.Empty, AlarmRuleStatus.Active, "en", configuration);
        }

        [Fact]
        public void DefinitionBuilder_FillsDefaults()
        {
            // A builder with nothing set still yields no nulls: empty strings, empty properties,
            // the shared PropertyDefinitionCollection.Empty, and a BinaryHash equal to the MD5
            // hash of zero bytes.
            var definition = new AlarmRuleDefinitionBuilder().ToImmutable();

            Assert.Equal(string.Empty, definition.Name);
            Assert.Equal(string.Empty, definition.Category);
            Assert.Empty(definition.Properties);
            Assert.Same(PropertyDefinitionCollection.Empty, definition.PropertyDefinitionCollection);
            Assert.True(definition.BinaryHash == ContentHash.MakeMd5Hash(new byte[0]));
            // Together with the line above, this shows that == on ContentHash compares the hashed
            // content rather than always giving true.
            Assert.True(definition.BinaryHash != ContentHash.MakeMd5Hash(new byte[] { 1 }));
            Assert.Equal("Limit", Definition().ToBuilder().ToImmutable().Name);
        }

        [Fact]
        public void DefinitionComparer_ComparesIconPropertiesAndHash()
        {
            var comparer = AlarmRuleDefinitionComparer.Instance;
            var definition = Definition();
            // Same two pairs inserted in the other order; the comparer treats properties as a
            // dictionary, so equality and hash code both ignore insertion order.
            var reordered = Definition(b => b.Properties = ImmutableDictionary<string, string>.Empty.Add("b", "2").Add("a", "1"));

            Assert.True(comparer.Equals(definition, reordered));
            Assert.Equal(comparer.GetHashCode(definition), comparer.GetHashCode(reordered));
            Assert.False(comparer.Equals(definition, Definition(b => b.Icon = ImmutableArray.Create<byte>(1, 3))));
            // A default ImmutableArray icon, which has no array, differs from a filled icon, yet
            // two default icons compare equal without throwing.
            Assert.False(comparer.Equals(definition, Definition(b => b.Icon = default)));
            Assert.True(comparer.Equals(Definition(b => b.Icon = default), Definition(b => b.Icon = default)));
            Assert.False(comparer.Equals(definition, Definition(b => b.Properties = b.Properties.SetItem("a", "A"))));
            Assert.False(comparer.Equals(definition, Definition(b => b.BinaryHash = ContentHash.MakeMd5Hash(new byte[] { 1 }))));
            // Null against a non-null definition gives false rather than an exception.
            Assert.False(comparer.Equals(definition, null));
        }

        [Fact]
        public void PropertyDefinitionBuilders_KeepValuesNonNull()
        {
            // DefaultValueContainer = 1.5 relies on the implicit double-to-ValueContainer
            // conversion.
            var property = new PropertyDefinitionBuilder { Id = "limit", Type = ValueType.Double, DefaultValueContainer = 1.5 }.ToImmutable();
            var category = new CategoryBuilder { Name = "Limits" }.ToImmutable();
            var collection = new PropertyDefinitionCollectionBuilder
            {
                Entries = ImmutableDictionary<string, PropertyDefinition>.Empty.Add(property.Id, property),
                Categories = ImmutableDictionary<string, Category>.Empty.Add(category.Id, category)
            }.ToImmutable();

            Assert.Equal(string.Empty, property.Name);
            Assert.Empty(property.Options);
            Assert.Null(property.VisibilityExpression);
            Assert.Equal(1.5, property.DefaultValueContainer.GetValue<double>());
            // An untouched builder gives the shared ValueContainer.Null, not null, as its default.
            Assert.Same(ValueContainer.Null, new PropertyDefinitionBuilder().DefaultValueContainer);
            Assert.Equal("default", category.Id);
            Assert.Same(property, collection.Entries["limit"]);
            Assert.Equal("Limits", collection.ToBuilder().ToImmutable().Categories["default"].Name);
            Assert.Equal("x", new ValueOptionBuilder { Value = "x" }.ToImmutable().ToBuilder().Value);
            // Setters refuse null with ArgumentNullException, which keeps the strings of the built
            // objects non-null.
            Assert.Throws<ArgumentNullException>(() => new PropertyDefinitionBuilder { Name = null });
            Assert.Throws<ArgumentNullException>(() => new CategoryBuilder { Id = null });
            Assert.Throws<ArgumentNullException>(() => new ValueOptionBuilder { Description = null });
        }

        [Fact]
        public void ValueContainer_WrapsConvertsAndCompares()
        {
            Assert.Same(ValueContainer.Null, ValueContainer.Auto(null));
            Assert.Equal(ValueContainer.ValueType.Integer, ValueContainer.Auto(5L).Type);
            Assert.Equal(ValueContainer.ValueType.Double, ValueContainer.Auto(1.5f).Type);
            // 3,000,000,000 lies outside the Int32 range of ±2,147,483,647, so Auto rejects it
            // even though the long 5 became an Integer above. DateTime is not a type Auto accepts.
            Assert.Throws<ArgumentException>(() => ValueContainer.Auto(3_000_000_000L));
            Assert.Throws<ArgumentException>(() => ValueContainer.Auto(-3_000_000_000L));
            Assert.Throws<ArgumentException>(() => ValueContainer.Auto(DateTime.Now));

            // Conversions cross types: an Integer reads as double 3.0 and the string "1.5" parses
            // to 1.5. An unparsable string makes TryGetValue return false instead of throwing.
            Assert.True(ValueContainer.Integer(3).TryGetValue(out double asDouble));
            Assert.Equal(3.0, asDouble);
            Assert.Equal(1.5, ValueContainer.String("1.5").GetValue<double>());
            Assert.False(ValueContainer.String("x").TryGetValue(out int _));
            // GetValue with an argument returns that fallback when the container holds Null.
            Assert.Equal(7, ValueContainer.Null.GetValue(7));
            Assert.False(ValueContainer.Null.TryGetValue(out object _));

            // The implicit int conversion gives a container equal to Integer(1), but Integer 1 and
            // Double 1.0 differ because the value type is compared too.
            Assert.Equal(ValueContainer.Integer(1), (ValueContainer)1);
            Assert.NotEqual(ValueContainer.Integer(1), ValueContainer.Double(1.0));
            Assert.Throws<ArgumentNullException>(() => ValueContainer.String(null));
        }

        [Fact]
        public void AlarmRuleComparer_ComparesEveryField()
        {
            var comparer = new AlarmRuleComparer();

            Assert.True(comparer.Equals(Rule(), Rule()));
            // The hashes must match for rules differing only in owner, so the hash cannot depend
            // on the owner. Equals, by contrast, compares the owner case-sensitively ("anna"
            // against "Anna").
            Assert.Equal(comparer.GetHashCode(Rule()), comparer.GetHashCode(Rule("other")));
            Assert.False(comparer.Equals(Rule(), Rule("Anna")));
            // A limit of 2, an Integer, differs from the default 2.5, a Double, so configuration
            // values take part in equality.
            Assert.False(comparer.Equals(Rule(), Rule(limit: 2)));
            Assert.False(comparer.Equals(Rule(), null));
        }
    }
}
