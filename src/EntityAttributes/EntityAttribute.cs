using System;
using System.Collections.Generic;


namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.EntityAttributes
{
	/// <summary>
	/// Represents an entity attribute.
	/// </summary>
	public sealed class EntityAttribute : IEquatable<EntityAttribute>
	{
		#region Fields

		/// <summary>
		/// Holds a string, boxed int, double or DateTimeOffset according to Type; the factory
		/// methods are the only way to set it, so the two always match.
		/// </summary>
		private readonly object _Value;

		#endregion


		#region properties

		/// <summary>
		/// Gets the type of the attribute value.
		/// </summary>
		///
		/// <value>
		/// The type.
		/// </value>
		public EntityAttributeType Type { get; }

		/// <summary>
		/// Gets the key.
		/// </summary>
		///
		/// <value>
		/// The key.
		/// </value>
		public ushort Key { get; }

		#endregion


		#region constructors and destructors

		/// <summary>
		/// Private so that Type and the value type always match; callers go through the Create
		/// methods.
		/// </summary>
		private EntityAttribute( ushort key, EntityAttributeType type, object value )
		{
			Type = type;
			Key = key;
			_Value = value;
		}

		#endregion


		#region factory methods

		/// <summary>
		/// Creates a new string <see cref="EntityAttribute"/>.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		/// <returns>The created <see cref="EntityAttribute"/>.</returns>
		/// <exception cref="ArgumentNullException">Thrown if the value to set is null.</exception>
		public static EntityAttribute CreateStringAttribute( ushort key, string value )
		{
			// A string attribute never holds null, so GetStringValue returning null means the
			// attribute is of another type.
			if( value == null )
			{
				throw new ArgumentNullException( nameof( value ) );
			}

			return new EntityAttribute( key, EntityAttributeType.String, value );
		}

		/// <summary>
		/// Creates a new integer <see cref="EntityAttribute"/>.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		/// <returns>The created <see cref="EntityAttribute"/>.</returns>
		public static EntityAttribute CreateIntegerAttribute( ushort key, int value )
		{
			return new EntityAttribute( key, EntityAttributeType.Integer, value );
		}

		/// <summary>
		/// Creates a new double <see cref="EntityAttribute"/>.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		/// <returns>The created <see cref="EntityAttribute"/>.</returns>
		public static EntityAttribute CreateDoubleAttribute( ushort key, double value )
		{
			return new EntityAttribute( key, EntityAttributeType.Double, value );
		}

		/// <summary>
		/// Creates a new date <see cref="EntityAttribute"/>.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		/// <returns>The created <see cref="EntityAttribute"/>.</returns>
		public static EntityAttribute CreateDateAttribute( ushort key, DateTimeOffset value )
		{
			return new EntityAttribute( key, EntityAttributeType.Date, value );
		}

		/// <summary>
		/// Creates a new catalog entry value <see cref="EntityAttribute"/>.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="value">The index of the <see cref="Api.Metrology.CatalogAttributeEntryReference"/> in the <see cref="Api.Metrology.CatalogAttributeConfiguration"/>.</param>
		/// <returns>The created <see cref="EntityAttribute"/>.</returns>
		public static EntityAttribute CreateCatalogEntryIndexAttribute( ushort key, int value )
		{
			// Stored as a boxed int like an Integer attribute; only Type tells the two apart.
			return new EntityAttribute( key, EntityAttributeType.CatalogEntryIndex, value );
		}

		#endregion


		#region with methods

		/// <summary>
		/// Creates a copy of the <see cref="EntityAttribute"/> with a new value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>A copy of the <see cref="EntityAttribute"/> with the given value.</returns>
		/// <exception cref="ArgumentNullException">Thrown if the value to set is null.</exception>
		public EntityAttribute WithStringValue( string value )
		{
			// The type may change: calling this on an integer attribute returns a string attribute
			// with the same key.
			return CreateStringAttribute( Key, value );
		}

		/// <summary>
		/// Creates a copy of the <see cref="EntityAttribute"/> with a new value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>A copy of the <see cref="EntityAttribute"/> with the given value.</returns>
		public EntityAttribute WithIntegerValue( int value )
		{
			return CreateIntegerAttribute( Key, value );
		}

		/// <summary>
		/// Creates a copy of the <see cref="EntityAttribute"/> with a new value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>A copy of the <see cref="EntityAttribute"/> with the given value.</returns>
		public EntityAttribute WithDoubleValue( double value )
		{
			return CreateDoubleAttribute( Key, value );
		}

		/// <summary>
		/// Creates a copy of the <see cref="EntityAttribute"/> with a new value.
		/// </summary>
		/// <param name="date">The value.</param>
		/// <returns>A copy of the <see cref="EntityAttribute"/> with the given value.</returns>
		public EntityAttribute WithDateValue( DateTimeOffset date )
		{
			return CreateDateAttribute( Key, date );
		}

		/// <summary>
		/// Creates a copy of the <see cref="EntityAttribute"/> with a new value.
		/// </summary>
		/// <param name="value">The index of the <see cref="Api.Metrology.CatalogAttributeEntryReference"/> in the <see cref="Api.Metrology.CatalogAttributeConfiguration"/>.</param>
		/// <returns>A copy of the <see cref="EntityAttribute"/> with the given value.</returns>
		public EntityAttribute WithCatalogEntryIndex( int value )
		{
			return CreateCatalogEntryIndexAttribute( Key, value );
		}

		#endregion


		#region value methods

		/// <summary>
		/// Gets the string value of the attribute.
		/// </summary>
		/// <returns>
		/// The string value.
		/// </returns>
		public string GetStringValue()
		{
			// Returns null when the value is not a string, not an exception.
			return _Value as string;
		}

		/// <summary>
		/// Gets the integer value of the attribute.
		/// </summary>
		/// <returns>
		/// The integer value.
		/// </returns>
		public int? GetIntegerValue()
		{
			// Also returns the value of a catalog entry index attribute, because both are stored
			// as int.
			return _Value as int?;
		}

		/// <summary>
		/// Gets the double value of the attribute.
		/// </summary>
		/// <returns>
		/// The double value.
		/// </returns>
		public double? GetDoubleValue()
		{
			return _Value as double?;
		}

		/// <summary>
		/// Gets the date value of the attribute.
		/// </summary>
		/// <returns>
		/// The date value.
		/// </returns>
		public DateTimeOffset? GetDateValue()
		{
			return _Value as DateTimeOffset?;
		}

		/// <summary>
		/// Gets the catalog entry index of the attribute.
		/// </summary>
		/// <returns>The catalog entry index.</returns>
		public int? GetCatalogEntryIndex()
		{
			// Also returns the value of an Integer attribute; check Type to tell the two apart.
			return _Value as int?;
		}

		/// <summary>
		/// Gets the value of the attribute.
		/// </summary>
		/// <returns>The value.</returns>
		public object GetValue()
		{
			return _Value;
		}

		#endregion


		#region override Equals, GetHashCode and IEquatable

		/// <summary>
		/// Returns a value indicating whether the given object is equal to this <see cref="EntityAttribute"/>.
		/// </summary>
		/// <param name="obj">The object to compare with this <see cref="EntityAttribute"/>.</param>
		/// <returns>
		/// True if the given object is equal to this <see cref="EntityAttribute"/>; otherwise, false.
		/// </returns>
		public override bool Equals( object obj )
		{
			return Equals( obj as EntityAttribute );
		}

		/// <summary>
		/// Returns a hash code for this <see cref="EntityAttribute"/>.
		/// </summary>
		/// <returns>A hash code for this <see cref="EntityAttribute"/>.</returns>
		public override int GetHashCode()
		{
			var hashCode = 1805694688;
			// Uses the boxed value's own hash, so equal values of the same type hash alike,
			// matching Equals.
			hashCode = ( hashCode * -1521134295 ) + EqualityComparer<object>.Default.GetHashCode( _Value );
			hashCode = ( hashCode * -1521134295 ) + Type.GetHashCode();
			hashCode = ( hashCode * -1521134295 ) + Key.GetHashCode();
			return hashCode;
		}

		/// <summary>
		/// Returns a value indicating whether both <see cref="EntityAttribute"/>s are equal.
		/// </summary>
		/// <param name="attribute1">The <see cref="EntityAttribute"/> to compare.</param>
		/// <param name="attribute2">The other <see cref="EntityAttribute"/> to compare.</param>
		/// <returns>
		/// True if the given <see cref="EntityAttribute"/> are equal; otherwise, false.
		/// </returns>
		public static bool operator ==( EntityAttribute attribute1, EntityAttribute attribute2 )
		{
			return EqualityComparer<EntityAttribute>.Default.Equals( attribute1, attribute2 );
		}

		/// <summary>
		/// Returns a value indicating whether both <see cref="EntityAttribute"/>s are unequal.
		/// </summary>
		/// <param name="attribute1">The <see cref="EntityAttribute"/> to compare.</param>
		/// <param name="attribute2">The other <see cref="EntityAttribute"/> to compare.</param>
		/// <returns>
		/// True if the given <see cref="EntityAttribute"/> are unequal; otherwise, false.
		/// </returns>
		public static bool operator !=( EntityAttribute attribute1, EntityAttribute attribute2 )
		{
			return !( attribute1 == attribute2 );
		}

		/// <summary>
		/// Returns a value indicating whether the given <see cref="EntityAttribute"/> is equal.
		/// </summary>
		/// <param name="other">The <see cref="EntityAttribute"/> to compare with this <see cref="EntityAttribute"/>.</param>
		/// <returns>
		/// True if the given <see cref="EntityAttribute"/> is equal to this <see cref="EntityAttribute"/>.
		/// </returns>
		public bool Equals( EntityAttribute other )
		{
			// Type is compared as well, so an Integer and a CatalogEntryIndex attribute with the
			// same key and number are not equal.
			return ReferenceEquals( this, other ) || (
				( other != null ) &&
				EqualityComparer<object>.Default.Equals( _Value, other._Value ) &&
				( Type == other.Type ) &&
				( Key == other.Key )
			);
		}

		#endregion
	}
}
