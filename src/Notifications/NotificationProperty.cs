/*
 * Wraps one key/value pair attached to a notification and derives its data type from the runtime
 * type of the value at construction. Date and time values are normalised to a truncated
 * DateTimeOffset so they match the notification precision. Each typed getter checks the stored
 * data type before casting and throws PropertyDataTypeException on a mismatch.
 */
using System;
using Zenlelio.WELVIREL.PiWeb.Common.DateTime;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications.Exceptions;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Notifications
{
    public class NotificationProperty
    {
        /// <summary>
        /// The key is stored without checks. A null value matches none of the type patterns below
        /// and throws ArgumentOutOfRangeException, as does any type not listed, such as long or
        /// float.
        /// </summary>
        public NotificationProperty(string key, object value)
        {
            Key = key;
            Value = value;

            switch (value)
            {
                case string _:
                    DataType = NotificationService.NotificationPropertyDataType.String;
                    break;
                case int _:
                    DataType = NotificationService.NotificationPropertyDataType.Integer;
                    break;
                case double _:
                    DataType = NotificationService.NotificationPropertyDataType.Float;
                    break;
                // A DateTime is converted to DateTimeOffset using its Kind: UTC gets offset zero,
                // while local or unspecified gets the local offset. Value is replaced, so callers
                // read back a DateTimeOffset rather than the DateTime they passed.
                case System.DateTime date:
                    DataType = NotificationService.NotificationPropertyDataType.DateTime;
                    Value = new DateTimeOffset(date).Truncate(NotificationService.NotificationFacts.DateTimePrecision);
                    break;
                case DateTimeOffset dateTimeOffset:
                    DataType = NotificationService.NotificationPropertyDataType.DateTime;
                    Value = dateTimeOffset.Truncate(NotificationService.NotificationFacts.DateTimePrecision);
                    break;
                case bool _:
                    DataType = NotificationService.NotificationPropertyDataType.Boolean;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), "The type of value is not supported.");
            }
        }

        public string Key { get; }

        public NotificationService.NotificationPropertyDataType DataType { get; }

        public object Value { get; }

        public string GetStringValue()
        {
            if (DataType != NotificationService.NotificationPropertyDataType.String)
            {
                throw new PropertyDataTypeException($"Value has a different data type: {DataType}");
            }

            // Value is a string here, so ToString returns it unchanged.
            return Value.ToString();
        }

        public bool GetBoolValue()
        {
            if (DataType != NotificationService.NotificationPropertyDataType.Boolean)
            {
                throw new PropertyDataTypeException($"Value has a different data type: {DataType}");
            }

            return (bool)Value;
        }

        public int GetIntValue()
        {
            if (DataType != NotificationService.NotificationPropertyDataType.Integer)
            {
                throw new PropertyDataTypeException($"Value has a different data type: {DataType}");
            }

            return (int)Value;
        }

        public double GetDoubleValue()
        {
            if (DataType != NotificationService.NotificationPropertyDataType.Float)
            {
                throw new PropertyDataTypeException($"Value has a different data type: {DataType}");
            }

            return (double)Value;
        }

        public DateTimeOffset GetDatetimeValue()
        {
            if (DataType != NotificationService.NotificationPropertyDataType.DateTime)
            {
                throw new PropertyDataTypeException($"Value has a different data type: {DataType}");
            }

            return (DateTimeOffset)Value;
        }

        public Guid GetGuidValue()
        {
            // Guids are stored as String properties, so this throws PropertyDataTypeException for
            // other types and FormatException when the text is not a valid Guid.
            return new Guid(GetStringValue());
        }

        /// <summary>
        /// Returns the stored value without type checks; for date inputs this is the truncated
        /// DateTimeOffset.
        /// </summary>
        public object GetValue()
        {
            return Value;
        }
    }
}
