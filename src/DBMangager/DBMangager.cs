/*
 * Builds the executor that will run a batch of statements. The first seven overloads read the
 * database kind and connection text from DBConInfo on each call, so changes to those settings
 * reach only executors built afterwards; the other seven take both from the caller and leave
 * DBConInfo untouched. Each overload sends SqlType.SqlServer to SqlDB and SqlType.Oracle to OraDB,
 * passes its statement, parameter and command-type arguments through unchanged, and returns null
 * for any other SqlType value.
 */
using System.Collections;
using System.Data;

namespace BLDAO.DBMangager
{
	/// <summary>
	/// Holds no state; every overload decides from its arguments or from DBConInfo alone.
	/// </summary>
	internal class DBMangager
	{
		#region 创建Connection
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string cmdText)
		{
			// The connection text is DBConInfo.Connstr, read when this executor is built;
			// assigning that property beforehand overrides the BLDAO_CONNECTIONSTR setting.
			switch( DBConInfo.ConType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( DBConInfo.Connstr, cmdText);
				case EunmData.SqlType.Oracle:
					return new OraDB( DBConInfo.Connstr, cmdText);
				// Reached only by a SqlType outside its two named members, such as one cast from
				// an integer; callers get null and must not run it.
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string[] cmdText)
		{
			switch( DBConInfo.ConType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( DBConInfo.Connstr, cmdText);
				case EunmData.SqlType.Oracle:
					return new OraDB( DBConInfo.Connstr, cmdText);
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string cmdText, ArrayList parameters)
		{
			// parameters becomes the single entry of the executor's parameter store and is bound
			// to the one statement when it runs.
			switch( DBConInfo.ConType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( DBConInfo.Connstr, cmdText, parameters);
				case EunmData.SqlType.Oracle:
					return new OraDB( DBConInfo.Connstr, cmdText, parameters);
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string[] cmdText, ArrayList[] parameters)
		{
			// The executor walks cmdText and reads parameters[i] at each index, so a shorter
			// parameters array throws IndexOutOfRangeException while the executor is being built.
			switch( DBConInfo.ConType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( DBConInfo.Connstr, cmdText, parameters);
				case EunmData.SqlType.Oracle:
					return new OraDB( DBConInfo.Connstr, cmdText, parameters);
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string cmdText, ArrayList parameters, CommandType cmdType)
		{
			// The single cmdType is stored as the only type entry, which the executor applies to
			// its one statement.
			switch( DBConInfo.ConType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( DBConInfo.Connstr, cmdText, parameters, cmdType);
				case EunmData.SqlType.Oracle:
					return new OraDB( DBConInfo.Connstr, cmdText, parameters, cmdType);
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string[] cmdText, ArrayList[] parameters, CommandType cmdType)
		{
			// One cmdType is stored once for the whole array; the executor's count-of-one rule
			// then applies it to every statement, for example StoredProcedure for all three of
			// three statements.
			switch( DBConInfo.ConType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( DBConInfo.Connstr, cmdText, parameters, cmdType);
				case EunmData.SqlType.Oracle:
					return new OraDB( DBConInfo.Connstr, cmdText, parameters, cmdType);
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string[] cmdText, ArrayList[] parameters, CommandType[] cmdType)
		{
			// cmdType is read per index, so each statement gets its own type and the array must be
			// at least as long as cmdText.
			switch( DBConInfo.ConType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( DBConInfo.Connstr, cmdText, parameters,cmdType);
				case EunmData.SqlType.Oracle:
					return new OraDB( DBConInfo.Connstr, cmdText, parameters, cmdType);
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string conStr,BLDAO.EunmData.SqlType conType, string cmdText)
		{
			// conStr and conType are used exactly as passed, so one process can reach a second
			// database while the DBConInfo settings keep pointing at the first.
			switch( conType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( conStr, cmdText);
				case EunmData.SqlType.Oracle:
					return new OraDB( conStr, cmdText);
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string conStr,BLDAO.EunmData.SqlType conType, string[] cmdText)
		{
			switch( conType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( conStr, cmdText);
				case EunmData.SqlType.Oracle:
					return new OraDB( conStr, cmdText);
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string conStr,BLDAO.EunmData.SqlType conType, string cmdText, ArrayList parameters)
		{
			// Passing null as parameters is accepted here but makes the executor throw
			// NullReferenceException when it reads the list during a run.
			switch( conType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( conStr, cmdText, parameters);
				case EunmData.SqlType.Oracle:
					return new OraDB( conStr, cmdText, parameters);
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string conStr,BLDAO.EunmData.SqlType conType, string[] cmdText, System.Collections.ArrayList[] parameters)
		{
			// Same index pairing as the configured overloads: parameters[i] goes with cmdText[i].
			switch( conType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( conStr, cmdText, parameters);
				case EunmData.SqlType.Oracle:
					return new OraDB( conStr, cmdText, parameters);
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="parameters"></param>
		/// <param name="cmdType"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string conStr,BLDAO.EunmData.SqlType conType, string cmdText, System.Collections.ArrayList parameters, System.Data.CommandType cmdType)
		{
			switch( conType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( conStr, cmdText, parameters, cmdType);
				case EunmData.SqlType.Oracle:
					return new OraDB( conStr, cmdText, parameters, cmdType);
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="parameters"></param>
		/// <param name="cmdType"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string conStr,BLDAO.EunmData.SqlType conType, string[] cmdText, System.Collections.ArrayList[] parameters, System.Data.CommandType cmdType)
		{
			// The one cmdType covers every statement of the array on both database kinds.
			switch( conType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( conStr, cmdText, parameters, cmdType);
				case EunmData.SqlType.Oracle:
					return new OraDB( conStr, cmdText, parameters, cmdType);
				default:
					return null;
			}
		}
		/// <summary>
		/// 创建一个DB连接
		/// </summary>
		/// <param name="cmdText"></param>
		/// <param name="parameters"></param>
		/// <param name="cmdType"></param>
		/// <returns></returns>
		public static I_DB GenerateDB( string conStr,BLDAO.EunmData.SqlType conType, string[] cmdText, System.Collections.ArrayList[] parameters, System.Data.CommandType[] cmdType)
		{
			// Each of the three arrays is read per index, giving every statement its own text,
			// parameters and command type.
			switch( conType)
			{
				case EunmData.SqlType.SqlServer:
					return new SqlDB( conStr, cmdText, parameters,cmdType);
				case EunmData.SqlType.Oracle:
					return new OraDB( conStr, cmdText, parameters,cmdType);
				default:
					return null;
			}
		}
		#endregion
	}
}
