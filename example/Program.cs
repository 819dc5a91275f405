/*
 * Walks through the DAO calls with the connection from configuration, since no connection argument
 * is passed: it recreates a table, inserts three rows in one batch, reads them back into a DataSet
 * and prints a count.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using BLDAO;

namespace Example
{
	/// <summary>
	/// 示例: 连接信息来自 App.config (BLDAO_CONNECTIONSTR, BLDAO_CONNECTIONTYPE)
	/// </summary>
	class Program
	{
		static void Main()
		{
			// 建表
			new DAO( new string[]
			{
				"DROP TABLE IF EXISTS example_person",
				"CREATE TABLE example_person( id int PRIMARY KEY, name varchar(50))",
			}).Run();

			// 写入, 在同一个事务中
			string[] cmdText = new string[]
			{
				"INSERT INTO example_person( id, name) VALUES( @id, @name)",
				"INSERT INTO example_person( id, name) VALUES( @id, @name)",
				"INSERT INTO example_person( id, name) VALUES( @id, @name)",
			};
			// Each list holds the parameters for the statement at the same index in cmdText, so
			// the identical INSERT text gets ids 1, 2 and 3.
			ArrayList[] parameters = new ArrayList[]
			{
				new ArrayList( new object[]{ new SqlParameter( "@id", 1), new SqlParameter( "@name", "张三")}),
				new ArrayList( new object[]{ new SqlParameter( "@id", 2), new SqlParameter( "@name", "李四")}),
				new ArrayList( new object[]{ new SqlParameter( "@id", 3), new SqlParameter( "@name", "王五")}),
			};
			int rows = new DAO( cmdText, parameters).Run();
			Console.WriteLine( "written: " + rows);

			// 读回
			DataSet ds = new DataSet();
			new DAO( "SELECT id, name FROM example_person ORDER BY id").RunDataSet( ds);
			// A single SELECT fills one table, so Tables[ 0] holds its rows.
			foreach( DataRow row in ds.Tables[ 0].Rows)
			{
				Console.WriteLine( row[ "id"] + " " + row[ "name"]);
			}

			// 计数
			object count = new DAO( "SELECT count(*) FROM example_person").RunScalar();
			Console.WriteLine( "count: " + count);
		}
	}
}
