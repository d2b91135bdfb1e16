/*
 * Tests inspection-plan items and path text helpers, using paths built from a fixed part "Engine",
 * group "Bore" and characteristic "Dia". An item takes its name, depth and type from its path.
 * GetCharacteristicTextInformation splits a characteristic path into the part name and the name
 * below that part. The empty repository returns nothing but checks its arguments when called.
 */
using System;
using System.Threading.Tasks;
using Xunit;
using Zenlelio.PiWeb.Shared.DomainImmutable.Core.InspectionPlan;
using Zenlelio.WELVIREL.PiWeb.Api.DataService.Rest;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AttributeFilter;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.EntityAttributes;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.InspectionPlan;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.InspectionPlan.Repositories;

namespace Domain.Immutable.Core.Tests.Domain
{
    public class InspectionPlanTests
    {
        private static readonly PathElement Part = new PathElement(InspectionPlanEntity.Part, "Engine");
        private static readonly PathElement Group = new PathElement(InspectionPlanEntity.Group, "Bore");

        /// <summary>
        /// Appends the characteristic "Dia" after the given parents. With no parents the result is
        /// a one-element path that has no part.
        /// </summary>
        private static PathInformation Characteristic(params PathElement[] parents)
        {
            var elements = new PathElement[parents.Length + 1];
            parents.CopyTo(elements, 0);
            elements[parents.Length] = new PathElement(InspectionPlanEntity.Characteristic, "Dia");
            return new PathInformation(elements);
        }

        [Fact]
        public void Item_TakesNameDepthAndTypeFromItsPath()
        {
            var uuid = Guid.NewGuid();
            var item = new InspectionPlanItem(uuid, Characteristic(Part, Group));

            Assert.Equal("Dia", item.Name);
            // Depth counts the path elements: Engine/Bore/Dia gives 3.
            Assert.Equal(3, item.Depth);
            Assert.Equal(InspectionPlanEntity.Characteristic, item.Type);
            // The root path has no name, and the item reports "/" for it.
            Assert.Equal("/", new InspectionPlanItem(uuid, new PathInformation()).Name);
            Assert.Equal(item, new InspectionPlanItem(uuid, Characteristic(Part, Group)));
            Assert.Equal(item.GetHashCode(), new InspectionPlanItem(uuid, Characteristic(Part, Group)).GetHashCode());
            // Attributes and path both take part in item equality.
            Assert.NotEqual(item, item.WithAttributes(EntityAttributeCollection.Empty.Insert(EntityAttribute.CreateIntegerAttribute(1, 1))));
            Assert.NotEqual(item, item.WithPath(Characteristic(Part)));
            Assert.Throws<ArgumentNullException>(() => new InspectionPlanItem(uuid, null));
        }

        [Fact]
        public void CharacteristicText_PrefixesTheGroupOnce()
        {
            // For Engine/Bore/Dia the characteristic name is the group plus the characteristic,
            // "Bore/Dia", and the part name is "Engine".
            var text = Characteristic(Part, Group).GetCharacteristicTextInformation();
            Assert.Equal("Bore/Dia", text.CharacteristicName);
            Assert.Equal("Engine", text.PartName);

            // A supplied name that already begins with the group, here in other letter case, comes
            // back as given, not as "Bore/bore/dia".
            Assert.Equal("bore/dia", Characteristic(Part, Group).GetCharacteristicTextInformation("bore/dia").CharacteristicName);
            Assert.Equal("Dia", Characteristic(Part).GetCharacteristicTextInformation().CharacteristicName);

            var withoutPart = Characteristic();
            // With no part element the parent part is the root, reported as "/".
            Assert.Equal("/", withoutPart.GetCharacteristicTextInformation().PartName);
            // The root path is not a characteristic, so it is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => new PathInformation().GetCharacteristicTextInformation());
        }

        [Fact]
        public async Task EmptyRepository_FindsNothingAndRefusesNullArguments()
        {
            using var repository = new EmptyInspectionPlanRepository();
            var root = new PathInformation();

            Assert.Null(await repository.GetPartAsync(Guid.NewGuid(), true));
            Assert.Null(await repository.GetCharacteristicAsync(Guid.NewGuid(), false));
            Assert.Empty(await repository.GetPartsAsync(root, 1, true));
            Assert.Empty(await repository.GetCharacteristicsAsync(root, new AttributeFilterConditions(), "", 1, true));

            // Argument checks throw during the call itself, not inside the returned task, so
            // Assert.Throws is used with a discard instead of awaiting. The (Guid[]) cast selects
            // the uuid-list overload.
            Assert.Throws<ArgumentNullException>(() => { _ = repository.GetPartAsync(null, true); });
            Assert.Throws<ArgumentNullException>(() => { _ = repository.GetPartsAsync((Guid[])null, true); });
            Assert.Throws<ArgumentNullException>(() => { _ = repository.GetCharacteristicsAsync(root, null, "", 1, true); });
            Assert.Throws<ArgumentNullException>(() => { _ = repository.GetCharacteristicsAsync(root, new AttributeFilterConditions(), null, 1, true); });
        }
    }
}
