/*
 * Tests the notification comparers. NotificationComparer compares all fields without regard to
 * list order and can leave out read and mark state. NotificationDetailDataComparer looks at the
 * reported content only, NotificationUserStateComparer at user state only, and
 * NotificationPropertyComparer at key, type and value. Samples come from NotificationTests.Sample
 * with small builder edits, so each inequality can be traced to the fields that were changed.
 */
using System;
using System.Collections.Immutable;
using NotificationService;
using Xunit;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Comparer;

namespace Domain.Immutable.Core.Tests.Notifications
{
    public class ComparerTests
    {
        /// <summary>
        /// An extra id added to lists, distinct from the sample's own part id.
        /// </summary>
        private static readonly Guid Other = new Guid("55555555-5555-5555-5555-555555555555");

        [Fact]
        public void NotificationComparer_ComparesAllFieldsIgnoringListOrder()
        {
            // The same two part ids in opposite order, appended in one and inserted first in the
            // other.
            var notification = NotificationTests.Sample(b => b.PartUuids = b.PartUuids.Add(Other));
            var reordered = NotificationTests.Sample(b => b.PartUuids = b.PartUuids.Insert(0, Other));

            Assert.True(NotificationComparer.Default.Equals(notification, reordered));
            // Objects that count as equal must hash alike, so the hash also ignores list order.
            Assert.Equal(NotificationComparer.Default.GetHashCode(notification), NotificationComparer.Default.GetHashCode(reordered));
            Assert.False(NotificationComparer.Default.Equals(notification, notification.WithReadState(ReadState.Read)));
            Assert.False(NotificationComparer.Default.Equals(notification, null));
            // Two nulls are equal and one null is not, yet hashing null throws.
            Assert.True(NotificationComparer.Default.Equals(null, null));
            Assert.Throws<ArgumentNullException>(() => NotificationComparer.Default.GetHashCode(null));
        }

        [Fact]
        public void NotificationComparer_CanIgnoreUserFields()
        {
            // ignoreUserFields leaves ReadState and MarkState out, while content such as Subject
            // still counts.
            var comparer = new NotificationComparer(ignoreUserFields: true);
            var notification = NotificationTests.Sample();

            Assert.True(comparer.Equals(notification, notification.WithReadState(ReadState.Read).WithMarkState(MarkState.Marked)));
            Assert.False(comparer.Equals(notification, NotificationTests.Sample(b => b.Subject = "other")));
        }

        [Fact]
        public void DetailDataComparer_ComparesOnlyWhatWasReported()
        {
            var notification = NotificationTests.Sample();
            // Differs in id, subject and creation time, and these lie outside what the detail
            // comparer looks at.
            var sameEvent = NotificationTests.Sample(b => { b.Uuid = Other; b.Subject = "other"; b.Created = DateTimeOffset.MinValue; });

            Assert.True(NotificationDetailDataComparer.Default.Equals(notification, sameEvent));
            Assert.Equal(NotificationDetailDataComparer.Default.GetHashCode(notification), NotificationDetailDataComparer.Default.GetHashCode(sameEvent));
            // Type and the property list are part of the detail comparison.
            Assert.False(NotificationDetailDataComparer.Default.Equals(notification, NotificationTests.Sample(b => b.Type = "other")));
            Assert.False(NotificationDetailDataComparer.Default.Equals(notification, notification.WithProperties(ImmutableList.Create(new NotificationProperty("a", 1)))));
        }

        [Fact]
        public void UserStateComparer_ComparesOnlyUserState()
        {
            var notification = NotificationTests.Sample();

            // Subject is ignored, while mark state counts.
            Assert.True(NotificationUserStateComparer.Instance.Equals(notification, NotificationTests.Sample(b => b.Subject = "other")));
            Assert.False(NotificationUserStateComparer.Instance.Equals(notification, notification.WithMarkState(MarkState.Marked)));
        }

        [Fact]
        public void PropertyComparer_ComparesKeyTypeAndValue()
        {
            var comparer = NotificationPropertyComparer.Default;

            Assert.True(comparer.Equals(new NotificationProperty("a", 1), new NotificationProperty("a", 1)));
            Assert.Equal(comparer.GetHashCode(new NotificationProperty("a", 1)), comparer.GetHashCode(new NotificationProperty("a", 1)));
            // Int 1 and double 1.0 differ because the data type is part of equality.
            Assert.False(comparer.Equals(new NotificationProperty("a", 1), new NotificationProperty("a", 1.0)));
            Assert.False(comparer.Equals(new NotificationProperty("a", 1), new NotificationProperty("b", 1)));
        }
    }
}
