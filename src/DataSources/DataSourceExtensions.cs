using System;


namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.DataSources
{
	/// <summary>
	/// Defines extensions for data sources.
	/// </summary>
	public static class DataSourceExtensions
	{
		/// <summary>
		/// Returns true if the flag is set for the given data source.
		/// </summary>
		/// <param name="dataSource">The data source.</param>
		/// <param name="flag">The flag to check.</param>
		/// <returns>
		///     <c>true</c> if the flag is set; otherwise, <c>false</c>.
		///   </returns>
		/// <exception cref="ArgumentNullException">Thrown when <paramref name="dataSource"/> is null.</exception>
		public static bool HasFlag( this IDataSource dataSource, DataSourceFlags flag )
		{
			if( dataSource == null )
			{
				throw new ArgumentNullException( nameof( dataSource ) );
			}
			// All bits of flag must be set; combined flags need every part, and a zero flag is
			// always true.
			return ( dataSource.Flags & flag ) == flag;
		}
	}
}
