using System.Collections;
using System.Data;

namespace BLDAO
{
	/// <summary>
	/// 数据库交互接口
	/// </summary>
	interface I_DB
	{
		#region 属性

		/// <summary>
		/// These are the parallel batch lists by index: statement text, parameter ArrayLists and
		/// CommandType values. Every Run method empties them after execution.
		/// </summary>
		ArrayList CmdText	{ get;}
		string ConnStr		{ get; }
		ArrayList CmdType	{ get; }
		/// <summary>
		/// This is either empty or holds one ArrayList for each statement in CmdText.
		/// </summary>
		ArrayList ArrayListPars	{ get; }

		#endregion

		#region 方法
		/// <summary>
		/// 执行命令
		/// </summary>
		/// <returns></returns>
		int Run();
		/// <summary>
		/// 执行命令
		/// </summary>
		/// <param name="isTranction"></param>
		/// <returns></returns>
		int Run( bool isTranction);
		/// <summary>
		/// 执行命令
		/// </summary>
		/// <param name="dataset"></param>
		/// <returns></returns>
		void RunDataSet( DataSet dataset);
		/// <summary>
		/// 执行命令
		/// </summary>
		/// <param name="dataset"></param>
		/// <param name="isTranction"></param>
		/// <returns></returns>
		void RunDataSet( DataSet dataset , bool isTranction);
		/// <summary>
		/// 执行命令
		/// </summary>
		/// <returns></returns>
		object RunScalar();

		#endregion
	}
}
