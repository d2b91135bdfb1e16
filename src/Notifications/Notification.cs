using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using Zenlelio.WELVIREL.PiWeb.Common.DateTime;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Filter;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications
{
    /// <summary>
    /// Represents the result of an "Alarm".
    /// </summary>
    [DebuggerDisplay("Id = {Uuid.ToString().Substring(0, 5)}, Created = {Created}, Prio = {Priority}, Source = {Source}")]
    public class Notification
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Notification"/> class.
        /// </summary>
        /// <param name="builder">The notification builder.</param>
        public Notification(NotificationBuilder builder)
        {
            // Every instance is created from a builder; nulls in it are replaced below so the
            // properties are never null.
            if (builder == null)
            {
                throw new ArgumentNullException(nameof(builder));
            }

            Uuid = builder.Uuid;
            Created = builder.Created;
            SyncTimestamp = builder.SyncTimestamp;
            AlarmRuleUuid = builder.AlarmRuleUuid;

            // Null strings become empty strings so that comparisons and filters need no null
            // checks.
            Type = builder.Type ?? string.Empty;
            Subject = builder.Subject ?? string.Empty;
            Message = builder.Message ?? string.Empty;
            Source = builder.Source ?? string.Empty;
            Priority = builder.Priority;
            ReadState = builder.ReadState;
            MarkState = builder.MarkState;
            ChangeState = builder.ChangeState;

            // Null lists become empty lists; a non-null list is kept as given.
            Properties = builder.Properties ?? ImmutableList<NotificationProperty>.Empty;
            PartUuids = builder.PartUuids ?? ImmutableList<Guid>.Empty;
            CharacteristicUuids = builder.CharacteristicUuids ?? ImmutableList<Guid>.Empty;
            MeasurementUuids = builder.MeasurementUuids ?? ImmutableList<Guid>.Empty;
        }

        /// <summary>Unique ID of the notification.</summary>
        public Guid Uuid { get; }

        /// <summary>Date/Time when the notification has been created.</summary>
        public DateTimeOffset Created { get; }

        /// <summary>
        /// Timestamp of the last database update (e.g. update of the state) received by this notification record.
        /// </summary>
        /// <remarks>
        /// Due to limitations of the database type, only a precision of milliseconds is supported for this timestamp.
        /// </remarks>
        public DateTimeOffset SyncTimestamp { get; }

        /// <summary>ID of the alarm rule that triggered the notification.</summary>
        public Guid? AlarmRuleUuid { get; }

        /// <summary>Type of the alarm rule that triggered the notification.</summary>
        public string Type { get; }

        /// <summary>Subject of the notification.</summary>
        public string Subject { get; }

        /// <summary>Message" of the notification.</summary>
        public string Message { get; }

        /// <summary>(Unique) Name of the source that triggered the notification.</summary>
        public string Source { get; }

        /// <summary>Keyword indicating the state of the notification.</summary>
        public AlarmService.Priority Priority { get; }

        /// <summary>Flag indicating whether notification has been read by the target application or not.</summary>
        public NotificationService.ReadState ReadState { get; }

        /// <summary>Flag indicating whether notification has been marked by the user or not.</summary>
        public NotificationService.MarkState MarkState { get; }

        /// <summary>Flag indicating the state of change.</summary>
        public NotificationService.ChangeState ChangeState { get; }

        /// <summary>List of additional properties of the notification.</summary>
        public ImmutableList<NotificationProperty> Properties { get; }

        /// <summary>List of part UUIDs related to the notification.</summary>
        public ImmutableList<Guid> PartUuids { get; }

        /// <summary>List of characteristic UUIDs related to the notification.</summary>
        public ImmutableList<Guid> CharacteristicUuids { get; }

        /// <summary>List of measurement UUIDs related to the notification.</summary>
        public ImmutableList<Guid> MeasurementUuids { get; }

        /// <summary>
        /// Evaluates whether a given <paramref name="condition"/> is satisfied by this <see cref="Notification"/> or not.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns>True if satisfied, false if not.</returns>
        public bool Satisfies(NotificationService.NotificationFilter.NotificationCondition condition)
        {
            if (condition == null)
            {
                throw new ArgumentNullException(nameof(condition));
            }

            // Filtering is delegated to a visitor bound to this notification.
            return new FilteringVisitor(this).Satisfies(condition);
        }

        /// <summary>
        /// Creates a new notification with the specified Uuid.
        /// </summary>
        /// <param name="uuid">The <see cref="Uuid"/>.</param>
        /// <returns>The <see cref="Notification"/>.</returns>
        public Notification WithUuid(Guid uuid)
        {
            // Returns the same instance when nothing changes, so reference equality still holds
            // for unchanged notifications.
            if (Uuid == uuid)
            {
                return this;
            }

            // A round trip through the builder truncates Created and SyncTimestamp again, which
            // has no effect on values already truncated.
            var builder = ToBuilder();
            builder.Uuid = uuid;

            return builder.ToNotification();
        }

        /// <summary>
        /// Creates a new notification with the specified <see cref="ReadState"/>.
        /// </summary>
        /// <param name="newState">The state that represents the <see cref="Notification"/>'s <see cref="ReadState"/>.</param>
        /// <returns>The notification with its <see cref="ReadState"/> in the specified state.</returns>
        public Notification WithReadState(NotificationService.ReadState newState)
        {
            if (ReadState == newState)
            {
                return this;
            }

            var builder = ToBuilder();
            builder.ReadState = newState;

            return builder.ToNotification();
        }

        /// <summary>
        /// Creates a new notification with the specified <see cref="MarkState"/>.
        /// </summary>
        /// <param name="newState">The state that represents the <see cref="Notification"/>'s <see cref="MarkState"/>.</param>
        /// <returns>The notification with its <see cref="MarkState"/> in the specified state.</returns>
        public Notification WithMarkState(NotificationService.MarkState newState)
        {
            if (MarkState == newState)
            {
                return this;
            }

            var builder = ToBuilder();
            builder.MarkState = newState;

            return builder.ToNotification();
        }

        /// <summary>
        /// Creates a new notification with the specified <see cref="Properties"/>.
        /// </summary>
        /// <param name="properties">The <see cref="Properties"/> of the notification.</param>
        /// <returns>The notification with its <see cref="Properties"/> replaced by the specified collection.</returns>
        public Notification WithProperties(ImmutableList<NotificationProperty> properties)
        {
            if (properties == null)
            {
                throw new ArgumentNullException(nameof(properties));
            }

            // Order matters here: the same items in a different order count as a change and
            // produce a new instance.
            if (Properties.SequenceEqual(properties))
            {
                return this;
            }

            var builder = ToBuilder();
            builder.Properties = properties;

            return builder.ToNotification();
        }

        /// <summary>
        /// Creates a new notification with the specified part UUIDs.
        /// </summary>
        /// <param name="partUuids">The part UUIDs of the notification.</param>
        /// <returns>The notification with its part UUIDs replaced by the specified collection.</returns>
        public Notification WithPartUuids(ImmutableList<Guid> partUuids)
        {
            if (partUuids == null)
            {
                throw new ArgumentNullException(nameof(partUuids));
            }

            // Order-sensitive comparison; a reordered list produces a new notification.
            if (PartUuids.SequenceEqual(partUuids))
            {
                return this;
            }

            var builder = ToBuilder();
            builder.PartUuids = partUuids;

            return builder.ToNotification();
        }

        /// <summary>
        /// Creates a new notification with the specified measurement UUIDs.
        /// </summary>
        /// <param name="measurementUuids">The measurement UUIDs of the notification.</param>
        /// <returns>The notification with its measurement UUIDs replaced by the specified collection.</returns>
        public Notification WithMeasurementUuids(ImmutableList<Guid> measurementUuids)
        {
            if (measurementUuids == null)
            {
                throw new ArgumentNullException(nameof(measurementUuids));
            }

            if (MeasurementUuids.SequenceEqual(measurementUuids))
            {
                return this;
            }

            var builder = ToBuilder();
            builder.MeasurementUuids = measurementUuids;

            return builder.ToNotification();
        }

        /// <summary>
        /// Creates a new notification with the specified characteristic UUIDs..
        /// </summary>
        /// <param name="characteristicUuids">The characteristic UUIDs of the notification.</param>
        /// <returns>The notification with its characteristic UUIDs replaced by the specified collection.</returns>
        public Notification WithCharacteristicUuids(ImmutableList<Guid> characteristicUuids)
        {
            if (characteristicUuids == null)
            {
                throw new ArgumentNullException(nameof(characteristicUuids));
            }

            if (CharacteristicUuids.SequenceEqual(characteristicUuids))
            {
                return this;
            }

            var builder = ToBuilder();
            builder.CharacteristicUuids = characteristicUuids;

            return builder.ToNotification();
        }

        /// <summary>
        /// Converts the current notification to a notification builder.
        /// </summary>
        /// <returns>The notification builder.</returns>
        public NotificationBuilder ToBuilder()
        {
            // Copies every field; a field added to the class and the builder must be added here
            // too, or With* calls will drop it.
            return new NotificationBuilder
            {
                Uuid = Uuid,
                Created = Created,
                SyncTimestamp = SyncTimestamp,
                AlarmRuleUuid = AlarmRuleUuid,
                Type = Type,
                Subject = Subject,
                Message = Message,
                Source = Source,
                Priority = Priority,
                ReadState = ReadState,
                MarkState = MarkState,
                ChangeState = ChangeState,
                Properties = Properties,
                PartUuids = PartUuids,
                CharacteristicUuids = CharacteristicUuids,
                MeasurementUuids = MeasurementUuids
            };
        }
    }
}
