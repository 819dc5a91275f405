/*
 * Gives callers one entry point for running SQL on SQL Server or Oracle. Every constructor hands
 * its statements, parameter lists and command types to DBMangager.GenerateDB, which builds the
 * matching executor, and every run method forwards to that executor. Constructors without a
 * connection string take the connection text and database kind from DBConInfo at construction
 * time; the others use the values passed. The executor empties its statement lists at the end of
 * each run, so one DAO carries one batch.
 */
using System.Collections;
using System.Data;
using BLDAO.DBMangager;

namespace BLDAO
{
	public class DAO
	{
		/// <summary>
		/// Stays null only when the factory gets a SqlType outside its two cases; every run method
		/// then throws NullReferenceException.
		/// </summary>
		private I_DB objDB = null;
		public DAO( string cmdText)
		{
			objDB = DBMangager.DBMangager.GenerateDB( cmdText);
		}
		public DAO( string[] cmdText)
		{
			objDB = DBMangager.DBMangager.GenerateDB( cmdText);
		}
		public DAO( string cmdText, ArrayList parameters)
		{
			objDB = DBMangager.DBMangager.GenerateDB( cmdText, parameters);
		}
		public DAO( string[] cmdText, ArrayList[] parameters)
		{
			objDB = DBMangager.DBMangager.GenerateDB( cmdText, parameters);
		}
		public DAO( string cmdText, ArrayList parameters, CommandType cmdType)
		{
			objDB = DBMangager.DBMangager.GenerateDB( cmdText, parameters, cmdType);
		}
		public DAO( string[] cmdText, ArrayList[] parameters, CommandType cmdType)
		{
			objDB = DBMangager.DBMangager.GenerateDB( cmdText, parameters, cmdType);
		}
		/// <summary>
		/// Arrays pair by index: parameters[i] and cmdType[i] belong to cmdText[i], so both arrays
		/// need at least cmdText.Length entries.
		/// </summary>
		public DAO( string[] cmdText, ArrayList[] parameters, CommandType[] cmdType)
		{
			objDB = DBMangager.DBMangager.GenerateDB( cmdText, parameters, cmdType);
		}

		public DAO( string conStr,EunmData.SqlType conType, string cmdText)
		{
			objDB = DBMangager.DBMangager.GenerateDB( conStr, conType, cmdText);
		}
		public DAO( string conStr,EunmData.SqlType conType, string[] cmdText)
		{
			objDB = DBMangager.DBMangager.GenerateDB( conStr, conType, cmdText);
		}
		public DAO( string conStr,EunmData.SqlType conType, string cmdText, ArrayList parameters)
		{
			objDB = DBMangager.DBMangager.GenerateDB( conStr, conType, cmdText, parameters);
		}
		public DAO( string conStr,EunmData.SqlType conType, string[] cmdText, ArrayList[] parameters)
		{
			objDB = DBMangager.DBMangager.GenerateDB( conStr, conType, cmdText, parameters);
		}
		public DAO( string conStr,EunmData.SqlType conType, string cmdText, ArrayList parameters, CommandType cmdType)
		{
			objDB = DBMangager.DBMangager.GenerateDB( conStr, conType, cmdText, parameters, cmdType);
		}
		public DAO( string conStr,EunmData.SqlType conType, string[] cmdText, ArrayList[] parameters, CommandType cmdType)
		{
			objDB = DBMangager.DBMangager.GenerateDB( conStr, conType, cmdText, parameters, cmdType);
		}
		public DAO( string conStr,EunmData.SqlType conType, string[] cmdText, ArrayList[] parameters, CommandType[] cmdType)
		{
			objDB = DBMangager.DBMangager.GenerateDB( conStr, conType, cmdText, parameters, cmdType);
		}

		/// <summary>
		/// 执行命令(isTranction=true会启动事务,依次执行一样,全部成功则返回成功,否则回滚)
		/// </summary>
		/// <returns></returns>
		public int Run()
		{
			// Runs inside a transaction, so a failing statement rolls back the ones before it.
			return objDB.Run();
		}
		/// <summary>
		/// 执行命令(isTranction=true会启动事务,依次执行一样,全部成功则返回成功,否则回滚)
		/// </summary>
		/// <param name="isTranction"></param>
		/// <returns></returns>
		public int Run( bool isTranction)
		{
			return objDB.Run( isTranction);
		}
		/// <summary>
		/// 执行命令
		/// </summary>
		/// <param name="dataset"></param>
		/// <returns></returns>
		public void RunDataSet( DataSet dataset)
		{
			// Appends one DataTable per statement to dataset, in statement order.
			objDB.RunDataSet( dataset);
		}
		/// <summary>
		/// 执行命令
		/// </summary>
		/// <param name="dataset"></param>
		/// <param name="isTranction"></param>
		/// <returns></returns>
		public void RunDataSet( DataSet dataset , bool isTranction)
		{
			objDB.RunDataSet( dataset, isTranction);
		}
		/// <summary>
		/// 执行命令
		/// </summary>
		/// <returns></returns>
		public object RunScalar()
		{
			// Runs every statement without a transaction and returns the last one's scalar.
			return objDB.RunScalar();
		}
	}
}
