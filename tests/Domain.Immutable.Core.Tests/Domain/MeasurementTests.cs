/*
 * Checks measurement equality and the empty measurement repository. Sample builds a fixed
 * measurement holding one filled and one empty value for the same characteristic. Equality covers
 * the part uuid, the attributes and the order of the values. Single reads from the empty
 * repository throw, while bulk reads come back empty.
 */
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;
using Xunit;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.EntityAttributes;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Measurements;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Measurements.Exceptions;

namespace Domain.Immutable.Core.Tests.Domain
{
    public class MeasurementTests
    {
        /// <summary>
        /// Random, but static readonly, so every Sample() call in a run shares it and the samples
        /// compare equal.
        /// </summary>
        private static readonly Guid Characteristic = Guid.NewGuid();

        private static Measurement Sample()
        {
            return new MeasurementBuilder
            {
                Uuid = new Guid("66666666-6666-6666-6666-666666666666"),
                Created = new DateTimeOffset(2024, 5, 1, 0, 0, 0, TimeSpan.Zero),
                Values = ImmutableList.Create(new MeasuredValue(Characteristic, 1.5), new MeasuredValue(Characteristic, null))
            }.ToImmutable();
        }

        [Fact]
        public void Measurement_EqualityAndWithMethods()
        {
            var measurement = Sample();

            Assert.Equal(measurement, Sample());
            Assert.Equal(measurement.GetHashCode(), Sample().GetHashCode());
            // Attributes left unset default to the shared empty collection.
            Assert.Same(EntityAttributeCollection.Empty, measurement.Attributes);

            var moved = measurement.WithPartUuid(Guid.NewGuid());
            Assert.NotEqual(measurement, moved);
            Assert.Equal(measurement.Values, moved.Values);
            // The same two values in swapped order make the measurements unequal, so the value
            // list is compared in order.
            Assert.NotEqual(measurement, measurement.WithValues(ImmutableList.Create(new MeasuredValue(Characteristic, null), new MeasuredValue(Characteristic, 1.5))));
            Assert.Throws<ArgumentNullException>(() => measurement.WithAttributes(null));
        }

        [Fact]
        public void MeasuredValue_EqualityCoversValueAndAttributes()
        {
            Assert.Equal(new MeasuredValue(Characteristic, null), new MeasuredValue(Characteristic, null));
            // A missing value (null) is not the same as 0.0.
            Assert.NotEqual(new MeasuredValue(Characteristic, null), new MeasuredValue(Characteristic, 0.0));
            // NaN equals NaN here, unlike the == operator on double.
            Assert.Equal(new MeasuredValue(Characteristic, double.NaN), new MeasuredValue(Characteristic, double.NaN));
            Assert.NotEqual(new MeasuredValue(Characteristic, 1.0), new MeasuredValue(Characteristic, 1.0, EntityAttributeCollection.Empty.Insert(EntityAttribute.CreateIntegerAttribute(1, 1))));
            Assert.Throws<ArgumentNullException>(() => new MeasuredValue(Characteristic, 1.0, null));
        }

        [Fact]
        public async Task EmptyRepository_SingleReadsThrowAndBulkReadsAreEmpty()
        {
            using var repository = new EmptyMeasurementRepository();
            var uuid = Guid.NewGuid();

            // The throw happens synchronously on the call, and the exception lists the uuids that
            // were requested.
            var error = Assert.Throws<MeasurementReadException>(() => { _ = repository.GetMeasurementAsync(uuid); });
            Assert.Equal(new[] { uuid }, error.MeasurementUuids);
            Assert.Throws<MeasurementReadException>(() => { _ = repository.GetMeasurementAsync(uuid, new[] { Characteristic }); });
            Assert.Empty(await repository.GetMeasurementsAsync(new[] { uuid }));
            // A neighbour search relative to a sample measurement also returns an empty result.
            Assert.Empty(await repository.GetMeasurementsAsync(Sample(), Guid.Empty, Characteristic, SearchDirection.Preceding, 5, null));
        }
    }
}
