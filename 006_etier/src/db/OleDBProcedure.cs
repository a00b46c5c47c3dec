/*
 * Runs an OLE DB stored procedure on a command the caller assigns through Command, and returns its
 * results in a new DataSet. CreateParameters only allocates empty slots, which must be filled
 * before ExecProcedure, because null entries are rejected there.
 */
using System.Data;
using System.Data.OleDb;
using System.Data.Common;

namespace etier.db
{
	/// <summary>
	/// 处理OleDb的存储过程需要实现的接口
	/// </summary>
	public class OleDBProcedure:IDBProcedure
	{
		private OleDbCommand myCommand = null; 
		public OleDbCommand Command
		{
			get{ return myCommand;}
			set{myCommand = value;}
		}

		public OleDBProcedure()
		{}
		
		/// <summary>
		/// 获取指定数量的参数
		/// </summary>
		public IDataParameter[] CreateParameters(int nNum)
		{
			// Zero or negative counts return null, while a count of 3 gives an array of three null
			// entries.
			if(nNum<=0)
				return null;
			OleDbParameter[] parameters = new OleDbParameter[nNum];
			return parameters;
		}

		/// <summary>
		/// 执行存储过程
		/// </summary>
		/// <param name="strProcedure">存储过程名</param>
		/// <param name="parameters">IDataParameter数组，一一对应存储过程中的参数，要求类型为OleDbParameter，如果是IO参数则其名字必须与存储过程的参数一致，如果是O参数，其名字也要与获取返回结果的过程名一致</param>
		/// <returns>一个数据集，结果通过该数据集的内容获得，如果是IO参数则通过与参数名配对的方式可以获得输出参数的值，如果是O参数则在这个数据集中通过其名称作为表名就可以得到结果，也就是用dataset.Tables[strOName]获得结果集，具体情况参见存储过程的实现</returns>
		public DataSet ExecProcedure(string strProcedure, IDataParameter[] parameters)
		{
			if(this.Command == null)
				throw (new DBException("请初始化存储过程的命令类！"));

			DataSet ds = null;
			OleDbDataAdapter da = new OleDbDataAdapter(this.Command);
			da.SelectCommand.CommandText = strProcedure;
			da.SelectCommand.CommandType = CommandType.StoredProcedure;
			// The command is reused, so the parameters of an earlier call are cleared first.
			da.SelectCommand.Parameters.Clear();
			// A null array is allowed and runs the procedure with no parameters. Errors from Fill
			// reach the caller unwrapped.
			for(int i=0;parameters!=null && i<parameters.Length;i++)
			{
				if(parameters[i]==null)
					throw (new DBException("存储过程不能有空参数！"));
				OleDbParameter parameter=(OleDbParameter)parameters[i];
				da.SelectCommand.Parameters.Add(parameter);
			}
						
			ds = new DataSet();
			da.Fill(ds);
			return ds;
		}
	}
}
