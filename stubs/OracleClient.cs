// Stand-in for System.Data.OracleClient (Oracle): the classes that src/OraDB.cs and its callers use,
// handed on to PostgreSQL through PgStandIn.cs. For a real Oracle server, the real client package
// takes its place.
using Npgsql;
using PgStandIn;

namespace System.Data.OracleClient
{
	public sealed class OracleConnection : PgConnection<OracleCommand, OracleTransaction>
	{
		public OracleConnection( string connStr) : base( connStr) {}
	}
	public sealed class OracleCommand : PgCommand {}
	public sealed class OracleTransaction : PgTransaction {}
	public sealed class OracleDataAdapter : PgDataAdapter {}
	public sealed class OracleParameter : NpgsqlParameter
	{
		public OracleParameter( string name, object value) : base( name, value) {}
	}
}
