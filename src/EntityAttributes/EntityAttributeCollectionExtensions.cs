using System.Collections.Generic;
using System.Linq;


namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.EntityAttributes
{
	/// <summary>
	/// Contains extensions for <see cref="EntityAttributeCollection"/>.
	/// </summary>
	public static class EntityAttributeCollectionExtensions
	{
		#region methods

		/// <summary>
		/// Filters all <see cref="EntityAttribute"/>s which are considered as empty.
		/// </summary>
		/// <param name="entityAttributes">The <see cref="EntityAttribute"/>s to filter.</param>
		/// <returns>The <see cref="EntityAttribute"/>s without empty ones.</returns>
		public static IEnumerable<EntityAttribute> FilterEmpty( this IEnumerable<EntityAttribute> entityAttributes )
		{
			return entityAttributes.Where( IsNotEmpty );
		}

		private static bool IsNotEmpty( EntityAttribute entityAttribute )
		{
			switch( entityAttribute.Type )
			{
				case EntityAttributeType.String:
					// A null or empty string counts as empty and is filtered out.
					return !string.IsNullOrEmpty( entityAttribute.GetStringValue() );

				case EntityAttributeType.CatalogEntryIndex:
					// A catalog entry index is stored as an int, so the integer getter reads it.
					var integerValue = entityAttribute.GetIntegerValue();
					// Indexes of zero or below count as empty; a missing value is kept.
					return !integerValue.HasValue || ( integerValue.Value > 0 );
			}

			// Integer, double and date attributes are never treated as empty, zero included.
			return true;
		}

		#endregion
	}
}
