namespace BLDAO
{
	/// <summary>
	/// 数据类
	/// </summary>
	public class EunmData
	{
		#region 数据库连接

		/// <summary>
		/// 数据库连接类型
		/// </summary>
		public enum SqlType
		{
			/// <summary>
			/// The order sets the underlying values, and SqlServer = 0 is the default that
			/// DBConInfo falls back to.
			/// </summary>
			SqlServer,
			Oracle,
		}

		#endregion
	}
}
