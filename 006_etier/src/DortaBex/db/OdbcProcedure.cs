/*
 * Wraps a single ODBC command in a get/set property; nothing here runs it, and it starts out null.
 */
using System.Data.Odbc;
using System.Data.Common;

namespace DortaBex.db
{
	/// <summary>
	/// 用于处理存储过程的类，一些特定类型数据库的特定存储过程的操作方法可以从此类继续派生
	/// </summary>
	public class OdbcProcedure
	{
		private OdbcCommand myCommand = null;

		public OdbcProcedure()
		{}

		/// <summary>
		/// 一个执行存储过程的命令类
		/// </summary>
		public OdbcCommand Command
		{
			get{ return myCommand;}
			set{myCommand = value;}
		}

	}
}
