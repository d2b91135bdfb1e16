using System;
using System.Threading.Tasks;
using Zenlelio.WELVIREL.PiWeb.Api.Common.Client;
using Zenlelio.WELVIREL.PiWeb.Api.Common.Utilities;


namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.DataSources
{
	/// <summary>
	/// Defines an empty data source for entity id providers.
	/// </summary>
	public class EmptyDataSource : IDataSource, IEquatable<IDataSource>
	{
		/// <summary>
		/// Gets the instance of the data source.
		/// </summary>
		/// <value>
		/// The instance.
		/// </value>
		public static EmptyDataSource Instance { get; } = new EmptyDataSource();

		private EmptyDataSource() { }

		protected bool Equals( EmptyDataSource other )
		{
			// Compares the instance, not the argument, so this returns true for any argument, null
			// included.
			return this == Instance;
		}


		/// <inheritdoc />
		public override bool Equals( object obj )
		{
			// Only the single instance is equal to itself, as the constructor is private.
			return ReferenceEquals( this, obj );
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			// A constant hash is fine because there is only one instance.
			return 1;
		}

		/// <inheritdoc />
		public string DisplayString => "Empty Data Source";

		/// <inheritdoc />
		public DataSourceFlags Flags { get; } = DataSourceFlags.Substitute | DataSourceFlags.Unconnected;

		/// <inheritdoc />
		public Task<IDataSourceSession> CreateSession( ILoginRequestHandler loginRequestHandler, ICredential initialCredential )
		{
			// Arguments are ignored; every call returns the same shared session.
			return Task.FromResult<IDataSourceSession>( EmptyDataSourceSession.Instance );
		}


		public bool Equals( IDataSource other )
		{
			// Reference comparison, since IDataSource declares no == operator.
			return this == other;
		}
	}
}
