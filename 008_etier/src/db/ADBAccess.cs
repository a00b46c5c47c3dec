/*
 * Serves as the shared base of the database accessors. Providers supply the command, connection
 * string, queries, transactions and parameters as overrides, while the transaction flag, the
 * connection test, the single-id lookup and the bulk import are built here on top of those
 * overrides. IsValid and ImportData both read HasTransaction, so they act differently while it is
 * true. ImportData touches the database only through CreateParameter and ExecNonQuery, so its
 * statements run on whatever connection and transaction the provider keeps.
 */
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;

namespace etier.db
{
	/// <summary>
	/// Base of the database accessors (MySqlAccess, SqlServerAccess, OleDBAccess, OdbcAccess,
	/// WebServiceAccess): each provider overrides the calls it makes itself; the transaction flag,
	/// the connection test, the single id and the import are shared here.
	/// </summary>
	public abstract class ADBAccess : IDBAccess
	{
		/// <summary>
		/// Backs HasTransaction; false until a caller or provider sets it.
		/// </summary>
		private bool _hastransaction = false;

		public abstract IDbCommand Command
		{
			get;
			set;
		}

		public abstract string ConnectionString
		{
			get;
			set;
		}

		#region 测试连接
		/// <summary>
		/// Opens and closes one connection with the current connection string.
		/// </summary>
		public virtual bool IsValid()
		{
			try
			{
				IDbCommand cmd = Command;
				// Inside a transaction the connection is only checked, not opened and closed,
				// since opening an open connection throws and closing it would cut off the
				// transaction's work.
				if (HasTransaction)
					return cmd.Connection.State == ConnectionState.Open;
				cmd.Connection.Open();
				cmd.Connection.Close();
				return true;
			}
			catch
			{
				// Any failure, such as a bad connection string or an unreachable server, reports
				// false instead of throwing.
				return false;
			}
		}

		public abstract bool IsConnectionOpen();
		#endregion

		#region 新得到唯一编码
		public abstract string[] GetNewIds(string strTable, int nNum);

		public virtual string GetNewId(string strTable)
		{
			// Asks the provider for one id; a null or empty answer gives null instead of an index
			// error.
			string[] ids = GetNewIds(strTable, 1);
			return (ids == null || ids.Length == 0) ? null : ids[0];
		}
		#endregion

		#region 执行非查询语句
		public abstract void ExecNonQuery(string strSql);
		public abstract void ExecNonQuery(string strSql, IDataParameter[] parameters);
		#endregion

		#region 执行查询
		public abstract object[] QueryOneRecord(string strSql);
		public abstract object[] QueryOneRecord(string strSql, IDataParameter[] parameters);
		public abstract DataView QueryDataView(string strSql, string strName);
		public abstract DataView QueryDataView(string strSql, IDataParameter[] parameters, string strName);
		public abstract DataView QueryFieldDataView(string strTable);
		#endregion

		#region 查询表，填充DataSet
		public abstract void FillDataSet(DataSet ds, string strSql, string strTableName);
		public abstract void FillDataSet(DataSet ds, string strSql, IDataParameter[] parameters, string strTableName);
		#endregion

		#region 事务
		public virtual bool HasTransaction
		{
			get
			{
				return _hastransaction;
			}
			set
			{
				_hastransaction = value;
			}
		}
		public abstract void BeginTransaction();
		public abstract void EndTransaction(bool bCommit);
		#endregion

		#region 创建参数
		public abstract IDataParameter CreateParameter(int nSize);
		#endregion

		#region 执行存储过程
		public abstract DataSet ExecProcedure(string strProcedure, IDataParameter[] parameters);
		#endregion

		#region 导入数据
		/// <summary>
		/// Writes the rows of dv into strTable: a row whose strKeyColumn value is already there
		/// is replaced, the others are added. Values go as parameters.
		/// </summary>
		public virtual void ImportData(string strTable, DataView dv, string strKeyColumn)
		{
			if (dv == null || dv.Count == 0)
				return;
			IDbCommand probe = Command;
			// OLE DB and ODBC bind parameters by position with ? marks, so every name is ? and the
			// order of the parameters must match the statement; other providers get named marks
			// such as @key and @p0.
			bool positional = probe is OleDbCommand || probe is OdbcCommand;
			DataColumnCollection columns = dv.Table.Columns;
			// Opens its own transaction only when none is open, so a caller's transaction is
			// neither committed nor rolled back here.
			bool bOwnTransaction = !HasTransaction;
			if (bOwnTransaction)
				BeginTransaction();
			try
			{
				foreach (DataRowView row in dv)
				{
					IDataParameter key = CreateParameter(0);
					key.ParameterName = positional ? "?" : "@key";
					key.Value = row[strKeyColumn];
					// Delete then insert gives replace-or-add: if dv holds two rows with the same
					// key, the second row deletes the first row's insert and wins.
					ExecNonQuery("delete from " + strTable + " where " + strKeyColumn + "=" + key.ParameterName, new IDataParameter[] { key });

					string names = "";
					string marks = "";
					IDataParameter[] pars = new IDataParameter[columns.Count];
					for (int i = 0; i < columns.Count; i++)
					{
						pars[i] = CreateParameter(0);
						pars[i].ParameterName = positional ? "?" : "@p" + i;
						pars[i].Value = row[i];
						names += (i > 0 ? "," : "") + columns[i].ColumnName;
						marks += (i > 0 ? "," : "") + pars[i].ParameterName;
					}
					// For columns a and b, a named provider runs insert into T (a,b) values
					// (@p0,@p1), while OLE DB runs values (?,?).
					ExecNonQuery("insert into " + strTable + " (" + names + ") values (" + marks + ")", pars);
				}
				if (bOwnTransaction)
					EndTransaction(true);
			}
			catch
			{
				if (bOwnTransaction)
					EndTransaction(false);
				// Rethrows after rolling back its own transaction, so the caller still sees the
				// failure.
				throw;
			}
		}
		#endregion
	}
}
