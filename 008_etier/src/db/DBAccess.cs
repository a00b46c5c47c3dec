/*
 * Declares the database access contract: IDBAccess covers connection checks, id generation, plain
 * and parameterised commands and queries, DataSet filling, transactions, stored procedures and
 * bulk import, while IDBProcedure and IDBTransaction carve out two smaller roles.
 */
using System.Data; 

namespace etier.db
{
	public interface IDBAccess
	{
		IDbCommand Command
		{
			get;
			set;
		}
		string ConnectionString
		{
			get;
			set;
		}

		#region 测试连接
		bool IsValid();
		bool IsConnectionOpen();
		#endregion

		#region 新得到唯一编码
		/// <summary>
		/// GetNewIds takes a count and returns an array, GetNewId returns one string; both are
		/// scoped by table name.
		/// </summary>
		string[] GetNewIds(string strTable, int nNum);
		string GetNewId(string strTable);
		#endregion

		#region 执行非查询语句
		void ExecNonQuery(string strSql);
		void ExecNonQuery(string strSql, IDataParameter[] parameters);
		#endregion

		#region 执行查询
		object[] QueryOneRecord(string strSql);
		object[] QueryOneRecord(string strSql, IDataParameter[] parameters);
		DataView QueryDataView(string strSql, string strName);
		DataView QueryDataView(string strSql, IDataParameter[] parameters, string strName);
		DataView QueryFieldDataView(string strTable);
		#endregion

		#region 查询表，填充DataSet
		void FillDataSet(DataSet ds, string strSql, string strTableName);
		void FillDataSet(DataSet ds, string strSql, IDataParameter[] parameters, string strTableName);
		#endregion

		#region 事务
		bool HasTransaction
		{
			get;
			set;
		}
		/// <summary>
		/// IDBTransaction also declares BeginTransaction(), so one public method satisfies both
		/// interfaces, but its EndTransaction() has no bool, so a class implementing both needs
		/// both overloads.
		/// </summary>
		void BeginTransaction();
		void EndTransaction(bool bCommit);
		#endregion

		#region 创建参数
		IDataParameter CreateParameter(int nSize);
		#endregion

		#region 执行存储过程
		/// <summary>
		/// Same signature as IDBProcedure.ExecProcedure, so one method serves both interfaces.
		/// </summary>
		DataSet ExecProcedure(string strProcedure, IDataParameter[] parameters);
		#endregion

		#region 导入数据
		void ImportData(string strTable, DataView dv, string strKeyColumn);
		#endregion
	}

	public interface IDBProcedure
	{
		IDataParameter[] CreateParameters(int nNum);
		DataSet ExecProcedure(string strProcedure, IDataParameter[] parameters);
	}

	public interface IDBTransaction
	{
		void BeginTransaction();
		void EndTransaction();
	}
}
