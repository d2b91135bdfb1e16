using System;
using NotificationService.NotificationFilter;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Evaluators
{
    /// <summary>
    /// Decides, per filter property, which value kind it holds and therefore which operator set
    /// applies to it.
    /// </summary>
    internal static class PropertyFacts
    {
        public static PropertyKind GetPropertyKind(FilterProperty property)
        {
            switch (property)
            {
                case FilterProperty.NotificationId:
                    return PropertyKind.Uuid;

                case FilterProperty.ReadState:
                    return PropertyKind.ReadState;

                case FilterProperty.MarkState:
                    return PropertyKind.MarkState;

                // Unlike NotificationId, this id may be absent.
                case FilterProperty.RootGuid:
                    return PropertyKind.OptionalUuid;

                case FilterProperty.ContextType:
                case FilterProperty.TargetType:
                case FilterProperty.Subject:
                case FilterProperty.Body:
                    return PropertyKind.String;

                case FilterProperty.Priority:
                    return PropertyKind.Priority;

                case FilterProperty.ReadTime:
                case FilterProperty.ValidityTime:
                    return PropertyKind.DateTime;

                // These three properties hold several ids each.
                case FilterProperty.Tag:
                case FilterProperty.TargetGuid:
                case FilterProperty.ContextGuid:
                    return PropertyKind.UuidList;

                // A new FilterProperty member without a case here throws at runtime rather than
                // failing to compile.
                default:
                    throw new ArgumentOutOfRangeException("property", property, null);
            }
        }
    }
}
