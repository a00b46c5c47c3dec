/*
 * Declares stored procedure access: CreateParameters builds an array of parameters, and
 * ExecProcedure takes that array and returns a DataSet.
 */
using System.Data;

namespace etier.db
{
	/// <summary>
	/// 数据库访问的高层接口（比ADODB高一层的接口）
	/// </summary>
	public interface IDBProcedure
	{
		IDataParameter[] CreateParameters(int nNum);

		DataSet ExecProcedure(string strProcedure,IDataParameter[] parameters);
	}
}
