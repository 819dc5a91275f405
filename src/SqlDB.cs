/*
 * Runs a batch of statements against SQL Server through System.Data.SqlClient in the same shape as
 * OraDB. Statement texts, per-statement parameter lists and command types sit in three parallel
 * lists filled by the constructors; each run opens a fresh SqlConnection, sends the statements in
 * list order on one reused SqlCommand and clears the lists in finally, which makes an instance
 * single-use. Run and RunDataSet give that command a 180-second timeout and an optional
 * transaction; RunScalar keeps the provider's default timeout and no transaction.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace BLDAO
{
	sealed internal class SqlDB: I_DB, IDisposable
	{
		private ArrayList _arrayCmd = new ArrayList();
		/// <summary>
		/// The run methods read this as per-statement types when its count equals the statement
		/// count, as one type for all when it holds a single entry, and ignore it otherwise,
		/// leaving CommandType.Text.
		/// </summary>
		private ArrayList _cmdType = new ArrayList();
		private ArrayList _cmdText = new ArrayList();
		/// <summary>
		/// Either empty or one parameter list per statement; no list may be null once any is
		/// present, since each run reads its Count.
		/// </summary>
		private ArrayList _pars = new ArrayList();
		private string _connStr = "";

		#region 属性

		/// <summary>
		/// 执行语句
		/// </summary>
		public ArrayList CmdText
		{
			set { _cmdText = value;}
			get { return _cmdText;}
		}

		/// <summary>
		/// 链接字符串
		/// </summary>
		public string ConnStr
		{
			get{ return _connStr; }
		}

		/// <summary>
		/// 参数
		/// </summary>
		public ArrayList ArrayListPars
		{
			set { _pars = value; }
			get { return _pars; }
		}

		/// <summary>
		/// 命令类型
		/// </summary>
		public ArrayList CmdType
		{
			set { _cmdType = value;}
			get { return _cmdType; }
		}

		#endregion

		#region 构造函数集合
		/// <summary>
		/// 实例化一个SqlDB
		/// </summary>
		/// <param name="strCon">连接字符串</param>
		/// <param name="cmdText">执行语句</param>
		public SqlDB( string strCon, string cmdText)
		{
			_connStr = strCon;
			_cmdText.Add( cmdText);
		}
		/// <summary>
		/// 实例化一个SqlDB
		/// </summary>
		/// <param name="strCon">连接字符串</param>
		/// <param name="cmdText">执行语句</param>
		public SqlDB( string strCon, string[] cmdText)
		{
			_connStr = strCon;
			for( int i=0; i < cmdText.Length; i++)
			{
				_cmdText.Add( cmdText[ i]);
			}
		}
		/// <summary>
		/// 实例化一个SqlDB
		/// </summary>
		/// <param name="strCon">连接字符串</param>
		/// <param name="cmdText">执行语句</param>
		/// <param name="parameters">参数</param>
		public SqlDB( string strCon, string cmdText, ArrayList parameters)
		{
			_connStr = strCon;
			_cmdText.Add( cmdText);
			// The whole list becomes entry 0, paired with the single statement at entry 0.
			_pars.Add( parameters);
		}
		/// <summary>
		/// 实例化一个SqlDB
		/// </summary>
		/// <param name="strCon">连接字符串</param>
		/// <param name="cmdText">执行语句</param>
		/// <param name="parameters">参数</param>
		public SqlDB( string strCon, string[] cmdText, ArrayList[] parameters)
		{
			_connStr = strCon;
			for( int i=0; i < cmdText.Length; i++)
			{
				_cmdText.Add( cmdText[ i]);
				// Index pairing: parameters needs an entry for every cmdText index or this loop
				// throws IndexOutOfRangeException.
				_pars.Add( parameters[i]);
			}
		}
		/// <summary>
		/// 实例化一个SqlDB
		/// </summary>
		/// <param name="strCon">连接字符串</param>
		/// <param name="cmdText">执行语句</param>
		/// <param name="parameters">参数</param>
		/// <param name="cmdType">语句命令类型</param>
		public SqlDB(string strCon, string cmdText, ArrayList parameters, CommandType cmdType)
		{
			_connStr = strCon;
			_cmdText.Add( cmdText);
			_pars.Add( parameters);
			_cmdType.Add( cmdType);
		}
		/// <summary>
		/// 实例化一个SqlDB
		/// </summary>
		/// <param name="strCon">连接字符串</param>
		/// <param name="cmdText">执行语句</param>
		/// <param name="parameters">参数</param>
		/// <param name="cmdType">语句命令类型</param>
		public SqlDB(string strCon, string[] cmdText, ArrayList[] parameters, CommandType cmdType)
		{
			_connStr = strCon;
			for( int i=0; i < cmdText.Length; i++)
			{
				_cmdText.Add( cmdText[i] );
				_pars.Add( parameters[i] );
			}
			// Added outside the loop, leaving exactly one type that every statement uses.
			_cmdType.Add( cmdType );
		}
		/// <summary>
		/// 实例化一个SqlDB
		/// </summary>
		/// <param name="strCon">连接字符串</param>
		/// <param name="cmdText">执行语句</param>
		/// <param name="parameters">参数</param>
		/// <param name="cmdType">语句命令类型</param>
		public SqlDB(string strCon, string[] cmdText, ArrayList[] parameters, CommandType[] cmdType)
		{
			_connStr = strCon;
			for( int i=0; i < cmdText.Length; i++)
			{
				_cmdText.Add( cmdText[i] );
				_pars.Add( parameters[i] );
				// cmdType[i] is read alongside cmdText[i], so its count equals the statement count
				// and each statement keeps its own type.
				_cmdType.Add( cmdType[i] );
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// 实现IDispose即可加入using类统一处理资源释放问题
		/// </summary>
		public void Dispose()
		{
			// Releases nothing external, since each run disposes its own connection; afterwards
			// the lists are null and a run would throw NullReferenceException.
			_cmdText=null;
			_cmdType=null;
			_pars=null;
		}
		
		#endregion

		#region IDB 成员
		/// <summary>
		/// 启动事务执行语句
		/// </summary>
		/// <returns></returns>
		public int Run()
		{
			// Defaults to the transactional path.
			return Run(true);
		}
		/// <summary>
		/// 启动事务执行语句
		/// </summary>
		/// <param name="isTrancation">是否启用事务(如果启用,则整体执行是否成功.)</param>
		/// <returns></returns>
		public int Run( bool isTrancation)
		{
			using( SqlConnection conn = new SqlConnection( _connStr) )
			{
				int result = 0;
				conn.Open();
				SqlCommand cmd = conn.CreateCommand();
				// CommandTimeout is in seconds, so each statement gets three minutes before
				// SqlClient stops waiting and throws.
				cmd.CommandTimeout = 180 ;
				if( isTrancation)
				{
					//启动事务
					SqlTransaction trans = conn.BeginTransaction();
					// A command on a connection with an open local transaction must be enlisted in
					// it, otherwise SqlClient refuses to execute it.
					cmd.Transaction = trans;
					try
					{
						for( int i = 0 ; i < _cmdText.Count ; i++)
						{
							cmd.CommandText = _cmdText[i] as string ;
							// Skipping on an empty store lets batches without parameters run; a
							// non-empty store is indexed by i for every statement.
							if( _pars != null && _pars.Count > 0)
							{
								for( int j=0 ; j < (_pars[i] as ArrayList).Count ; j++ )
								{
									cmd.Parameters.Add( (_pars[i]as ArrayList)[j] );
								}
							}
							if( _cmdType!= null)
							{
								// Worked case: four statements with types [Text] use Text for all
								// four via entry 0; with four types each uses its own; with two,
								// neither branch fires and the command stays at Text.
								if( _cmdType.Count == CmdText.Count)
								{
									cmd.CommandType = (CommandType)_cmdType[i];
								}
								else if( _cmdType.Count == 1)
								{
									cmd.CommandType = (CommandType)_cmdType[0];
								}
							}
							// Running total of rows affected across the batch, e.g. 1 + 3 = 4 for
							// two updates.
							result += cmd.ExecuteNonQuery();
							// Detaches this statement's parameters before the next text is set.
							cmd.Parameters.Clear();
						}
						// Reached only when no statement threw, so the whole batch becomes visible
						// at once.
						trans.Commit();
						return result;
					}
					catch(Exception ex)
					{
						// Rolls back every statement already run in the batch, then rethrows.
						trans.Rollback();
						throw ex;
					}
					finally
					{
						cmd.Parameters.Clear();
						// Runs on success and failure alike, so the statements are gone after any
						// run; build a new object to run them again.
						_cmdText.Clear();
						_cmdType.Clear();
						_pars.Clear();
					}
				}
				else
				{
					try
					{
						// Outside a transaction each ExecuteNonQuery commits by itself; if
						// statement 3 of 5 fails, statements 1 and 2 stay applied and 4 and 5
						// never run.
						for( int i = 0 ; i < _cmdText.Count ; i++)
						{
							cmd.CommandText = _cmdText[i] as string ;
							if( _pars != null && _pars.Count > 0)
							{
								for( int j=0 ; j < (_pars[i] as ArrayList).Count ; j++ )
								{
									cmd.Parameters.Add( (_pars[i]as ArrayList)[j] );
								}
							}
							if( _cmdType!= null)
							{
								if( _cmdType.Count == CmdText.Count)
								{
									cmd.CommandType = (CommandType)_cmdType[i];
								}
								else if( _cmdType.Count == 1)
								{
									cmd.CommandType = (CommandType)_cmdType[0];
								}
							}
							result += cmd.ExecuteNonQuery();
							cmd.Parameters.Clear();
						}
					}
					catch(Exception ex)
					{
						throw ex;
					}
					finally
					{
						cmd.Parameters.Clear();
						_cmdText.Clear();
						_cmdType.Clear();
						_pars.Clear();
					}
					// Returned after finally has emptied the lists.
					return result ;
				}
			}
		}
		/// <summary>
		/// 启动事务执行语句(查询)
		/// </summary>
		/// <param name="dataset">返回的DataSet</param>
		/// <returns></returns>
		public void RunDataSet( DataSet dataset)
		{
			RunDataSet( dataset , true);
		}
		/// <summary>
		/// 启动事务执行语句(查询)
		/// </summary>
		/// <param name="dataset">返回的DataSet</param>
		/// <param name="isTrancation">是否启用事务(如果启用,则整体执行是否成功.)</param>
		/// <returns></returns>
		public void RunDataSet( DataSet dataset, bool isTrancation)
		{
			using( SqlConnection conn = new SqlConnection( _connStr))
			{
				conn.Open();
				SqlCommand cmd = conn.CreateCommand();
				cmd.CommandTimeout = 180 ;
				// Reused for every statement; as SelectCommand it runs through cmd and so inside
				// trans when one is open.
				SqlDataAdapter adapter = new SqlDataAdapter();
				if( isTrancation)
				{
					//启动事务
					SqlTransaction trans=conn.BeginTransaction();
					cmd.Transaction=trans;
					try
					{
						for( int i = 0 ; i < _cmdText.Count ; i++)
						{
							cmd.CommandText = _cmdText[i] as string ;
							if( _pars != null && _pars.Count > 0)
							{
								for( int j=0 ; j < (_pars[i] as ArrayList).Count ; j++ )
								{
									cmd.Parameters.Add( (_pars[i]as ArrayList)[j] );
								}
							}
							if( _cmdType!= null)
							{
								if( _cmdType.Count == CmdText.Count)
								{
									cmd.CommandType = (CommandType)_cmdType[i];
								}
								else if( _cmdType.Count == 1)
								{
									cmd.CommandType = (CommandType)_cmdType[0];
								}
							}
							DataTable dataTable = new DataTable();
							adapter.SelectCommand = cmd;
							// Fill uses the already open connection and leaves it open for the
							// next statement.
							adapter.Fill( dataTable);
							// Tables arrive in statement order; ones added before an exception
							// stay in the caller's DataSet.
							dataset.Tables.Add( dataTable);
							cmd.Parameters.Clear();
						}
						trans.Commit();
					}
					catch(Exception ex)
					{
						trans.Rollback();
						throw ex;
					}
					finally
					{
						cmd.Parameters.Clear();
						_cmdText.Clear();
						_cmdType.Clear();
						_pars.Clear();
					}
				}
				else
				{
					try
					{
						for( int i = 0 ; i < _cmdText.Count ; i++)
						{
							cmd.CommandText = _cmdText[i] as string ;
							if( _pars != null && _pars.Count > 0)
							{
								for( int j=0 ; j < (_pars[i] as ArrayList).Count ; j++ )
								{
									cmd.Parameters.Add( (_pars[i]as ArrayList)[j] );
								}
							}
							if( _cmdType!= null)
							{
								if( _cmdType.Count == CmdText.Count)
								{
									cmd.CommandType = (CommandType)_cmdType[i];
								}
								else if( _cmdType.Count == 1)
								{
									cmd.CommandType = (CommandType)_cmdType[0];
								}
							}
							DataTable dataTable = new DataTable();
							adapter.SelectCommand = cmd;
							adapter.Fill( dataTable);
							dataset.Tables.Add( dataTable);
							cmd.Parameters.Clear();
						}
					}
					catch(Exception ex)
					{
						throw ex;
					}
					finally
					{
						cmd.Parameters.Clear();
						_cmdText.Clear();
						_cmdType.Clear();
						_pars.Clear();
					}
				}
			}
		}
		/// <summary>
		/// 执行一次 查询
		/// </summary>
		/// <returns></returns>
		public object RunScalar()
		{
			using( SqlConnection conn = new SqlConnection( _connStr))
			{
				conn.Open();
				SqlCommand cmd = conn.CreateCommand();
				// Placeholder returned unchanged when there are no statements.
				object result=new object();
				try
				{
					for( int i = 0 ; i < _cmdText.Count ; i++)
					{
						cmd.CommandText = _cmdText[i] as string ;
						if( _pars != null && _pars.Count > 0)
						{
							for( int j=0 ; j < (_pars[i] as ArrayList).Count ; j++ )
							{
								cmd.Parameters.Add( (_pars[i]as ArrayList)[j] );
							}
						}
						if( _cmdType!= null)
						{
							if( _cmdType.Count == CmdText.Count)
							{
								cmd.CommandType = (CommandType)_cmdType[i];
							}
							else if( _cmdType.Count == 1)
							{
								cmd.CommandType = (CommandType)_cmdType[0];
							}
						}
						// Each pass replaces result, so the caller sees only the final statement's
						// scalar.
						result = cmd.ExecuteScalar();
						cmd.Parameters.Clear();
					}
				}
				catch(Exception ex)
				{
					throw ex;
				}
				finally
				{
					cmd.Parameters.Clear();
					_cmdText.Clear();
					_cmdType.Clear();
					_pars.Clear();
				}
				return result;
			}
		}

		#endregion
	}
}
