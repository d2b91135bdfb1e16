using Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.Locations;


namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Interpreters.Common.ErrorFormatters
{
	/// <summary>
	/// Represents a formatter for errors.
	/// </summary>
	public static class ErrorFormatter
	{
		#region methods

		/// <summary>
		/// Formats a statement error message.
		/// </summary>
		/// <param name="message">The error message.</param>
		/// <param name="errorLocation">The error location.</param>
		/// <returns>A string representing the error.</returns>
		public static string FormatError( string message, Location errorLocation )
		{
			var lineInfoText = string.Empty;

			if( errorLocation != null )
			{
				// Line and column are zero based inside but shown one based, for example Line 0
				// and PositionInLine 4 give "(1,5) ".
				lineInfoText = string.Format( "({0},{1}) ", errorLocation.Line + 1, errorLocation.PositionInLine + 1 );
			}

			// An empty or null message still yields "error" with the location prefix, so the
			// output is never just the prefix.
			return !string.IsNullOrEmpty( message ) ? lineInfoText + "error: " + message : lineInfoText + "error";
		}

		#endregion
	}
}
