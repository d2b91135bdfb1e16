/*
 * Tests the three-way NotificationMerger.MergeNotifications(original, remote, local). When remote
 * equals original the local object itself is returned. When both sides changed, fields are merged
 * one by one, remote wins conflicts, and local-only changes such as read and mark state are kept.
 * A local change to the part list or to the properties throws InvalidOperationException, but a
 * reordered property list counts as unchanged.
 */
using System;
using System.Collections.Immutable;
using AlarmService;
using NotificationService;
using Xunit;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Merger;

namespace Domain.Immutable.Core.Tests.Notifications
{
    public class MergerTests
    {
        [Fact]
        public void Merge_TakesLocalChangeWhenRemoteIsUnchanged()
        {
            var original = NotificationTests.Sample();
            var local = original.WithReadState(ReadState.Read);

            // Assert.Same shows that no copy is made; when nothing changed, original comes back.
            Assert.Same(local, NotificationMerger.Instance.MergeNotifications(original, original, local));
            Assert.Same(original, NotificationMerger.Instance.MergeNotifications(original, original, original));
        }

        [Fact]
        public void Merge_BothChanged_MergesFieldByFieldAndRemoteWinsConflicts()
        {
            // Priority changed on both sides, Low to High remotely and Low to Critical locally, so
            // remote's High wins. Message changed only remotely, read and mark state only locally,
            // and subject on neither side.
            var original = NotificationTests.Sample(b => b.Priority = Priority.Low);
            var remote = NotificationTests.Sample(b => { b.Priority = Priority.High; b.Message = "remote"; });
            var local = NotificationTests.Sample(b => { b.Priority = Priority.Critical; b.ReadState = ReadState.Read; b.MarkState = MarkState.Marked; });

            var merged = NotificationMerger.Instance.MergeNotifications(original, remote, local);

            Assert.Equal(Priority.High, merged.Priority);
            Assert.Equal("remote", merged.Message);
            Assert.Equal(ReadState.Read, merged.ReadState);
            Assert.Equal(MarkState.Marked, merged.MarkState);
            Assert.Equal(original.Subject, merged.Subject);
        }

        [Fact]
        public void Merge_RefusesChangedLocalLists()
        {
            var original = NotificationTests.Sample();
            var remote = original.WithMarkState(MarkState.Marked);
            // Besides its read state, local changes the part list, and that makes the merge throw.
            var local = original.WithReadState(ReadState.Read).WithPartUuids(ImmutableList.Create(Guid.NewGuid()));
            Assert.Throws<InvalidOperationException>(() => NotificationMerger.Instance.MergeNotifications(original, remote, local));
            // A change to the properties throws in the same way.
            Assert.Throws<InvalidOperationException>(() => NotificationMerger.Instance.MergeNotifications(original, remote, local.WithPartUuids(original.PartUuids).WithProperties(ImmutableList.Create(new NotificationProperty("a", 1)))));

            // The same properties in another order are no change.
            var withProperties = NotificationTests.Sample(b => b.Properties = ImmutableList.Create(new NotificationProperty("a", 1), new NotificationProperty("b", 2)));
            var reorderedAndRead = NotificationTests.Sample(b => { b.Properties = ImmutableList.Create(new NotificationProperty("b", 2), new NotificationProperty("a", 1)); b.ReadState = ReadState.Read; });
            // Remote changes only mark state, and local changes only read state plus the property
            // order, so both changes end up combined.
            var merged = NotificationMerger.Instance.MergeNotifications(withProperties, withProperties.WithMarkState(MarkState.Marked), reorderedAndRead);
            Assert.Equal(ReadState.Read, merged.ReadState);
            Assert.Equal(MarkState.Marked, merged.MarkState);
            // The constructor rejects null arguments.
            Assert.Throws<ArgumentNullException>(() => new NotificationMerger(null, null));
        }
    }
}
