using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using Zenlelio.WELVIREL.PiWeb.Common.Collections;


// ReSharper disable once CheckNamespace
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.EntityAttributes
{
	/// <summary>
	/// Represents a collection of entity attributes.
	/// </summary>
	public sealed class EntityAttributeCollection : IEnumerable<EntityAttribute>, IEquatable<EntityAttributeCollection>
	{
		#region fields

		/// <summary>
		/// One attribute per key; inserting with an existing key replaces the old attribute.
		/// </summary>
		private readonly ImmutableDictionary<ushort, EntityAttribute> _Attributes;
		/// <summary>
		/// The hash is computed once per instance; PublicationOnly lets racing threads each compute
		/// it, and they all get the same value since the dictionary never changes.
		/// </summary>
		private readonly Lazy<int> _CachedHash;

		#endregion


		#region properties

		/// <summary>
		/// Gets the "empty" entity attribute collection that contains no attributes.
		/// </summary>
		///
		/// <value>
		/// The entity attribute collection.
		/// </value>
		public static EntityAttributeCollection Empty { get; } = new EntityAttributeCollection( ImmutableDictionary<ushort, EntityAttribute>.Empty );

		/// <summary>
		/// Gets the keys.
		/// </summary>
		///
		/// <value>
		/// The keys.
		/// </value>
		public IEnumerable<ushort> Keys => _Attributes.Keys;

		/// <summary>
		/// Gets the number of attributes in the <see cref="EntityAttributeCollection"/>.
		/// </summary>
		/// <value>
		/// The count.
		/// </value>
		public int Count => _Attributes.Count;

		#endregion


		#region constructors and destructors

		private EntityAttributeCollection( ImmutableDictionary<ushort, EntityAttribute> attributes )
		{
			_Attributes = attributes;

			// Every new collection gets its own lazy hash, and that is safe because _Attributes
			// never changes after construction.
			_CachedHash = new Lazy<int>( ComputeHash, LazyThreadSafetyMode.PublicationOnly );
		}

		#endregion


		#region insert methods

		/// <summary>
		/// Returns an <see cref="EntityAttributeCollection"/> which has the given <see cref="EntityAttribute"/>.
		/// </summary>
		/// <param name="entityAttribute">The <see cref="EntityAttribute"/> to add.</param>
		/// <returns>An <see cref="EntityAttributeCollection"/> with the given attribute.</returns>
		public EntityAttributeCollection Insert( EntityAttribute entityAttribute )
		{
			if( entityAttribute == null )
			{
				throw new ArgumentNullException( nameof( entityAttribute ) );
			}

			// SetItem hands back the same dictionary when an equal attribute is already stored
			// under the key, so no new collection is made.
			var newDictionary = _Attributes.SetItem( entityAttribute.Key, entityAttribute );

			// Returning this when nothing changed keeps the cached hash and lets callers detect a
			// no-op by reference.
			return ReferenceEquals( newDictionary, _Attributes ) ? this : new EntityAttributeCollection( newDictionary );
		}

		/// <summary>
		/// Returns an <see cref="EntityAttributeCollection"/> which has the given <see cref="EntityAttribute"/>s.
		/// </summary>
		/// <param name="attributes">The attributes to add.</param>
		/// <returns>An <see cref="EntityAttributeCollection"/> with the given attributes.</returns>
		public EntityAttributeCollection InsertRange( IEnumerable<EntityAttribute> attributes )
		{
			if( attributes == null )
			{
				throw new ArgumentNullException( nameof( attributes ) );
			}

			// Null entries are skipped, not rejected; with duplicate keys in the input, the last
			// one wins.
			var newDictionary = _Attributes.SetItems( attributes.FilterNull().Select( att => new KeyValuePair<ushort, EntityAttribute>( att.Key, att ) ) );

			return ReferenceEquals( newDictionary, _Attributes ) ? this : new EntityAttributeCollection( newDictionary );
		}

		#endregion


		#region remove methods

		/// <summary>
		/// Returns an <see cref="EntityAttributeCollection"/> which doesn't have the attribute with the given key.
		/// </summary>
		/// <param name="key">The key to remove.</param>
		/// <returns>An <see cref="EntityAttributeCollection"/> without the attribute with the given key.</returns>
		public EntityAttributeCollection Remove( ushort key )
		{
			var newDictionary = _Attributes.Remove( key );

			return ReferenceEquals( newDictionary, _Attributes ) ? this : new EntityAttributeCollection( newDictionary );
		}

		/// <summary>
		/// Returns an <see cref="EntityAttributeCollection"/> which doesn't have the attribute with the given keys.
		/// </summary>
		/// <param name="keys">The keys to remove.</param>
		/// <returns>An <see cref="EntityAttributeCollection"/> without the attribute with the given keys.</returns>
		public EntityAttributeCollection RemoveRange( IEnumerable<ushort> keys )
		{
			// A null key list is treated as empty and returns this collection unchanged.
			var newDictionary = _Attributes.RemoveRange( keys ?? Enumerable.Empty<ushort>() );

			return ReferenceEquals( newDictionary, _Attributes ) ? this : new EntityAttributeCollection( newDictionary );
		}

		#endregion


		#region get methods

		/// <summary>
		/// Returns <c>true</c> if a <see cref="EntityAttribute"/> with the given key is in the <see cref="EntityAttributeCollection"/>.
		/// </summary>
		/// <param name="attributeKey">The key of the attribute.</param>
		/// <returns>
		/// <c>true</c> if a <see cref="EntityAttribute"/> with the given key is in the <see cref="EntityAttributeCollection"/>, else <c>false</c>.
		/// </returns>
		public bool Contains( ushort attributeKey )
		{
			return _Attributes.ContainsKey( attributeKey );
		}

		/// <summary>
		/// Returns <c>true</c> if the given <see cref="EntityAttribute"/> was found.
		/// </summary>
		/// <param name="entityAttribute">The attribute to search.</param>
		/// <returns>
		/// <c>true</c> if the given <see cref="EntityAttribute"/> was found, else <c>false</c>.
		/// </returns>
		public bool Contains( EntityAttribute entityAttribute )
		{
			if( entityAttribute == null )
			{
				throw new ArgumentNullException( nameof( entityAttribute ) );
			}

			// Matches on both key and attribute equality, so an attribute with the same key but
			// another value is not found.
			return _Attributes.Contains( new KeyValuePair<ushort, EntityAttribute>( entityAttribute.Key, entityAttribute ) );
		}

		/// <summary>
		/// Gets the <see cref="EntityAttribute"/> with the given key.
		/// </summary>
		/// <param name="key">The key to search.</param>
		/// <returns>
		/// <see cref="EntityAttribute"/> if an <see cref="EntityAttribute"/> with the given key exists; otherwise, <c>null</c>.
		/// </returns>
		public EntityAttribute GetAttribute( ushort key )
		{
			// A missing key gives null, so each typed getter below returns null both for a missing
			// key and for a type mismatch.
			return _Attributes.TryGetValue( key, out var value ) ? value : null;
		}

		/// <summary>
		/// Gets the string value from the <see cref="EntityAttribute"/> with the given key.
		/// </summary>
		/// <param name="key">The key to search.</param>
		/// <returns>
		/// The value if the <see cref="EntityAttribute"/> is a string attribute; otherwise, <c>null</c>.
		/// </returns>
		public string GetStringValue( ushort key )
		{
			return GetAttribute( key )?.GetStringValue();
		}

		/// <summary>
		/// Gets the integer value of the <see cref="EntityAttribute"/> with the given key.
		/// </summary>
		/// <param name="key">The key to search.</param>
		/// <returns>
		/// The value if the <see cref="EntityAttribute"/> is a integer attribute; otherwise, <c>null</c>.
		/// </returns>
		public int? GetIntegerValue( ushort key )
		{
			return GetAttribute( key )?.GetIntegerValue();
		}

		/// <summary>
		/// Gets the double value of the <see cref="EntityAttribute"/> with the given key.
		/// </summary>
		/// <param name="key">The key to search.</param>
		/// <returns>
		/// The value if the <see cref="EntityAttribute"/> is a double attribute; otherwise, <c>null</c>.
		/// </returns>
		public double? GetDoubleValue( ushort key )
		{
			return GetAttribute( key )?.GetDoubleValue();
		}

		/// <summary>
		/// Gets the date value of the <see cref="EntityAttribute"/> with the given key.
		/// </summary>
		/// <param name="key">The key to search.</param>
		/// <returns>
		/// The value if the <see cref="EntityAttribute"/> is a date attribute; otherwise, <c>null</c>.
		/// </returns>
		public DateTimeOffset? GetDateValue( ushort key )
		{
			return GetAttribute( key )?.GetDateValue();
		}

		/// <summary>
		/// Gets the catalog entry index of the <see cref="EntityAttribute"/> with the given key.
		/// </summary>
		/// <param name="key">The key to search.</param>
		/// <returns>
		/// The value if the <see cref="EntityAttribute"/> is a catalog entry value attribute; otherwise, <c>null</c>.
		/// </returns>
		public int? GetCatalogEntryIndex( ushort key )
		{
			return GetAttribute( key )?.GetCatalogEntryIndex();
		}

		/// <summary>
		/// Gets the value of the <see cref="EntityAttribute"/> with the given key.
		/// </summary>
		/// <param name="key">The key to search.</param>
		/// <returns>
		/// The value if the <see cref="EntityAttribute"/> is any attribute; otherwise, <c>null</c>.
		/// </returns>
		public object GetValue( ushort key )
		{
			return GetAttribute( key )?.GetValue();
		}

		#endregion


		#region Overridden Methods

		/// <summary>
		/// Returns a value indicating whether the given object is equal to this <see cref="EntityAttributeCollection"/>.
		/// </summary>
		/// <param name="obj">The object to compare with this <see cref="EntityAttributeCollection"/>.</param>
		/// <returns>
		/// True if the given object is equal to this <see cref="EntityAttributeCollection"/>; otherwise, false.
		/// </returns>
		public override bool Equals( object obj )
		{
			return Equals( obj as EntityAttributeCollection );
		}

		private int ComputeHash()
		{
			var hashCode = 1805694688;

			// Sorting by key makes the hash independent of the dictionary's enumeration order, so
			// equal collections hash alike.
			foreach( var item in _Attributes.Values.OrderBy( attribute => attribute.Key ) )
			{
				// Each attribute hash already covers its key, type and value.
				hashCode = ( hashCode * -1521134295 ) + EqualityComparer<object>.Default.GetHashCode( item );
			}

			return hashCode;
		}

		/// <summary>
		/// Returns a hash code for this <see cref="EntityAttributeCollection"/>.
		/// </summary>
		/// <returns>A hash code for this <see cref="EntityAttributeCollection"/>.</returns>
		public override int GetHashCode()
		{
			return _CachedHash.Value;
		}

		#endregion


		#region interface methods

		/// <summary>
		/// Used when iterating over all <see cref="EntityAttribute"/>s in the <see cref="EntityAttributeCollection"/>.
		/// </summary>
		/// <returns>
		/// An <see cref="EntityAttribute"/> which can be used to iterate over all <see cref="EntityAttribute"/>s in the <see cref="EntityAttributeCollection"/>.
		/// </returns>
		public IEnumerator<EntityAttribute> GetEnumerator()
		{
			// Enumeration order follows the dictionary and is not sorted by key.
			return _Attributes.Values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion


		#region Implementation of IEquatable<EntityAttributeCollection>

		/// <summary>
		/// Returns true if the given <see cref="EntityAttributeCollection"/> is equal.
		/// </summary>
		/// <param name="other">The <see cref="EntityAttributeCollection"/> to compare with this <see cref="EntityAttributeCollection"/>.</param>
		/// <returns>
		/// True if the given <see cref="EntityAttributeCollection"/> is equal to this <see cref="EntityAttributeCollection"/>.
		/// </returns>
		public bool Equals( EntityAttributeCollection other )
		{
			if( other == null )
			{
				return false;
			}

			if( ReferenceEquals( other, this ) )
			{
				return true;
			}

			// Compares contents key by key, so collections built in different orders are equal.
			return _Attributes.DictionaryEquals( other._Attributes );
		}

		#endregion
	}
}
