using System;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Filter;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications
{
    /// <summary>
    /// Argument-checking wrapper that reads the evaluation from the condition's side.
    /// </summary>
    public static class NotificationConditionExtensions
    {
        /// <summary>
        /// Determines if a condition is satisfied by the given notification.
        /// </summary>
        /// <param name="condition">A notification condition.</param>
        /// <param name="notification">A notification.</param>
        /// <returns>True if satisfied, false if not.</returns>
        public static bool IsSatisfiedBy(this NotificationService.NotificationFilter.NotificationCondition condition, Notification notification)
        {
            if (condition == null)
            {
                throw new ArgumentNullException(nameof(condition));
            }

            if (notification == null)
            {
                throw new ArgumentNullException(nameof(notification));
            }

            // Both arguments are checked here before the notification evaluates the condition
            // itself.
            return notification.Satisfies(condition);
        }
    }
}
