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
			Assert.Equal( 3, rows);

			// 第二句主键重复: 整批回滚, 异常传给调用方
			DAO dao = new DAO( Db.ConnStr, EunmData.SqlType.SqlServer, new string[]
			{
				"INSERT INTO batch_tran( id) VALUES( 4)",
				"INSERT INTO batch_tran( id) VALUES( 1)",
			});
			Assert.Throws<PostgresException>( () => dao.Run());
			Assert.Equal( 3, Db.Count( "batch_tran"));
		}
	}
}
