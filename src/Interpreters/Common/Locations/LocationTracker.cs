using System;
using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Syntax;


namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations
{
	/// <summary>
	/// Represents a tracker tracking line info by adding text.
	/// </summary>
	internal class LocationTracker
	{
		#region fields

		/// <summary>
		/// The only mutable state of the tracker; it is advanced only by UpdateLocation, and the
		/// other methods work on copies of it.
		/// </summary>
		private readonly Location.Builder _CurrentLocationBuilder;

		#endregion


		#region constructors and destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LocationTracker"/> class.
		/// </summary>
		public LocationTracker()
		{
			_CurrentLocationBuilder = new Location.Builder();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LocationTracker"/> class.
		/// </summary>
		/// <param name="tracker">The tracker to clone.</param>
		public LocationTracker( LocationTracker tracker )
		{
			if( tracker == null )
			{
				throw new ArgumentNullException( nameof( tracker ) );
			}

			// A clone gets its own builder, so advancing the clone never moves the original
			// tracker.
			_CurrentLocationBuilder = new Location.Builder( tracker._CurrentLocationBuilder );
		}

		#endregion


		#region properties

		/// <summary>
		/// Gets the current position of tracking.
		/// </summary>
		///
		/// <value>
		/// The position of the tracking.
		/// </value>
		public int CurrentPosition => _CurrentLocationBuilder.Position;

		/// <summary>
		/// Gets the current line of tracking.
		/// </summary>
		///
		/// <value>
		/// The line of the tracking.
		/// </value>
		public int CurrentLine => _CurrentLocationBuilder.Line;

		/// <summary>
		/// Gets the current position of tracking within the line.
		/// </summary>
		///
		/// <value>
		/// The position of the line.
		/// </value>
		public int CurrentPositionInLine => _CurrentLocationBuilder.PositionInLine;

		#endregion


		#region methods

		/// <summary>
		/// Gets the current location.
		/// </summary>
		/// <returns>The current location.</returns>
		public Location GetCurrentLocation()
		{
			return _CurrentLocationBuilder.ToImmutable();
		}

		/// <summary>
		/// Gets the location of a token if another token has been found.
		/// </summary>
		/// <param name="token">The token to get the line info of.</param>
		/// <returns>The line info of the given token.</returns>
		public Location GetLocationAfterTrivia( SyntaxNode token )
		{
			return GetLocationAfterTrivia( token, 0 );
		}

		/// <summary>
		/// Gets the location of a token if another token has been found.
		/// </summary>
		/// <param name="token">The token to get the line info of.</param>
		/// <param name="offset">The offset where to start the count of the token.</param>
		/// <returns>The location of the given token.</returns>
		public Location GetLocationAfterTrivia( SyntaxNode token, int offset )
		{
			// A token is required because only tokens carry the leading trivia that is skipped
			// here; a null token fails here with a NullReferenceException, not an
			// ArgumentException.
			if( !token.IsToken )
			{
				throw new ArgumentException( "Argument is not a token." );
			}

			if( offset < 0 )
			{
				throw new ArgumentException( "Offset is less than 0." );
			}

			// Works on a copy so that asking for a token's location does not advance the tracker
			// itself.
			var returnBuilder = new Location.Builder( _CurrentLocationBuilder );

			SyntaxNode leadingTriviaCore = token.GetLeadingTriviaCore();

			if( leadingTriviaCore != null )
			{
				// Leading trivia such as whitespace or comments comes before the token text, so
				// the whole width is skipped first and the reported location points at the token
				// text itself.
				returnBuilder.Position += leadingTriviaCore.FullWidth;

				UpdateLineInfo( returnBuilder, leadingTriviaCore );
			}

			// The offset points into the token text, for example offset 3 in a token starting at
			// position 10 gives position 13.
			returnBuilder.Position += offset;

			// Only the first offset characters of the token are scanned for line breaks; an offset
			// past the end of the text stops at the end.
			UpdateLineInfoWithText( returnBuilder, token, offset );

			return returnBuilder.ToImmutable();
		}

		/// <summary>
		/// Updates the location by adding a node with its full with.
		/// </summary>
		/// <param name="node">The node to add.</param>
		public void UpdateLocation( SyntaxNode node )
		{
			if( node == null )
			{
				return;
			}

			// Position advances by the full width, trivia included, while line and column are
			// updated from the text below.
			_CurrentLocationBuilder.Position += node.FullWidth;

			UpdateLineInfo( _CurrentLocationBuilder, node );
		}


		private static void UpdateLineInfo( Location.Builder builder, SyntaxNode node )
		{
			if( node == null )
			{
				return;
			}

			// childs may contain trivia which has to be parsed.
			// Therefore the exact type is important for the
			// line info update.
			if( node.IsList )
			{
				// A list holds child nodes in its slots, and each of them may hold trivia with
				// line breaks, so every slot is visited in order.
				int slotCount = node.SlotCount;
				for( int i = 0; i < slotCount; i++ )
				{
					UpdateLineInfo( builder, node.GetSlot( i ) );
				}

				return;
			}

			// the text has to be update here as the text of
			// token has to be parsed.
			if( node.IsTrivia || node.IsToken )
			{
				// Order matters: leading trivia, then the text, then trailing trivia, as they
				// appear in the source, so line breaks are counted in sequence.
				if( node.HasLeadingTrivia )
				{
					UpdateLineInfo( builder, node.GetLeadingTriviaCore() );
				}

				UpdateLineInfoWithText( builder, node );

				if( node.HasTrailingTrivia )
				{
					UpdateLineInfo( builder, node.GetTrailingTriviaCore() );
				}

				return;
			}

			// search for all tokens in the tree
			foreach( var childNode in node.EnumerateNodes() )
			{
				// Only tokens are visited, because they hold the leading and trailing trivia;
				// other nodes would count the same text twice.
				if( ( childNode != null ) && childNode.IsToken )
				{
					UpdateLineInfo( builder, childNode );
				}
			}
		}


		private static void UpdateLineInfoWithText( Location.Builder builder, SyntaxNode node )
		{
			if( node == null )
			{
				return;
			}

			// if this node isn't either trivia or token it doesn't contain text, therefore
			// we have to add the complete width as position in line
			if( !node.IsTriviaOrTokenWithEndOfLine() )
			{
				// No line break can occur, so the column simply moves by the width without trivia.
				builder.PositionInLine += node.Width;
			}
			// if the text contains one of "\n", "\r" or "\r\n" we have to parse the content
			else
			{
				string text = node.GetText();
				// Scans the whole text, so each line break moves the line on and resets the
				// column.
				UpdateLineInfoWithText( builder, text, text.Length );
			}
		}

		private static void UpdateLineInfoWithText( Location.Builder builder, SyntaxNode node, int offset )
		{
			if( node == null )
			{
				return;
			}

			// Zero offset means no characters of the token are covered, so line and column stay as
			// they are.
			if( offset == 0 )
			{
				return;
			}

			// if this node isn't either trivia or token it doesn't contain text, therefore
			// we have to add the offset as position in line
			if( !node.IsTriviaOrTokenWithEndOfLine() )
			{
				builder.PositionInLine += offset;
			}
			// if the text contains one of "\n", "\r" or "\r\n" we have to parse the content
			else
			{
				string text = node.GetText();
				UpdateLineInfoWithText( builder, text, offset );
			}
		}

		private static void UpdateLineInfoWithText( Location.Builder builder, string text, int offset )
		{
			for( int index = 0; index < offset; index++ )
			{
				// Guards against an offset larger than the text; scanning stops at the end instead
				// of reading past it.
				if( index == text.Length )
				{
					break;
				}

				if( text[index] == '\n' )
				{
					builder.Line++;
					builder.PositionInLine = 0;
				}
				else if( text[index] == '\r' )
				{
					// A "\r\n" pair counts as one line break: "a\r\nb" gives line 1, column 1
					// after the scan, not line 2.
					if( ( index + 1 ) < text.Length )
					{
						// the next character is "\n" as well, we have to skip it because the line's
						// vertical position has already been adjusted by the "\r"
						if( text[index + 1] == '\n' )
						{
							index++;
						}
					}

					builder.Line++;
					builder.PositionInLine = 0;
				}
				else
				{
					builder.PositionInLine++;
				}
			}
		}

		#endregion
	}
}
