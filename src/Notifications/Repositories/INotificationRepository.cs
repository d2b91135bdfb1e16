using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Repositories
{
  /// <summary>
  /// Repository for notifications.
  /// </summary>
  public interface INotificationRepository : IDisposable
  {
    /// <summary>
    /// Triggers when a change is detected.
    /// </summary>
    event EventHandler<EventArgs> Changed;

    /// <summary>
    /// Returns a list of notifications.
    /// </summary>
    /// <param name="afterUuid">The uuid of the last notification.</param>
    /// <param name="limit">Limits the number of notifications.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<ImmutableList<Notification>> GetNotificationsAsync( Guid? afterUuid, uint? limit, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Returns a notification by its uuid.
    /// </summary>
    /// <param name="uuid"> The uuid of the notification.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task<Notification> GetNotificationAsync( Guid uuid, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Updates a list of notifications.
    /// </summary>
    /// <param name="notifications">List with changed notifications.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task UpdateNotificationsAsync( ImmutableList<Notification> notifications, CancellationToken cancellationToken = default( CancellationToken ) );

    /// <summary>
    /// Deletes a list of notifications.
    /// </summary>
    /// <param name="notificationUuids">The list of the notifications to be deleted.</param>
    /// <param name="cancellationToken">A <see cref="CancellationToken"/> to cancel this task.</param>
    /// <returns>Task (see async programming for more information).</returns>
    Task DeleteNotificationsAsync( IEnumerable<Guid> notificationUuids, CancellationToken cancellationToken = default( CancellationToken ) );
  }
}
