using System.Diagnostics;


namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations
{
	/// <summary>
	/// Represents a location within a text.
	/// </summary>
	[DebuggerDisplay( "{GetDebuggerDisplay(), nq}" )]
	public sealed class Location
	{
		#region constructors and destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Location"/> class.
		/// </summary>
		/// <param name="position">The position of the location.</param>
		/// <param name="line">The line of the location.</param>
		/// <param name="positionInLine">The position in line of the location.</param>
		public Location( int position, int line, int positionInLine )
		{
			// Position counts characters from the start of the text, while Line and PositionInLine
			// are zero based; no range is checked, so any int is kept as given.
			Position = position;
			Line = line;
			PositionInLine = positionInLine;
		}

		#endregion


		#region properties

		/// <summary>
		/// Gets the position of the location.
		/// </summary>
		///
		/// <value>
		/// The position of the location.
		/// </value>
		public int Position { get; }

		/// <summary>
		/// Gets the line of the location.
		/// </summary>
		///
		/// <value>
		/// The line of the location.
		/// </value>
		public int Line { get; }

		/// <summary>
		/// Gets the position in line of the location.
		/// </summary>
		///
		/// <value>
		/// The position in line of the location.
		/// </value>
		public int PositionInLine { get; }

		#endregion


		#region methods

		private string GetDebuggerDisplay()
		{
			// Debugger view shows the three values in the same order as the constructor, for
			// example "(12, 1, 4)" for position 12, line 1, column 4.
			return string.Format( "({0}, {1}, {2})", Position, Line, PositionInLine );
		}

		#endregion


		public override string ToString()
		{
			// Same text as the debugger view, so logs and the debugger agree on the format.
			return string.Format( "({0}, {1}, {2})", Position, Line, PositionInLine );
		}

		#region builder methods

		/// <summary>
		/// Builds a mutable builder.
		/// </summary>
		///
		/// <returns>
		/// The built mutable builder.
		/// </returns>
		public Builder ToBuilder()
		{
			// The builder gets its own copy of the three values; changing it never alters this
			// instance.
			return new Builder( Position, Line, PositionInLine );
		}

		#endregion


		#region builder

		/// <summary>
		/// Represents a mutable line info builder.
		/// </summary>
		public sealed class Builder
		{
			#region constructors and destructors

			/// <summary>
			/// Initializes a new instance of the <see cref="Builder"/> class.
			/// </summary>
			public Builder() { }

			/// <summary>
			/// Initializes a new instance of the <see cref="Builder"/> class with a <see cref="Location"/>.
			/// </summary>
			/// <param name="position">The position of the location.</param>
			/// <param name="line">The line of the location.</param>
			/// <param name="positionInLine">The position in line of the location.</param>
			public Builder( int position, int line, int positionInLine )
			{
				Position = position;
				Line = line;
				PositionInLine = positionInLine;
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="Builder"/> class with a <see cref="Location"/>.
			/// </summary>
			/// <param name="builder">The builder to start with.</param>
			public Builder( Builder builder )
			{
				// Copies the values and keeps no reference to the source builder, so the two
				// builders can advance on their own afterwards.
				Position = builder.Position;
				Line = builder.Line;
				PositionInLine = builder.PositionInLine;
			}

			#endregion


			#region properties

			/// <summary>
			/// Gets or sets the position of the location.
			/// </summary>
			///
			/// <value>
			/// The position of the location.
			/// </value>
			public int Position { get; set; }

			/// <summary>
			/// Gets or sets the line of the location.
			/// </summary>
			///
			/// <value>
			/// The line of the location.
			/// </value>
			public int Line { get; set; }

			/// <summary>
			/// Gets or sets the position in line of the location.
			/// </summary>
			///
			/// <value>
			/// The position in line of the location.
			/// </value>
			public int PositionInLine { get; set; }

			#endregion


			#region methods

			/// <summary>
			/// Builds an immutable <see cref="Location"/>.
			/// </summary>
			/// <returns>The built immutable <see cref="Location"/>.</returns>
			public Location ToImmutable()
			{
				// Each call yields a new snapshot, so later changes to the builder leave earlier
				// results untouched.
				return new Location( Position, Line, PositionInLine );
			}

			#endregion
		}

		#endregion
	}
}
