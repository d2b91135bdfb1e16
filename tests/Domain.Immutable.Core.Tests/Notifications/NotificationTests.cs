/*
 * Tests the Notification model. NotificationBuilder produces instances, the With methods return
 * changed copies, and NotificationProperty infers its data type from its value. Sample is the
 * fixture the other notification tests build on: an optional action edits the builder before
 * ToNotification.
 */
using System;
using System.Collections.Immutable;
using AlarmService;
using NotificationService;
using Xunit;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Exceptions;

namespace Domain.Immutable.Core.Tests.Notifications
{
    public class NotificationTests
    {
        /// <summary>
        /// Without an action this returns the default notification: High priority, one part id and
        /// unread state.
        /// </summary>
        internal static Notification Sample(Action<NotificationBuilder> change = null)
        {
            var builder = new NotificationBuilder
            {
                Uuid = new Guid("11111111-1111-1111-1111-111111111111"),
                Created = new DateTimeOffset(2024, 5, 1, 10, 0, 0, TimeSpan.FromHours(2)),
                SyncTimestamp = new DateTimeOffset(2024, 5, 1, 9, 0, 0, TimeSpan.Zero),
                Type = "Limit",
                Subject = "Temperature high",
                Message = "Bore 12 over limit",
                Source = "Line_1",
                Priority = Priority.High,
                PartUuids = ImmutableList.Create(new Guid("22222222-2222-2222-2222-222222222222"))
            };
            // The action runs before ToNotification, so it can override any default, lists
            // included.
            change?.Invoke(builder);
            return builder.ToNotification();
        }

        [Fact]
        public void Builder_MakesNotificationWithEmptyDefaultsAndMillisecondTimestamps()
        {
            // Created carries 123 ms plus 4567 ticks. A millisecond is 10,000 ticks, so truncating
            // to milliseconds drops exactly those ticks and keeps the +02:00 offset.
            var created = new DateTimeOffset(2024, 5, 1, 10, 0, 0, 123, TimeSpan.FromHours(2)).AddTicks(4567);

            // Null Type, Properties and PartUuids become empty values, and Subject, which is never
            // set, is empty too.
            var notification = new NotificationBuilder { Created = created, Type = null, Properties = null, PartUuids = null }.ToNotification();

            Assert.Equal(created.AddTicks(-4567), notification.Created);
            Assert.Equal(TimeSpan.FromHours(2), notification.Created.Offset);
            Assert.Equal(string.Empty, notification.Type);
            Assert.Equal(string.Empty, notification.Subject);
            Assert.Empty(notification.Properties);
            Assert.Empty(notification.PartUuids);
        }

        [Fact]
        public void WithMethods_ReturnSameInstanceOnlyWhenNothingChanges()
        {
            var notification = Sample();

            // Passing the current value returns the same instance, and so does a list with equal
            // content.
            Assert.Same(notification, notification.WithReadState(ReadState.Unread));
            Assert.Same(notification, notification.WithPartUuids(ImmutableList.Create(new Guid("22222222-2222-2222-2222-222222222222"))));

            // A changed value yields a new object with the other fields copied, and the original
            // stays unchanged.
            var read = notification.WithReadState(ReadState.Read);
            Assert.Equal(ReadState.Read, read.ReadState);
            Assert.Equal(ReadState.Unread, notification.ReadState);
            Assert.Equal(notification.Subject, read.Subject);
            Assert.Equal(notification.Created, read.Created);

            var moved = notification.WithUuid(Guid.NewGuid()).WithMarkState(MarkState.Marked);
            Assert.NotEqual(notification.Uuid, moved.Uuid);
            Assert.Equal(MarkState.Marked, moved.MarkState);

            Assert.Throws<ArgumentNullException>(() => notification.WithProperties(null));
        }

        [Fact]
        public void NotificationProperty_TypesFollowTheValue()
        {
            // 5 ms plus 99 ticks; the stored date keeps milliseconds only.
            var date = new DateTimeOffset(2024, 5, 1, 10, 0, 0, 5, TimeSpan.Zero).AddTicks(99);

            Assert.Equal(3, new NotificationProperty("count", 3).GetIntValue());
            Assert.Equal(1.5, new NotificationProperty("ratio", 1.5).GetDoubleValue());
            Assert.True(new NotificationProperty("ok", true).GetBoolValue());
            Assert.Equal(date.AddTicks(-99), new NotificationProperty("at", date).GetDatetimeValue());
            // A DateTime value is typed as DateTime as well.
            Assert.Equal(NotificationPropertyDataType.DateTime, new NotificationProperty("at", new DateTime(2024, 5, 1)).DataType);
            var uuid = Guid.NewGuid();
            // A string in Guid format can be read back with GetGuidValue.
            Assert.Equal(uuid, new NotificationProperty("id", uuid.ToString()).GetGuidValue());

            // Getters check the stored type, so int 3 cannot be read as a double and text cannot
            // be read as an int.
            Assert.Throws<PropertyDataTypeException>(() => new NotificationProperty("count", 3).GetDoubleValue());
            Assert.Throws<PropertyDataTypeException>(() => new NotificationProperty("name", "x").GetIntValue());
            // A long value and null are both rejected in the constructor.
            Assert.Throws<ArgumentOutOfRangeException>(() => new NotificationProperty("big", 3L));
            Assert.Throws<ArgumentOutOfRangeException>(() => new NotificationProperty("none", null));
        }
    }
}
