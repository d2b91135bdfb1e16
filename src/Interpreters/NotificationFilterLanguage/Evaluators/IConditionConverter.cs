using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Syntax;
using NotificationFilter = NotificationService.NotificationFilter;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Evaluators
{
  /// <summary>
  /// Convert NFL expressions to a notification conditions tree.
  /// </summary>
  public interface IConditionConverter
  {
    /// <summary>
    /// Converts a nfl expression to a <see cref="NotificationFilter.NotificationCondition"/> tree.
    /// </summary>
    /// <param name="expression">The nfl expression to convert.</param>
    /// <returns>Notification filter condition.</returns>
    /// <exception cref="Exceptions.NFLException">The expression could not be converted.</exception>
    NotificationFilter.NotificationCondition Convert( string expression );

    /// <summary>
    /// Converts a nfl expression tree to a <see cref="NotificationFilter.NotificationCondition"/> tree.
    /// </summary>
    /// <param name="expressionTree">The nfl expression tree to convert.</param>
    /// <returns>Notification filter condition.</returns>
    /// <exception cref="Exceptions.NFLException">The expression could not be converted.</exception>
    NotificationFilter.NotificationCondition Convert( FullExpression expressionTree );
  }
}
