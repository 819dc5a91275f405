// Stand-in for System.Data.SqlClient (SQL Server): the classes that src/SqlDB.cs and its callers use,
// handed on to PostgreSQL through PgStandIn.cs. For a real SQL Server, the real client package
// takes its place.
using Npgsql;
using PgStandIn;

namespace System.Data.SqlClient
{
	public sealed class SqlConnection : PgConnection<SqlCommand, SqlTransaction>
	{
		public SqlConnection( string connStr) : base( connStr) {}
	}
	public sealed class SqlCommand : PgCommand {}
	public sealed class SqlTransaction : PgTransaction {}
	public sealed class SqlDataAdapter : PgDataAdapter {}
	public sealed class SqlParameter : NpgsqlParameter
	{
		public SqlParameter( string name, object value) : base( name, value) {}
	}
}
