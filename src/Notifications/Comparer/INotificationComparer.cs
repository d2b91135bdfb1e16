using System.Collections.Generic;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Comparer
{
    /// <summary>
    /// Equality for notifications, as taken by the notification merger.
    /// </summary>
    public interface INotificationComparer : IEqualityComparer<Notification>
    {
    }
}
