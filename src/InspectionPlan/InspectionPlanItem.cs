using System;
using System.Collections.Generic;
using Zenlelio.WELVIREL.PiWeb.Api.DataService.Rest;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.EntityAttributes;


namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.InspectionPlan
{
	/// <summary>
	/// Defines a class representing an inspection plan item.
	/// </summary>
	public sealed class InspectionPlanItem : IEquatable<InspectionPlanItem>
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="InspectionPlanItem"/> class.
		/// </summary>
		/// <param name="uuid">The <see cref="Guid"/>.</param>
		/// <param name="path">The <see cref="PathInformation"/> including the <see cref="InspectionPlanEntity"/>
		/// type.</param>
		/// <param name="entityAttributes">The <see cref="EntityAttribute" />s.</param>
		/// <exception cref="ArgumentNullException">Thrown when <paramref name="path"/> or <paramref name="entityAttributes"/> are null.</exception>
		public InspectionPlanItem( Guid uuid, PathInformation path, EntityAttributeCollection entityAttributes )
		{
			// Type, Name and Depth all come from Path, so they change together when Path is
			// replaced.
			Uuid = uuid;
			Path = path ?? throw new ArgumentNullException( nameof( path ) );
			EntityAttributes = entityAttributes ?? throw new ArgumentNullException( nameof( entityAttributes ) );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InspectionPlanItem"/> class.
		/// </summary>
		/// <param name="uuid">The <see cref="Guid"/>.</param>
		/// <param name="path">The <see cref="PathInformation"/> including the <see cref="InspectionPlanEntity"/>
		/// type.</param>
		/// <exception cref="ArgumentNullException">Thrown when <paramref name="path"/> is null.</exception>
		public InspectionPlanItem( Guid uuid, PathInformation path )
			: this( uuid, path, EntityAttributeCollection.Empty )
		{
		}

		#endregion


		#region Properties

		/// <summary>
		/// Gets the uuid.
		/// </summary>
		///
		/// <value>
		/// The uuid.
		/// </value>
		public Guid Uuid { get; }

		/// <summary>
		/// Gets the path.
		/// </summary>
		///
		/// <value>
		/// The path.
		/// </value>
		public PathInformation Path { get; }

		/// <summary>
		/// Gets the entity attributes.
		/// </summary>
		///
		/// <value>
		/// The entity attributes.
		/// </value>
		public EntityAttributeCollection EntityAttributes { get; }

		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		public string Name
		{
			// The root path has no name of its own, so "/" is shown for it.
			get { return !Path.IsRoot ? Path.Name : "/"; }
		}

		/// <summary>
		/// Gets the depth.
		/// </summary>
		/// <value>
		/// The depth.
		/// </value>
		public int Depth
		{
			// Depth is the number of path segments; the root gives zero segments if its count is
			// empty.
			get { return Path.Count; }
		}

		/// <summary>
		/// Gets the type.
		/// </summary>
		/// <value>
		/// The type.
		/// </value>
		public InspectionPlanEntity Type
		{
			get { return Path.Type; }
		}

		#endregion


		#region With methods

		/// <summary>
		/// Returns a copy of this <see cref="InspectionPlanItem"/> with the changed <see cref="PathInformation"/>.
		/// </summary>
		/// <param name="path">The <see cref="PathInformation"/>.</param>
		/// <returns>A copy of this <see cref="InspectionPlanItem"/> with the given <see cref="PathInformation"/>.</returns>
		public InspectionPlanItem WithPath( PathInformation path )
		{
			if( path == null )
			{
				throw new ArgumentNullException( nameof( path ) );
			}

			// Keeps the Uuid and attributes; only the path changes, and with it Type, Name and
			// Depth.
			return new InspectionPlanItem( Uuid, path, EntityAttributes );
		}

		/// <summary>
		/// Returns a copy of this <see cref="InspectionPlanItem"/> with the changed <see cref="Guid"/>.
		/// </summary>
		/// <param name="uuid">The <see cref="Guid"/>.</param>
		/// <returns>A copy of this <see cref="InspectionPlanItem"/> with the given <see cref="Guid"/>.</returns>
		public InspectionPlanItem WithUuid( Guid uuid )
		{
			// No check is needed because a Guid cannot be null; Guid.Empty is taken as given.
			return new InspectionPlanItem( uuid, Path, EntityAttributes );
		}

		/// <summary>
		/// Returns a copy of this <see cref="InspectionPlanItem"/> with the changed <see cref="EntityAttributeCollection"/>.
		/// </summary>
		/// <param name="entityAttributes">The <see cref="EntityAttributeCollection"/>.</param>
		/// <returns>
		/// A copy of this <see cref="InspectionPlanItem"/> with the given <see cref="EntityAttributeCollection"/>.
		/// </returns>
		public InspectionPlanItem WithAttributes( EntityAttributeCollection entityAttributes )
		{
			if( entityAttributes == null )
			{
				throw new ArgumentNullException( nameof( entityAttributes ) );
			}

			return new InspectionPlanItem( Uuid, Path, entityAttributes );
		}

		#endregion


		#region IEquatable

		/// <summary>
		/// Returns true if the given object is equal to this <see cref="InspectionPlanItem"/>.
		/// </summary>
		/// <param name="obj">The object to compare with this <see cref="InspectionPlanItem"/>.</param>
		/// <returns>
		/// True if the given object is equal to this <see cref="InspectionPlanItem"/>; otherwise, false.
		/// </returns>
		public override bool Equals( object obj )
		{
			return Equals( obj as InspectionPlanItem );
		}

		/// <summary>
		/// Returns a hash code for this <see cref="InspectionPlanItem"/>.
		/// </summary>
		/// <returns>A hash code for this <see cref="InspectionPlanItem"/>.</returns>
		public override int GetHashCode()
		{
			var hashCode = -1228556379;
			// The fields here must be the same as the ones compared in Equals, or equal items
			// could get different hash codes; the arithmetic may overflow and wrap, which is fine
			// for a hash.
			hashCode = ( hashCode * -1521134295 ) + EqualityComparer<InspectionPlanEntity>.Default.GetHashCode( Type );
			hashCode = ( hashCode * -1521134295 ) + EqualityComparer<Guid>.Default.GetHashCode( Uuid );
			hashCode = ( hashCode * -1521134295 ) + EqualityComparer<PathInformation>.Default.GetHashCode( Path );
			hashCode = ( hashCode * -1521134295 ) + EqualityComparer<EntityAttributeCollection>.Default.GetHashCode( EntityAttributes );
			return hashCode;
		}

		/// <summary>
		/// Returns true if both <see cref="InspectionPlanItem"/>s are equal.
		/// </summary>
		/// <param name="item1">The <see cref="InspectionPlanItem"/> to compare.</param>
		/// <param name="item2">The other <see cref="InspectionPlanItem"/> to compare.</param>
		/// <returns>
		/// True if the given <see cref="InspectionPlanItem"/>s are equal; otherwise, false.
		/// </returns>
		public static bool operator ==( InspectionPlanItem item1, InspectionPlanItem item2 )
		{
			// The default comparer handles null on either side before calling Equals, so two nulls
			// are equal and a null never equals an item.
			return EqualityComparer<InspectionPlanItem>.Default.Equals( item1, item2 );
		}

		/// <summary>
		/// Returns true if both <see cref="InspectionPlanItem"/>s are unequal.
		/// </summary>
		/// <param name="item1">The <see cref="InspectionPlanItem"/> to compare.</param>
		/// <param name="item2">The other <see cref="InspectionPlanItem"/> to compare.</param>
		/// <returns>
		/// True if the given <see cref="InspectionPlanItem"/>s are unequal; otherwise, false.
		/// </returns>
		public static bool operator !=( InspectionPlanItem item1, InspectionPlanItem item2 )
		{
			return !( item1 == item2 );
		}

		/// <summary>
		/// Returns true if the given <see cref="InspectionPlanItem"/> is equal.
		/// </summary>
		/// <param name="other">The <see cref="InspectionPlanItem"/> to compare with this <see cref="InspectionPlanItem"/>.</param>
		/// <returns>
		/// True if the given <see cref="InspectionPlanItem"/> is equal to this <see cref="InspectionPlanItem"/>.
		/// </returns>
		public bool Equals( InspectionPlanItem other )
		{
			// Type is compared first as it is cheap; the attribute collection compares by content,
			// not by reference.
			return ReferenceEquals( this, other ) || (
				( other != null ) &&
				Type.Equals( other.Type ) &&
				Uuid.Equals( other.Uuid ) &&
				EqualityComparer<PathInformation>.Default.Equals( Path, other.Path ) &&
				EqualityComparer<EntityAttributeCollection>.Default.Equals( EntityAttributes, other.EntityAttributes )
			);
		}

		#endregion
	}
}
