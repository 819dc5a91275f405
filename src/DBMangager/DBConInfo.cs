using System;
using System.Configuration;

namespace BLDAO.DBMangager
{
	/// <summary>
	/// 用于连接数据库的信息
	/// </summary>
	public class DBConInfo
	{
		/// <summary>
		/// The connection string is read from app settings once and then cached, and it can be
		/// replaced at any time through the setter.
		/// </summary>
		private static string _connstr = null;
		private static string _strConType = null;
		private static EunmData.SqlType _conType ;
		/// <summary>
		/// 数据库连接字符串
		/// </summary>
		public static string Connstr
		{
			get
			{
				if( _connstr == null)
				{
					_connstr = ConfigurationSettings.AppSettings[ "BLDAO_CONNECTIONSTR"] ;
				}
				return _connstr;
			}
			set
			{
				_connstr = value;
			}
		}
		/// <summary>
		/// 数据库连接类型
		/// </summary>
		public static EunmData.SqlType ConType
		{
			get
			{
				// The type text is read until it is found. "ORA" and "SQL" are matched without
				// regard to case, and any other text, or no BLDAO_CONNECTIONTYPE setting, leaves
				// _conType at its default value of SqlServer.
				if( _strConType == null)
				{
					_strConType = ConfigurationSettings.AppSettings[ "BLDAO_CONNECTIONTYPE"] ;
					if( _strConType != null && _strConType.ToUpper() == "ORA")
					{
						_conType = EunmData.SqlType.Oracle ;
					}
					else if( _strConType != null && _strConType.ToUpper() == "SQL")
					{
						_conType = EunmData.SqlType.SqlServer ;
					}
				}
				return _conType;
			}
			set
			{
				// Setting the type also sets the cached text, so the getter never goes back to the
				// configuration afterwards.
				if( value == EunmData.SqlType.SqlServer)
				{
					_strConType = "SQL" ;
				}
				else if( value == EunmData.SqlType.Oracle)
				{
					_strConType = "ORA" ;
				}
				_conType = value;
			}
		}
	}
}
