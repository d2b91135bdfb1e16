/*
 * Exercises the immutable attribute collection keyed by ushort and the typed EntityAttribute
 * values. Inserting replaces by key, and removing ignores missing keys. Operations that change
 * nothing return the same instance. Equality and hash ignore insertion order, and FilterEmpty
 * drops only blank strings and catalog indexes below one.
 */
using System;
using System.Linq;
using Xunit;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.EntityAttributes;

namespace Domain.Immutable.Core.Tests.Domain
{
    public class EntityAttributeTests
    {
        [Fact]
        public void Collection_InsertsReplacesAndRemovesByKey()
        {
            // InsertRange skips the null entry, and the later key-1 integer replaces the earlier
            // key-1 string. This leaves 2 entries: key 1 → 9 and key 2 → 7.
            var collection = EntityAttributeCollection.Empty
                .Insert(EntityAttribute.CreateStringAttribute(1, "Bore"))
                .InsertRange(new[] { EntityAttribute.CreateIntegerAttribute(2, 7), null, EntityAttribute.CreateIntegerAttribute(1, 9) });

            Assert.Equal(2, collection.Count);
            Assert.Equal(9, collection.GetIntegerValue(1));
            // A typed getter does not convert: the string getter on the integer at key 1 gives
            // null, as does the absent key 3.
            Assert.Null(collection.GetStringValue(1));
            Assert.Null(collection.GetValue(3));
            // Contains compares the whole attribute, so the same key with value 8 is not found.
            Assert.True(collection.Contains(EntityAttribute.CreateIntegerAttribute(2, 7)));
            Assert.False(collection.Contains(EntityAttribute.CreateIntegerAttribute(2, 8)));

            // Key 5 is absent and ignored, leaving only key 2.
            var removed = collection.RemoveRange(new ushort[] { 1, 5 });
            Assert.Equal(new ushort[] { 2 }, removed.Keys);
            // Removing an absent key, or inserting an attribute equal to the stored one, returns
            // the very same collection.
            Assert.Same(removed, removed.Remove(1));
            Assert.Same(removed, removed.Insert(EntityAttribute.CreateIntegerAttribute(2, 7)));
            Assert.Throws<ArgumentNullException>(() => collection.Insert(null));
        }

        [Fact]
        public void Attribute_TypedGettersAndEqualityFollowTheType()
        {
            var date = new DateTimeOffset(2024, 5, 1, 0, 0, 0, TimeSpan.Zero);
            var integer = EntityAttribute.CreateIntegerAttribute(4, 3);
            // Same key and same raw number 3 as the integer, but of catalog type, so the two
            // compare unequal.
            var catalog = EntityAttribute.CreateCatalogEntryIndexAttribute(4, 3);

            Assert.Equal(2.5, EntityAttribute.CreateDoubleAttribute(1, 2.5).GetDoubleValue());
            Assert.Equal(date, EntityAttribute.CreateDateAttribute(1, date).GetDateValue());
            Assert.Null(integer.GetDoubleValue());
            Assert.Equal(3, catalog.GetCatalogEntryIndex());
            Assert.NotEqual(integer, catalog);
            Assert.True(integer == EntityAttribute.CreateIntegerAttribute(4, 3));
            // WithStringValue switches the type to String and keeps the key 4.
            Assert.Equal(EntityAttributeType.String, integer.WithStringValue("x").Type);
            Assert.Equal(4, integer.WithStringValue("x").Key);
            Assert.Throws<ArgumentNullException>(() => EntityAttribute.CreateStringAttribute(1, null));
        }

        [Fact]
        public void Collection_EqualityAndHashIgnoreInsertionOrder()
        {
            var a = EntityAttribute.CreateStringAttribute(1, "a");
            var b = EntityAttribute.CreateDoubleAttribute(2, 1.0);
            var first = EntityAttributeCollection.Empty.Insert(a).Insert(b);
            var second = EntityAttributeCollection.Empty.Insert(b).Insert(a);

            Assert.Equal(first, second);
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
            // Replacing b under key 2 with value 2.0 breaks equality, so values, not only keys,
            // are compared.
            Assert.NotEqual(first, second.Insert(b.WithDoubleValue(2.0)));
        }

        [Fact]
        public void FilterEmpty_DropsEmptyStringsAndCatalogIndexesBelowOne()
        {
            var attributes = new[]
            {
                EntityAttribute.CreateStringAttribute(1, ""),
                EntityAttribute.CreateStringAttribute(2, "x"),
                EntityAttribute.CreateCatalogEntryIndexAttribute(3, 0),
                EntityAttribute.CreateCatalogEntryIndexAttribute(4, 1),
                EntityAttribute.CreateIntegerAttribute(5, 0)
            };

            // The empty string (key 1) and the catalog index 0 (key 3) are dropped. Catalog index
            // 1 and integer 0 stay, because integer zero counts as a value.
            Assert.Equal(new ushort[] { 2, 4, 5 }, attributes.FilterEmpty().Select(attribute => attribute.Key));
        }
    }
}
