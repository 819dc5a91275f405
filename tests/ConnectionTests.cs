/*
 * Checks which class runs a DAO's statements and where its connection comes from: configuration
 * first, then the static DBConInfo setters. A DAO given its own connection string and type ignores
 * both. OracleTests drives the Oracle type with colon-named OracleParameter lists through a batch,
 * a rolled-back batch, a query and a scalar.
 */
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using BLDAO;
using BLDAO.DBMangager;
using Npgsql;
using Xunit;

namespace Tests
{
	public class ConnectionTests
	{
		/// <summary>
		/// 出错语句的异常从哪个类抛出(SqlDB 或 OraDB)
		/// </summary>
		static string ThrownBy( DAO dao)
		{
			// A division by zero makes RunScalar throw, and whether the stack trace contains a
			// BLDAO.OraDB frame tells which class ran the statement.
			PostgresException ex = Assert.Throws<PostgresException>( () => dao.RunScalar());
			Assert.Equal( PostgresErrorCodes.DivisionByZero, ex.SqlState);
			return ex.StackTrace.Contains( "BLDAO.OraDB.") ? "OraDB" : "SqlDB";
		}

		/// <summary>
		/// DBConInfo 的值是静态的: 只有这个测试碰它
		/// </summary>
		[Fact]
		public void SettingsComeFromConfigThenSettersOrTheDao()
		{
			// 配置文件: BLDAO_CONNECTIONSTR, BLDAO_CONNECTIONTYPE = ORA
			Assert.Equal( 1, new DAO( "SELECT 1").RunScalar());
			Assert.Equal( "OraDB", ThrownBy( new DAO( "SELECT 1 / 0")));

			DBConInfo.ConType = EunmData.SqlType.SqlServer;
			Assert.Equal( "SqlDB", ThrownBy( new DAO( "SELECT 1 / 0")));
			// Pointing DBConInfo at a database that does not exist makes the next DAO fail, so
			// DAOs created afterwards use the changed connection string.
			DBConInfo.Connstr = Db.ConnStr.Replace( "Database=bldao", "Database=bldao_missing");
			Assert.Throws<PostgresException>( () => new DAO( "SELECT 1").RunScalar());

			// 给 DAO 的连接字符串和类型不看 DBConInfo
			Assert.Equal( "OraDB", ThrownBy( new DAO( Db.ConnStr, EunmData.SqlType.Oracle, "SELECT 1 / 0")));
		}
	}

	public class OracleTests
	{
		static ArrayList Pars( int id, string name)
		{
			return new ArrayList( new object[]{ new OracleParameter( "id", id), new OracleParameter( "name", name)});
		}

		[Fact]
		public void OraDbRunsBatchesQueriesAndScalars()
		{
			Db.Table( "ora_t");
			string[] insert = new string[]{ "INSERT INTO ora_t VALUES( :id, :name)", "INSERT INTO ora_t VALUES( :id, :name)"};
			Assert.Equal( 2, new DAO( Db.ConnStr, EunmData.SqlType.Oracle, insert, new ArrayList[]{ Pars( 1, "a"), Pars( 2, "b")}).Run());
			// Id 1 already exists, so this batch throws; the query below still finds only two
			// rows, so id 3 was not kept.
			DAO failing = new DAO( Db.ConnStr, EunmData.SqlType.Oracle, insert, new ArrayList[]{ Pars( 3, "c"), Pars( 1, "d")});
			Assert.Throws<PostgresException>( () => failing.Run());

			DataSet ds = new DataSet();
			new DAO( Db.ConnStr, EunmData.SqlType.Oracle, "SELECT id, name FROM ora_t ORDER BY id").RunDataSet( ds);
			Assert.Equal( 2, ds.Tables[ 0].Rows.Count);
			Assert.Equal( "b", ds.Tables[ 0].Rows[ 1][ "name"]);

			ArrayList id = new ArrayList( new object[]{ new OracleParameter( ":id", 2)});
			Assert.Equal( "b", new DAO( Db.ConnStr, EunmData.SqlType.Oracle, "SELECT name FROM ora_t WHERE id = :id", id).RunScalar());
		}
	}
}
