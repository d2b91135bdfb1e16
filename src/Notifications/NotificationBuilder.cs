using System;
using System.Collections.Immutable;
using Zenlelio.WELVIREL.PiWeb.Common.DateTime;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications
{
    /// <summary>
    /// Mutable builder class for a notification.
    /// </summary>
    public class NotificationBuilder
    {
        /// <summary>
        /// Unique id of the notification.
        /// </summary>
        public Guid Uuid { get; set; }

        /// <summary>
        /// Date/Time when the notification has been created. The timezone is local to the originating server side.
        /// </summary>
        /// <remarks>
        /// Due to limitations of the database type, only a precision of milliseconds is supported for this time stamp.
        /// </remarks>
        public DateTimeOffset Created
        {
            // Both timestamps are truncated when set, so a value stored and read back compares
            // equal to the one kept in the database.
            get => _Created;
            // Truncation happens only in the setter; the default value is never truncated.
            set => _Created = value.Truncate(NotificationService.NotificationFacts.DateTimePrecision);
        }

        private DateTimeOffset _Created;

        /// <summary>
        /// Timestamp of the last database update (e.g. update of the state) received by this notification record.
        /// </summary>
        /// <remarks>
        /// Due to limitations of the database type, only a precision of milliseconds is supported for this timestamp.
        /// </remarks>
        public DateTimeOffset SyncTimestamp
        {
            get => _SyncTimestamp;
            set => _SyncTimestamp = value.Truncate(NotificationService.NotificationFacts.DateTimePrecision);
        }

        private DateTimeOffset _SyncTimestamp;

        /// <summary>
        /// ID of the alarm rule that triggered the notification.
        /// </summary>
        public Guid? AlarmRuleUuid { get; set; }

        /// <summary>
        /// Type of the alarm rule that triggered the notification.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Subject of the notification.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// "Message" of the notification.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Source of the notification. This is a (unique) name.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Keyword indicating the state of the notification.
        /// </summary>
        public AlarmService.Priority Priority { get; set; }

        /// <summary>
        /// Flag indicated whether notification has been read by the target application or not.
        /// </summary>
        public NotificationService.ReadState ReadState { get; set; }

        /// <summary>
        /// Flag indicates whether notification has been marked by the user or not.
        /// </summary>
        public NotificationService.MarkState MarkState { get; set; }

        /// <summary>
        /// Flag indicated the state of change. <see cref="NotificationService.ChangeState"/> of the respective
        /// notification.
        /// </summary>
        public NotificationService.ChangeState ChangeState { get; set; }

        /// <summary>
        /// List of additional properties of the notification.
        /// </summary>
        public ImmutableList<NotificationProperty> Properties { get; set; } = ImmutableList<NotificationProperty>.Empty;

        /// <summary>
        /// List of related part UUIDs.
        /// </summary>
        public ImmutableList<Guid> PartUuids { get; set; } = ImmutableList<Guid>.Empty;

        /// <summary>
        /// List of related characteristic UUIDs.
        /// </summary>
        public ImmutableList<Guid> CharacteristicUuids { get; set; } = ImmutableList<Guid>.Empty;

        /// <summary>
        /// List of related measurement UUIDs.
        /// </summary>
        public ImmutableList<Guid> MeasurementUuids { get; set; } = ImmutableList<Guid>.Empty;

        /// <summary>
        /// Converts <see cref="NotificationBuilder"/> to an immutable <see cref="Notification"/>.
        /// </summary>
        /// <returns>An immutable object containing the values contained by this <see cref="NotificationBuilder"/>.</returns>
        public Notification ToNotification() => new Notification(this);
    }
}
