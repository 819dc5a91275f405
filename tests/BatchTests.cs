/*
 * Checks how DAO runs batches: summed row counts, and either rolling back or keeping earlier
 * statements when one fails, with or without a transaction. It also checks that each statement
 * gets its own DataSet table and that the scalar comes from the last statement. Each test rebuilds
 * its own table with Db.Table first, and failures surface as PostgresException.
 */
using System.Data;
using BLDAO;
using Npgsql;
using Xunit;

namespace Tests
{
	public class BatchTests
	{
		[Fact]
		public void TransactionCommitsAllOrRollsBackAll()
		{
			Db.Table( "batch_tran");
			int rows = new DAO( Db.ConnStr, EunmData.SqlType.SqlServer, new string[]
			{
				"INSERT INTO batch_tran( id) VALUES( 1)",
				"INSERT INTO batch_tran( id) VALUES( 2), ( 3)",
			}).Run();
			// The first insert affects 1 row and the second affects 2, so Run is expected to
			// return their sum, 3.
			Assert.Equal( 3, rows);

			// 第二句主键重复: 整批回滚, 异常传给调用方
			DAO dao = new DAO( Db.ConnStr, EunmData.SqlType.SqlServer, new string[]
			{
				"INSERT INTO batch_tran( id) VALUES( 4)",
				"INSERT INTO batch_tran( id) VALUES( 1)",
			});
			// Id 4 is inserted before id 1 collides with the earlier batch; the count staying at 3
			// shows that id 4 was rolled back too.
			Assert.Throws<PostgresException>( () => dao.Run());
			Assert.Equal( 3, Db.Count( "batch_tran"));
		}

		[Fact]
		public void WithoutTransactionStatementsBeforeFailureStay()
		{
			Db.Table( "batch_notran");
			DAO dao = new DAO( Db.ConnStr, EunmData.SqlType.SqlServer, new string[]
			{
				"INSERT INTO batch_notran( id) VALUES( 1)",
				"INSERT INTO batch_notran( id) VALUES( 1)",
				"INSERT INTO batch_notran( id) VALUES( 2)",
			});
			// Without a transaction the first insert stays, and nothing after the failing
			// duplicate is kept, which leaves one row.
			Assert.Throws<PostgresException>( () => dao.Run( false));
			Assert.Equal( 1, Db.Count( "batch_notran"));
		}
	}

	public class QueryTests
	{
		[Fact]
		public void DataSetHoldsOneTablePerStatementInOrder()
		{
			Db.Table( "query_ds");
			new DAO( Db.ConnStr, EunmData.SqlType.SqlServer, "INSERT INTO query_ds VALUES( 1, 'a'), ( 2, 'b')").Run();
			string[] cmdText = new string[]
			{
				"SELECT name FROM query_ds ORDER BY id",
				"SELECT id FROM query_ds WHERE id = 2",
			};
			foreach( bool isTranction in new bool[]{ true, false})
			{
				DataSet ds = new DataSet();
				new DAO( Db.ConnStr, EunmData.SqlType.SqlServer, cmdText).RunDataSet( ds, isTranction);
				Assert.Equal( 2, ds.Tables.Count);
				Assert.Equal( new object[]{ "a", "b"}, new object[]{ ds.Tables[ 0].Rows[ 0][ 0], ds.Tables[ 0].Rows[ 1][ 0]});
				Assert.Equal( 2, ds.Tables[ 1].Rows[ 0][ "id"]);
			}
		}

		[Fact]
		public void DataSetInTransactionRollsBackOnFailure()
		{
			Db.Table( "query_dsfail");
			string[] cmdText = new string[]
			{
				"INSERT INTO query_dsfail( id) VALUES( 1) RETURNING id",
				"SELECT 1 / 0",
			};
			Assert.Throws<PostgresException>( () => new DAO( Db.ConnStr, EunmData.SqlType.SqlServer, cmdText).RunDataSet( new DataSet()));
			Assert.Equal( 0, Db.Count( "query_dsfail"));
			// The table is still empty after the rolled-back first try, so the one row counted
			// here is the insert kept without a transaction.
			Assert.Throws<PostgresException>( () => new DAO( Db.ConnStr, EunmData.SqlType.SqlServer, cmdText).RunDataSet( new DataSet(), false));
			Assert.Equal( 1, Db.Count( "query_dsfail"));
		}

		[Fact]
		public void ScalarIsTheLastStatementsValue()
		{
			object value = new DAO( Db.ConnStr, EunmData.SqlType.SqlServer, new string[]{ "SELECT 'first'", "SELECT 'last'"}).RunScalar();
			Assert.Equal( "last", value);
		}
	}
}
