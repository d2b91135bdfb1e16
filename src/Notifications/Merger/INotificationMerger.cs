namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Merger
{
  /// <summary>
  /// Merges two notifications.
  /// </summary>
  public interface INotificationMerger
  {
    /// <summary>
    /// Merges the three given notifications.
    /// </summary>
    /// <param name="baseNotification">The <see cref="Notification"/> containing the original values.</param>
    /// <param name="remoteNotification">The <see cref="Notification"/> that represents the remote changes.</param>
    /// <param name="localNotification">The <see cref="Notification"/> that represents the local changes.</param>
    /// <returns>A merged notification.</returns>
    Notification MergeNotifications( Notification baseNotification, Notification remoteNotification, Notification localNotification );
  }
}
