/*
 * Merges three versions of a notification (a common base, the remote copy and the local copy) into
 * one result. MergeNotifications first tries whole-notification comparisons through the injected
 * comparer. It then checks that the local copy kept the base's properties and related UUID lists,
 * and merges field by field only when both sides changed. Scalar and string fields go through
 * MergeStruct or MergeObject, which keep whichever side changed relative to base and favour remote
 * on conflict, while the alarm rule and all lists come from remote. The two comparers are set once
 * in the constructor and shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenlelio.WELVIREL.PiWeb.Common.Comparer;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Comparer;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Merger
{
    public class NotificationMerger : INotificationMerger
    {
        /// <summary>
        /// Default merger to be used for merging notification collections.
        /// </summary>
        public static NotificationMerger Instance { get; } =
            new NotificationMerger(NotificationComparer.Default, NotificationPropertyComparer.Default);

        /// <summary>
        /// Decides whole-notification equality for the early-exit checks in MergeNotifications.
        /// </summary>
        private readonly INotificationComparer _NotificationComparer;
        /// <summary>
        /// Used only for the order-insensitive comparison of property lists in
        /// ValidateLocalPropertiesHaveNotChanged.
        /// </summary>
        private readonly IEqualityComparer<NotificationProperty> _PropertyComparer;

        /// <summary>
        /// Creates a new notification merger.
        /// </summary>
        /// <param name="notificationComparer">Is used to compare notification objects.</param>
        /// <param name="propertyComparer">Is used to compare lists of notification properties.</param>
        public NotificationMerger(
            INotificationComparer notificationComparer,
            IEqualityComparer<NotificationProperty> propertyComparer)
        {
            _NotificationComparer = notificationComparer ?? throw new ArgumentNullException(nameof(notificationComparer));
            _PropertyComparer = propertyComparer ?? throw new ArgumentNullException(nameof(propertyComparer));
        }

        /// <summary>
        /// Throws when the base and local property lists hold different elements under the property
        /// comparer. Order is ignored because a set comparison is used, and a null list on either
        /// side skips the check.
        /// </summary>
        private void ValidateLocalPropertiesHaveNotChanged(IList<NotificationProperty> baseList, IList<NotificationProperty> localList)
        {
            if (baseList != null &&
                localList != null &&
                !SetCompareUtils.SetEquals(baseList, localList, _PropertyComparer))
            {
                throw new InvalidOperationException("Unable to merge notifications. Local list of property values differs from base list which is unexpected.");
            }
        }

        /// <summary>
        /// Throws when the base and local UUID lists differ in content or order, since
        /// SequenceEqual compares position by position; for example [A, B] against [B, A] fails.
        /// uuidName only feeds the message, and a null list on either side skips the check.
        /// </summary>
        private void ValidateLocalUuidsHaveNotChanged(IList<Guid> baseList, IList<Guid> localList, string uuidName)
        {
            if (baseList != null &&
                localList != null &&
                !baseList.SequenceEqual(localList))
            {
                throw new InvalidOperationException($"Unable to merge notifications. Local list of {uuidName} UUIDs differs from base list which is unexpected.");
            }
        }

        /// <summary>
        /// This method should be used to merge base notification reading changes.
        /// </summary>
        private static T MergeStruct<T>(T? baseObject, T remoteObject, T localObject)
            where T : struct
        {
            // Both sides agree, so there is nothing to resolve.
            if (EqualityComparer<T>.Default.Equals(remoteObject, localObject))
            {
                return remoteObject;
            }

            // Without a base value there is no way to tell which side changed, so remote wins.
            if (baseObject == null)
            {
                return remoteObject;
            }

            // Only remote changed relative to base. Example: base Unread, remote Read, local
            // Unread returns Read.
            if (EqualityComparer<T>.Default.Equals(baseObject.Value, localObject))
            {
                return remoteObject;
            }

            // Only local changed, so the local edit is kept. Example: base Unread, remote Unread,
            // local Read returns Read.
            if (EqualityComparer<T>.Default.Equals(baseObject.Value, remoteObject))
            {
                return localObject;
            }

            // All three values differ, which is a true conflict, and it is resolved in favour of
            // remote.
            return remoteObject;
        }

        /// <summary>
        /// This method should be used to merge base notification reading changes.
        /// </summary>
        private static T MergeObject<T>(T baseObject, T remoteObject, T localObject)
            where T : class
        {
            // Follows the same three-way rule as MergeStruct, but a null base is compared like any
            // other value by the default comparer. So a null base with a null local and a non-null
            // remote returns remote at the second check.
            if (EqualityComparer<T>.Default.Equals(remoteObject, localObject))
            {
                return remoteObject;
            }

            if (EqualityComparer<T>.Default.Equals(baseObject, localObject))
            {
                return remoteObject;
            }

            if (EqualityComparer<T>.Default.Equals(baseObject, remoteObject))
            {
                return localObject;
            }

            return remoteObject;
        }

        public Notification MergeNotifications(Notification baseNotification, Notification remoteNotification, Notification localNotification)
        {
            // Checks run from the cheapest decision to the full field merge, and null arguments
            // are handed to the comparer unchanged.
            if (_NotificationComparer.Equals(remoteNotification, localNotification))
            {
                // notifications are equal -> return remote version
                return remoteNotification;
            }

            if (_NotificationComparer.Equals(baseNotification, localNotification))
            {
                // only remote notifications have changed
                return remoteNotification;
            }

            // base notification is guranteed to be different to local notification because comparer would have evaluated true (see above)

            ValidateLocalPropertiesHaveNotChanged(baseNotification?.Properties, localNotification?.Properties);
            // The local copy may differ from base only outside these lists, so a local change to
            // properties or related UUIDs throws InvalidOperationException instead of being
            // merged. The last argument only labels the error message.
            ValidateLocalUuidsHaveNotChanged(baseNotification?.PartUuids, localNotification?.PartUuids, nameof(baseNotification.PartUuids));
            ValidateLocalUuidsHaveNotChanged(baseNotification?.MeasurementUuids, localNotification?.MeasurementUuids, nameof(baseNotification.MeasurementUuids));
            ValidateLocalUuidsHaveNotChanged(baseNotification?.CharacteristicUuids, localNotification?.CharacteristicUuids, nameof(baseNotification.CharacteristicUuids));

            // Reached only when local differs from base, so if remote still equals base the local
            // edit is the only change.
            if (_NotificationComparer.Equals(baseNotification, remoteNotification))
            {
                // Only local notification includes changes.
                return localNotification;
            }

            // notifications have changed in both clients -> begin merge of attributes that can be changed by the ApplicationServer
            if (remoteNotification is null)
            {
                // Both sides changed but one of them is null, so there are no fields to merge and
                // null is returned.
                return null;
            }

            if (localNotification is null)
            {
                return null;
            }

            // Each field is resolved independently, so the result can combine remote text with a
            // local read or mark state. AlarmRuleUuid and the four lists come straight from
            // remote. The lists need no merge because the validation above ensured local left them
            // as in base.
            var builder = new NotificationBuilder
            {
                Uuid = MergeStruct(baseNotification?.Uuid, remoteNotification.Uuid, localNotification.Uuid),
                AlarmRuleUuid = remoteNotification.AlarmRuleUuid,
                Type = MergeObject(baseNotification?.Type, remoteNotification.Type, localNotification.Type),
                Source = MergeObject(baseNotification?.Source, remoteNotification.Source, localNotification.Source),
                Created = MergeStruct(baseNotification?.Created, remoteNotification.Created, localNotification.Created),
                SyncTimestamp = MergeStruct(baseNotification?.SyncTimestamp, remoteNotification.SyncTimestamp, localNotification.SyncTimestamp),
                Message = MergeObject(baseNotification?.Message, remoteNotification.Message, localNotification.Message),
                Priority = MergeStruct(baseNotification?.Priority, remoteNotification.Priority, localNotification.Priority),
                Subject = MergeObject(baseNotification?.Subject, remoteNotification.Subject, localNotification.Subject),
                ReadState = MergeStruct(baseNotification?.ReadState, remoteNotification.ReadState, localNotification.ReadState),
                MarkState = MergeStruct(baseNotification?.MarkState, remoteNotification.MarkState, localNotification.MarkState),
                Properties = remoteNotification.Properties,
                PartUuids = remoteNotification.PartUuids,
                MeasurementUuids = remoteNotification.MeasurementUuids,
                CharacteristicUuids = remoteNotification.CharacteristicUuids,
            };

            // The builder setters truncate Created and SyncTimestamp to the notification
            // precision, so merged timestamps can lose digits below that precision.
            return builder.ToNotification();
        }

    }
}
