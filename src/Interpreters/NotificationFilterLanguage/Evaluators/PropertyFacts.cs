/*
 * Maps each filter property to the kind of value it holds, so that properties sharing a kind are
 * handled alike: the four text properties, the two timestamps and the three id lists. Any property
 * not listed throws ArgumentOutOfRangeException naming the property parameter.
 */
using System;
using NotificationService.NotificationFilter;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.NotificationFilterLanguage.Evaluators
{
    internal static class PropertyFacts
    {
        public static PropertyKind GetPropertyKind(FilterProperty property)
        {
            switch (property)
            {
                case FilterProperty.Uuid:
                    return PropertyKind.Uuid;

                case FilterProperty.ReadState:
                    return PropertyKind.ReadState;

                case FilterProperty.MarkState:
                    return PropertyKind.MarkState;

                // Unlike Uuid, this id may be absent.
                case FilterProperty.Rule:
                    return PropertyKind.OptionalUuid;

                case FilterProperty.Type:
                case FilterProperty.Source:
                case FilterProperty.Subject:
                case FilterProperty.Message:
                    return PropertyKind.String;

                case FilterProperty.Priority:
                    return PropertyKind.Priority;

                case FilterProperty.Created:
                case FilterProperty.SyncTimestamp:
                    return PropertyKind.DateTime;

                // Parts, characteristics and measurements share UuidList, a kind separate from the
                // single Uuid and OptionalUuid kinds.
                case FilterProperty.Parts:
                case FilterProperty.Characteristics:
                case FilterProperty.Measurements:
                    return PropertyKind.UuidList;

                default:
                    throw new ArgumentOutOfRangeException("property", property, null);
            }
        }
    }
}
