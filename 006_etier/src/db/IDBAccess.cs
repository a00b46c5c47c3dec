/*
 * Declares a database access layer over ADO.NET types. SQL text goes in, and results come back as
 * a DataView, a DataSet or an object array. It also covers new id generation per table, explicit
 * begin and end of transactions, and stored procedure calls that take IDataParameter arrays.
 */
using System.Data;

namespace etier.db
{
	/// <summary>
	/// 数据库访问的高层接口（比ADODB高一层的接口）
	/// </summary>
	public interface IDBAccess
	{
		IDbCommand Command{get;set;}
		string ConnectionString { get; set; }

		bool IsValid();

		string[] GetNewIds(string strTable,int nNum);

		string GetNewId(string strTable);

		void ExecNonQuery(string strSql);

		object[] QueryOneRecord(string strSql);

		DataView QueryDataView(string strSql,string strName);

		DataView QueryFieldDataView(string strTable);

		void FillDataSet(DataSet ds,string strSql,string strTableName);

		void BeginTransaction();

		void EndTransaction(bool bCommit);

		IDataParameter CreateParameter(int nSize);

		DataSet ExecProcedure(string strProcedure,IDataParameter[] parameters);

		void ImportData(string strTable,DataView dv,string strKeyColumn);
	}
}
