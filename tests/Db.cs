using System.Configuration;
using BLDAO;

namespace Tests
{
	/// <summary>
	/// 测试用的连接与表
	/// </summary>
	static class Db
	{
		public static readonly string ConnStr = ConfigurationManager.AppSettings[ "BLDAO_CONNECTIONSTR"];

		/// <summary>
		/// 新建一张空表 table( id int PRIMARY KEY, name varchar(50))
		/// </summary>
		public static void Table( string table)
		{
			new DAO( ConnStr, EunmData.SqlType.SqlServer, new string[]
			{
				"DROP TABLE IF EXISTS " + table,
				"CREATE TABLE " + table + "( id int PRIMARY KEY, name varchar(50))",
			}).Run();
		}

		public static long Count( string table)
		{
			return (long)new DAO( ConnStr, EunmData.SqlType.SqlServer, "SELECT count(*) FROM " + table).RunScalar();
		}
	}
}
