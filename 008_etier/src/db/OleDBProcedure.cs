/*
 * Runs stored procedures through an OleDbCommand that the caller must assign first; without it
 * ExecProcedure throws. CreateParameters only allocates an array of empty slots, which the caller
 * fills, because ExecProcedure rejects null entries. The procedure name, type and parameters are
 * written onto the shared command and stay there after the call.
 */
using System.Data;
using System.Data.OleDb;

namespace etier.db
{
	/// <summary>
	/// OleDBProcedure 的摘要说明。
	/// </summary>
	public class OleDBProcedure:IDBProcedure
	{
		public OleDBProcedure()
		{
		}

		#region 属性和成员
		/// <summary>OleDbCommand对象</summary>
		public OleDbCommand Command
		{
			get
			{
				return myCommand;
			}
			set
			{
				myCommand = value;
			}
		}
		private OleDbCommand myCommand = null;
		#endregion

		#region 创建数据方法
		/// <summary>
		/// 创建存储过程使用的Parameters对象
		/// </summary>
		/// <param name="nNum">参数个数</param>
		/// <returns></returns>
		public IDataParameter[] CreateParameters(int nNum)
		{
			if(nNum <= 0)
			{
				return null;
			}
			// Every element starts null, so each slot must be assigned before the array is passed
			// to ExecProcedure.
			IDataParameter[] parameters = new OleDbParameter[nNum];
			return parameters;
		}
		/// <summary>
		/// 执行存储过程并返回DataSet
		/// </summary>
		/// <param name="strProcedure">存储过程名称</param>
		/// <param name="parameters">存储过程参数</param>
		/// <returns>DataSet</returns>
		public DataSet ExecProcedure(string strProcedure, IDataParameter[] parameters) 
		{
			if(Command == null)
			{
				throw new DBException("请初始化存储过程的命令类！");
			}
			DataSet ds = null;
			// The adapter wraps the shared command, so SelectCommand is Command itself.
			OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(Command);
			objDataAdapter.SelectCommand.CommandText = strProcedure;
			objDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
			objDataAdapter.SelectCommand.Parameters.Clear();
			// A null parameters array means the procedure runs with no parameters.
			for(int i=0;parameters!=null && i<parameters.Length;i++)
			{
				if(parameters[i] == null)
				{
					throw new DBException("存储过程不能有空参数！");
				}
				OleDbParameter p = (OleDbParameter)parameters[i];
				// Parameters are added to the shared command after clearing those of earlier
				// calls.
				objDataAdapter.SelectCommand.Parameters.Add(p);
			}
			ds = new DataSet();
			// Fill opens the connection if it is closed and closes it again; each result set
			// becomes a table.
			objDataAdapter.Fill(ds);
			return ds;
		}
		#endregion
	}
}
