/*
 * Checks that each statement in a batch can get its own parameter list and command type, or share
 * one command type. It inserts through a PostgreSQL procedure and a plain INSERT, then reads the
 * rows back as one string.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using BLDAO;
using Xunit;

namespace Tests
{
	public class ParameterTests
	{
		/// <summary>
		/// 新建空表和往其中插一行的存储过程
		/// </summary>
		static void TableAndProcedure( string table)
		{
			Db.Table( table);
			new DAO( Db.ConnStr, EunmData.SqlType.SqlServer, "CREATE OR REPLACE PROCEDURE " + table + "_add( p_id int, p_name text)"
				+ " LANGUAGE sql AS $$ INSERT INTO " + table + " VALUES( p_id, p_name) $$").Run();
		}

		static ArrayList Pars( string prefix, int id, string name)
		{
			return new ArrayList( new object[]{ new SqlParameter( prefix + "id", id), new SqlParameter( prefix + "name", name)});
		}

		static string Names( string table)
		{
			// Joins each row's id and name in id order, so rows (1, a) and (2, b) read as "1a,2b".
			return new DAO( Db.ConnStr, EunmData.SqlType.SqlServer, "SELECT string_agg( id || name, ',' ORDER BY id) FROM " + table).RunScalar() as string;
		}

		[Fact]
		public void EachStatementHasItsOwnParametersAndCommandType()
		{
			TableAndProcedure( "par_each");
			new DAO( Db.ConnStr, EunmData.SqlType.SqlServer,
				new string[]{ "par_each_add", "INSERT INTO par_each VALUES( @id, @name)"},
				new ArrayList[]{ Pars( "@p_", 1, "a"), Pars( "@", 2, "b")},
				new CommandType[]{ CommandType.StoredProcedure, CommandType.Text}).Run();
			Assert.Equal( "1a,2b", Names( "par_each"));
		}

		[Fact]
		public void OneCommandTypeAppliesToTheWholeBatch()
		{
			TableAndProcedure( "par_one");
			new DAO( Db.ConnStr, EunmData.SqlType.SqlServer,
				new string[]{ "par_one_add", "par_one_add"},
				new ArrayList[]{ Pars( "@p_", 1, "a"), Pars( "@p_", 2, "b")},
				CommandType.StoredProcedure).Run();
			Assert.Equal( "1a,2b", Names( "par_one"));
		}
	}
}
