using System;
using System.Threading.Tasks;
using Zenlelio.WELVIREL.PiWeb.Api.Common.Client;
using Zenlelio.WELVIREL.PiWeb.Api.Common.Utilities;


namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.DataSources
{
	/// <summary>
	/// Defines an unknown data source for entity id providers.
	/// </summary>
	public class UnknownDataSource : IDataSource, IEquatable<IDataSource>
	{
		/// <summary>
		/// Gets the instance of the data source.
		/// </summary>
		/// <value>
		/// The instance.
		/// </value>
		public static IDataSource Instance { get; } = new UnknownDataSource();

		private UnknownDataSource() { }


		/// <inheritdoc />
		public string DisplayString { get; } = "Unknown Data Source";

		/// <inheritdoc />
		public DataSourceFlags Flags { get; } = DataSourceFlags.Substitute | DataSourceFlags.Unknown;

		/// <inheritdoc />
		public override bool Equals( object other )
		{
			// Only the shared instance is equal, since the constructor is private.
			return ReferenceEquals( this, other );
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			// Constant hash, which is enough because only one instance exists.
			return 1;
		}


		public bool Equals( IDataSource other )
		{
			return this == other;
		}


		/// <inheritdoc />
		public Task<IDataSourceSession> CreateSession( ILoginRequestHandler loginRequestHandler, ICredential initialCredential )
		{
			// Arguments are ignored; every call hands back the one shared unknown session.
			return Task.FromResult( UnknownDataSourceSession.Instance );
		}
	}
}
