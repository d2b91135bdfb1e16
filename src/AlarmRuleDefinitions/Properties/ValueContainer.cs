/*
 * Immutable tagged value that pairs a stored object with a ValueContainer.ValueType tag: Null,
 * Bool, Integer, Double, String or AttributeFilterConditions. Instances come from the typed
 * factories, the implicit conversions or Auto, which picks a factory from the runtime type.
 * Because the constructor is private, the tag always matches the kind of the stored object.
 * TryGetValue and GetValue read the value with conversion, and equality checks both the tag and
 * the value.
 */
using System;
using System.Globalization;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AttributeFilter;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties
{
    public sealed class ValueContainer : IEquatable<ValueContainer>
    {
        /// <summary>
        /// The single Null container; Auto(null) returns it rather than a new instance.
        /// </summary>
        public static readonly ValueContainer Null = new ValueContainer(null, ValueType.Null);

        private ValueContainer(object value, ValueType type)
        {
            Value = value;
            Type = type;
        }

        public object Value { get; }

        public ValueType Type { get; }

        /// <summary>
        /// Picks a factory from the runtime type. Auto(5L) gives Integer(5), Auto(3000000000L)
        /// throws, and Auto(1.5f) gives a Double. Any type not listed, such as decimal or a boxed
        /// short, throws ArgumentException.
        /// </summary>
        public static ValueContainer Auto(object value)
        {
            switch (value)
            {
                case null:
                    return Null;

                case bool b:
                    return Bool(b);

                case long l:
                    // A long outside the int range is rejected rather than truncated by the cast.
                    if (l > int.MaxValue || l < int.MinValue)
                        throw new ArgumentException(string.Format("Long value is too large ({0})", l), nameof(value));
                    return Integer((int) l);

                case int i:
                    return Integer(i);

                // The float is widened to double, so Auto(0.1f) stores 0.10000000149011612, which
                // does not equal Double(0.1).
                case float f:
                    return Double(f);

                case double d:
                    return Double(d);

                case string s:
                    return String(s);

                case AttributeFilterConditions c:
                    return AttributeFilterConditions(c);

                default:
                    throw new ArgumentException("Invalid argument type", nameof(value));
            }
        }

        public static ValueContainer Bool(bool value)
        {
            return new ValueContainer(value, ValueType.Bool);
        }

        public static ValueContainer Integer(int value)
        {
            return new ValueContainer(value, ValueType.Integer);
        }

        public static ValueContainer Double(double value)
        {
            return new ValueContainer(value, ValueType.Double);
        }

        public static ValueContainer String(string value)
        {
            // A null string throws ArgumentNullException instead of producing Null; the implicit
            // string conversion behaves the same way.
            return new ValueContainer(value ?? throw new ArgumentNullException(nameof(value)), ValueType.String);
        }

        public static ValueContainer AttributeFilterConditions(AttributeFilterConditions value)
        {
            return new ValueContainer(value ?? throw new ArgumentNullException(nameof(value)), ValueType.AttributeFilterConditions);
        }

        public static implicit operator ValueContainer(bool value)
        {
            return Bool(value);
        }

        public static implicit operator ValueContainer(int value)
        {
            return Integer(value);
        }

        public static implicit operator ValueContainer(double value)
        {
            return Double(value);
        }

        /// <summary>
        /// Converting a null string reference throws instead of producing ValueContainer.Null.
        /// </summary>
        public static implicit operator ValueContainer(string value)
        {
            return String(value);
        }

        public static implicit operator ValueContainer(AttributeFilterConditions value)
        {
            return AttributeFilterConditions(value);
        }

        /// <summary>
        /// A Null container always returns false with value set to default. If the stored object
        /// already is a T, it is returned directly. Otherwise Convert.ChangeType is tried with the
        /// invariant culture, and any exception becomes false. For example, Integer(5) read as
        /// double gives 5.0, String("1.5") read as double gives 1.5, and String("abc") read as int
        /// gives false.
        /// </summary>
        public bool TryGetValue<T>(out T value)
        {
            value = default;

            if (Type == ValueType.Null)
                return false;

            if (Value is T casted)
            {
                value = casted;
                return true;
            }

            try
            {
                value = (T) Convert.ChangeType(Value, typeof(T), CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns defaultValue whenever TryGetValue fails, including for a Null container.
        /// </summary>
        public T GetValue<T>(T defaultValue = default)
        {
            if (TryGetValue(out T result))
                return result;

            return defaultValue;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ValueContainer);
        }

        /// <summary>
        /// Only the tag is hashed, which agrees with Equals because equal containers share a Type;
        /// Integer(1) and Integer(2) both hash to 2.
        /// </summary>
        public override int GetHashCode()
        {
            return (int) Type;
        }

        /// <summary>
        /// With no == overload in this class, other == null is a reference check. Values are then
        /// compared with object.Equals after the tags match.
        /// </summary>
        public bool Equals(ValueContainer other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return Type == other.Type && Equals(Value, other.Value);
        }

        /// <summary>
        /// Tags the stored CLR kind and is separate from Properties.ValueType, which describes a
        /// property's declared type.
        /// </summary>
        public enum ValueType
        {
            Null,
            Bool,
            Integer,
            Double,
            String,
            AttributeFilterConditions
        }
    }
}
