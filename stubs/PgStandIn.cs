// Stand-in: the common part of the SQL Server and Oracle client stand-ins (SqlClient.cs,
// OracleClient.cs). Each call is handed on as it is to PostgreSQL through Npgsql; no SQL is rewritten.
using System;
using System.Data;
using Npgsql;

namespace PgStandIn
{
	/// <summary>
	/// 连接
	/// </summary>
	public abstract class PgConnection<TCommand, TTransaction> : IDisposable
		where TCommand : PgCommand, new()
		where TTransaction : PgTransaction, new()
	{
		private NpgsqlConnection _conn;

		protected PgConnection( string connStr)
		{
			_conn = new NpgsqlConnection( connStr);
		}
		public void Open()
		{
			_conn.Open();
		}
		public TCommand CreateCommand()
		{
			TCommand cmd = new TCommand();
			cmd.Inner = _conn.CreateCommand();
			return cmd;
		}
		public TTransaction BeginTransaction()
		{
			TTransaction trans = new TTransaction();
			trans.Inner = _conn.BeginTransaction();
			return trans;
		}
		public void Dispose()
		{
			_conn.Dispose();
		}
	}

	/// <summary>
	/// 事务
	/// </summary>
	public abstract class PgTransaction
	{
		internal NpgsqlTransaction Inner;

		public void Commit()
		{
			Inner.Commit();
		}
		public void Rollback()
		{
			Inner.Rollback();
		}
	}

	/// <summary>
	/// 命令
	/// </summary>
	public abstract class PgCommand
	{
		internal NpgsqlCommand Inner;

		public string CommandText
		{
			set { Inner.CommandText = value; }
		}
		public CommandType CommandType
		{
			set { Inner.CommandType = value; }
		}
		public int CommandTimeout
		{
			set { Inner.CommandTimeout = value; }
		}
		public PgTransaction Transaction
		{
			set { Inner.Transaction = value.Inner; }
		}
		/// <summary>
		/// Add( object) takes the SqlParameter or OracleParameter, both of them NpgsqlParameter.
		/// </summary>
		public NpgsqlParameterCollection Parameters
		{
			get { return Inner.Parameters; }
		}
		public int ExecuteNonQuery()
		{
			return Inner.ExecuteNonQuery();
		}
		public object ExecuteScalar()
		{
			return Inner.ExecuteScalar();
		}
	}

	/// <summary>
	/// 数据适配器
	/// </summary>
	public abstract class PgDataAdapter
	{
		public PgCommand SelectCommand { set; get; }

		public int Fill( DataTable dataTable)
		{
			using( NpgsqlDataAdapter adapter = new NpgsqlDataAdapter( SelectCommand.Inner))
			{
				return adapter.Fill( dataTable);
			}
		}
	}
}
