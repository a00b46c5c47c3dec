/*
 * Implements the ADBAccess data-access contract over ODBC with System.Data.Odbc, in the same shape
 * as the MySQL class. Every operation takes its command from the Command property. Outside a
 * transaction that property returns a new command on a new connection, which the method opens and
 * closes around one call. Between BeginTransaction and EndTransaction all calls share one stored
 * command bound to one open connection and OdbcTransaction, and the HasTransaction flag picks the
 * mode. Transactions here do not nest. GetNewIds uses the other methods to hand out prefixed,
 * zero-padded ids from the s_idgenerator table, binding the table name through positional ?
 * markers.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Text;

namespace etier.db
{
	/// <summary>
	/// OdbcAccess 的摘要说明。
	/// </summary>
	public class OdbcAccess:ADBAccess
	{
		#region 公共属性（继承于ADBAccess）
		/// <summary>
		/// Read whenever a connection is built, so set it before any query or BeginTransaction.
		/// </summary>
		private string connectionstring;
		/// <summary>
		/// 提供对DB控制命令的访问
		/// </summary>
		public override IDbCommand Command
			{
			get
				{
				// With no stored command each read yields a new closed connection that is not
				// kept, so methods read Command once into a local.
				if (command==null)
					{
					OdbcConnection connection = new OdbcConnection(connectionstring);
					OdbcCommand c = new OdbcCommand();
					c.Connection = connection;
					return c;
					}
				return command;
				}
			set
				{
				// Only an OdbcCommand or null may be assigned.
				command = (OdbcCommand) value;
				}
			}
		/// <summary>
		/// Set only while a transaction is open; EndTransaction tests this field directly.
		/// </summary>
		private OdbcCommand command = null;
		#endregion

		#region 构造（默认）
		/// <summary>
		/// 构造OdbcAccess对象
		/// </summary>
		public OdbcAccess()
		{
		}
		#endregion

		#region 公用方法（继承于ADBAccess）
		/// <summary>
		/// 设置连接字符串
		/// </summary>
		public override string ConnectionString
		{
			get
			{
				return connectionstring;
			}
			set
			{
				connectionstring = value;
			}
		}

		/// <summary>
		/// 获取自动编号
		/// </summary>
		/// <param name="strTable">表名(它将是下一个自动编号的前缀)</param>
		/// <param name="nNum">个数</param>
		/// <returns>编号数组</returns>
		public override string[] GetNewIds(string strTable,int nNum)
			{
			// Non-positive counts return null.
			if (nNum<=0) return null;
			// ODBC binds ? markers by position, so the one table-name parameter fills the one
			// marker.
			StringBuilder strSql = new StringBuilder("select shortname,length,currentcount,memo from s_idgenerator where tablename=?");
            // Row layout: [0] prefix, [1] digit width, [2] next counter value, [3] busy mark; null
            // means the table is not registered yet.
            object[] objs = QueryOneRecord(strSql.ToString(), TableNameParameters(strTable));
			if (objs==null)
				{
				string strNew = null;
				int nNewCnt = 0;
				try
					{
					// The guessed id column is the text after the first underscore plus "id":
					// "t_order" gives "orderid".
					int pos = strTable.IndexOf("_");
					if (pos>-1)
						{
						strNew = strTable.Substring(pos+1)+"id";
						}
					else
						{
						strNew = strTable+"id";
						}
					strSql = new StringBuilder("select max(cast({0} as int)) from {1}");
                    strSql.Replace("{0}", strNew);
                    strSql.Replace("{1}", strTable);
                    objs = QueryOneRecord(strSql.ToString());
					// A NULL max comes back as DBNull with empty text, which leaves the seed at 0;
					// a max of 9 seeds 10.
					if (objs!=null && objs[0]!=null && objs[0].ToString().Length>0)
						nNewCnt = int.Parse(objs[0].ToString())+1;
					}
				catch
					{
					// Reached when the guessed column or cast fails; the 1=2 query yields only the
					// schema, and the max is retried on the first column.
					try 
						{
						strSql = new StringBuilder("select * from {1} where 1=2");
                        strSql.Replace("{1}", strTable);
                        DataView dv = QueryDataView(strSql.ToString(),strTable);
						System.Type type = dv.Table.Columns[0].DataType;
						bool bInt = type.Equals(typeof(System.String));
						strSql = new StringBuilder("select max(cast({0} as int)) from {1}");
                        strSql.Replace("{0}", dv.Table.Columns[0].ColumnName);
                        strSql.Replace("{1}", strTable);
                        objs = QueryOneRecord(strSql.ToString());
						// Here the max is unboxed straight to int rather than parsed, so a value
						// of another type throws and lands in the catch below, seeding 0.
						if (objs!=null && objs[0]!=null && objs[0].ToString().Length>0)
							nNewCnt = (int)objs[0]+1;
						}
					catch
						{
						nNewCnt = 0;
						}
					}

				// Registers the table with an empty prefix, width 0 and the seed.
				strSql = new StringBuilder("insert into s_idgenerator (tablename,shortname,length,currentcount,memo) values (?,'',0,{1},'0')");
                strSql.Replace("{1}", nNewCnt.ToString());
                ExecNonQuery(strSql.ToString(), TableNameParameters(strTable));

                objs = new object[4];
				objs[0]="";
				objs[1]=0;
				objs[2]=nNewCnt;
				objs[3]="0";
				}
			int nTrys = 0;
			// Re-queries up to five times, with no delay, while another caller's mark is set.
			// strSql still holds the opening select, because a newly inserted row has mark '0' and
			// skips the loop.
			while (objs[3].Equals("1") && nTrys<5)
				{
				nTrys++;
				objs=QueryOneRecord(strSql.ToString(), TableNameParameters(strTable));
				}
			// Marks the row busy until the counter update below sets memo back to '0'. Inside a
			// transaction the mark locks the row until the transaction ends, so another caller
			// waits at its own mark and then reads the new counter.
			bool bOwnTransaction = !HasTransaction;
			// Joins a caller's open transaction; this check also matters because BeginTransaction
			// here throws when one is already open.
			if (bOwnTransaction) BeginTransaction();
			string strShortName;
			int nLength, nOldCnt;
			try
				{
				ExecNonQuery("update s_idgenerator set memo='1' where tablename=?", TableNameParameters(strTable));
				// Re-read after marking, because earlier values may be stale.
				objs = QueryOneRecord("select shortname,length,currentcount,memo from s_idgenerator where tablename=?", TableNameParameters(strTable));

				strShortName = (objs[0].ToString());
				nLength = int.Parse(objs[1].ToString());
				nOldCnt = int.Parse(objs[2].ToString());
				// From a counter of 5 with nNum 2 the stored value becomes 7, and this call hands
				// out 5 and 6.
				int nNewCnt2 = nOldCnt+nNum;
				strSql = new StringBuilder("update s_idgenerator set currentcount={0},memo='0' where tablename=?");
				strSql.Replace("{0}", nNewCnt2.ToString());
				ExecNonQuery(strSql.ToString(), TableNameParameters(strTable));
				if (bOwnTransaction) EndTransaction(true);
				}
			catch
				{
				// Only a transaction begun here is rolled back before the error is rethrown.
				if (bOwnTransaction) EndTransaction(false);
				throw;
				}

			// A width of 3 builds "000", which prints 5 as "005".
			string strFormat = "";
			int i;
			for(i=0; i<nLength; i++)
				{
				strFormat += "0";				
				}

			string[] strRet = new string[nNum];
			for(i=0; i<nNum; i++)
				{
				// Prefix "A", width 3, start 5 and nNum 2 give "A005" and "A006".
				strRet[i] = strShortName + (nOldCnt+i).ToString(strFormat);
				}
			return strRet;
			}

		/// <summary>
		/// 生成表名参数
		/// </summary>
		/// <param name="strTable">表名</param>
		/// <returns>参数数组</returns>
		private IDataParameter[] TableNameParameters(string strTable)
			{
			// ODBC matches by position, so the name does not affect binding; a null table binds as
			// an empty string.
			OdbcParameter p = new OdbcParameter("tablename", strTable==null ? "" : strTable);
			return new IDataParameter[]{p};
			}

		/// <summary>
		/// 数据库连接状态
		/// </summary>
		/// <returns>连接状态，布尔值。如果数据库连接已经打开，则返回true，否则返回false。</returns>
		public override bool IsConnectionOpen()
			{
			// True only while a transaction holds its connection open, because otherwise Command
			// builds a new closed one.
			OdbcCommand cmd = (OdbcCommand)Command;
			return (Command.Connection.State==System.Data.ConnectionState.Open);
			}

		/// <summary>
		/// 执行数据库命令（非返回集）
		/// </summary>
		/// <param name="strSql">数据库命令（例如isnert,delete,update等）</param>
		public override void ExecNonQuery(string strSql)
		{
			OdbcCommand cmd = (OdbcCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			try
				{
				// The shared connection stays open inside a transaction, so open and close happen
				// only outside one.
				if (!HasTransaction) cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				}
			catch(Exception ex)
				{
				// Rewrapped as a DBException carrying only the provider message.
				throw new DBException(ex.Message);
				}
			finally
				{
				if (!HasTransaction) cmd.Connection.Close();
				}
		}

		/// <summary>
		/// 执行数据库命令（非返回集）
		/// </summary>
		/// <param name="strSql">数据库命令（例如isnert,delete,update等）</param>
		/// <param name="parameters">SQL语句中的参数</param>
		public override void ExecNonQuery(string strSql,IDataParameter[] parameters)
		{
			OdbcCommand cmd = (OdbcCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			// The command is reused inside a transaction, so old parameters are removed first.
			cmd.Parameters.Clear();
			if (parameters!=null && parameters.Length>0)
				{
				foreach(IDataParameter p in parameters)
					{
					if (p==null)
						throw new DBException("不能有空参数！");
					// The cast runs before the try, so a foreign parameter type throws
					// InvalidCastException rather than DBException.
					OdbcParameter ora = (OdbcParameter)p;
					cmd.Parameters.Add(ora);
					}
				}

			try
				{
				if (!HasTransaction) cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				}
			catch(Exception ex)
				{
				throw new DBException(ex.Message);
				}
			finally
				{
				if (!HasTransaction) cmd.Connection.Close();
				}
		}

		/// <summary>
		/// 执行SQL语句
		/// </summary>
		/// <param name="strSql">SQL查询语句</param>
		/// <param name="strName">指明查询结果集在返回的DataSet中对应的表名</param>
		/// <returns>DataView，调用出错异常为null</returns>
		public override DataView QueryDataView(string strSql, string strName)
		{
            DataView dv = null;
			OdbcCommand cmd = (OdbcCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;

			try
				{
				// Fill opens a closed connection itself and closes it again; inside a transaction
				// it uses the shared one.
				OdbcDataAdapter da = new OdbcDataAdapter(cmd);
                DataTable dt = new DataTable(strName);
				da.Fill(dt);
				dv=new DataView(dt);
                }
			catch(Exception ex)
				{
				throw new DBException(ex.Message);
				}
			finally
				{
                if (!HasTransaction) cmd.Connection.Close();
				}
			return dv;
		}

		/// <summary>
		/// 执行SQL语句
		/// </summary>
		/// <param name="strSql">SQL查询语句</param>
		/// <param name="parameters">SQL语句中的参数</param>
		/// <param name="strName">指明查询结果集在返回的DataSet中对应的表名</param>
		/// <returns>DataView，调用出错异常为null</returns>
		public override DataView QueryDataView(string strSql,IDataParameter[] parameters,string strName)
		{
			DataView dv = null;
			OdbcCommand cmd = (OdbcCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;

			// Cleared and bound as in the parameterized ExecNonQuery.
			cmd.Parameters.Clear();
			if (parameters!=null && parameters.Length>0)
				{
				foreach(IDataParameter p in parameters)
					{
					if (p==null)
						throw new DBException("不能有空参数！");
					OdbcParameter ora = (OdbcParameter)p;
					cmd.Parameters.Add(ora);
					}
				}

			try
				{
				OdbcDataAdapter da = new OdbcDataAdapter(cmd);
				DataTable dt = new DataTable(strName);
				da.Fill(dt);
				dv=new DataView(dt);
				}
			catch(Exception ex)
				{
				throw new DBException(ex.Message);
				}
			finally
				{
				if (!HasTransaction) cmd.Connection.Close();
				}
			return dv;
		}

		/// <summary>
		/// 执行SQL语句
		/// </summary>
		/// <param name="strSql">SQL查询语句</param>
		/// <returns>object数组，数据库返回值为null时转化为object的null值。调用出错异常为null。不正确的SQL语句也会导致异常。</returns>
		/// <remarks>适合于执行返回行数为1的SQL语句，如果返回多行则取第一行</remarks>
		public override object[] QueryOneRecord(string strSql)
		{
			object[] oRet = null;
			OdbcCommand cmd = (OdbcCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			try
				{
				if (!HasTransaction) cmd.Connection.Open();
				// Only the first row is read, and the reader is closed with any remaining rows
				// unread.
				OdbcDataReader reader = cmd.ExecuteReader();
				if (reader.HasRows)
					{
					// No rows returns null, while SQL NULL columns in a row arrive as
					// DBNull.Value.
					oRet = new object[reader.FieldCount];
					if (reader.Read())
						{
						for(int i=0; i<reader.FieldCount; i++)
							{
							oRet[i]=reader.GetValue(i);
							}
						}
					}
				reader.Close();
				}
			catch(Exception ex)
				{
				throw new DBException(ex.Message);
				}
			finally
				{
				if (!HasTransaction) cmd.Connection.Close();
				}
			return oRet;
		}

		/// <summary>
		/// 执行SQL语句
		/// </summary>
		/// <param name="strSql">SQL查询语句</param>
		/// <param name="parameters">SQL语句中的参数</param>
		/// <returns>object数组，数据库返回值为null时转化为object的null值。调用出错异常为null。不正确的SQL语句也会导致异常。</returns>
		/// <remarks>适合于执行返回行数为1的SQL语句，如果返回多行则取第一行</remarks>
		public override object[] QueryOneRecord(string strSql,IDataParameter[] parameters)
			{
			object[] oRet = null;
			OdbcCommand cmd = (OdbcCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			cmd.Parameters.Clear();
			if (parameters!=null && parameters.Length>0)
				{
				foreach(IDataParameter p in parameters)
					{
					if (p==null)
						throw new DBException("不能有空参数！");
					OdbcParameter ora = (OdbcParameter)p;
					cmd.Parameters.Add(ora);
					}
				}

			try
				{
				if (!HasTransaction) cmd.Connection.Open();
				OdbcDataReader reader = cmd.ExecuteReader();
				if (reader.HasRows)
					{
					oRet = new object[reader.FieldCount];
					if (reader.Read())
						{
						for(int i=0; i<reader.FieldCount; i++)
							{
							oRet[i]=reader.GetValue(i);
							}
						}
					}
				reader.Close();
				}
			catch(Exception ex)
				{
				throw new DBException(ex.Message);
				}
			finally
				{
				if (!HasTransaction) cmd.Connection.Close();
				}
			return oRet;
			}

		/// <summary>
		/// 获取指定数据表中的字段信息
		/// </summary>
		/// <param name="strTable">表名称字符串</param>
		/// <returns>DataView。如果存在异常，则返回null。</returns>
		public override DataView QueryFieldDataView(string strTable)
		{
			if (strTable==null || strTable.Length==0)
				throw new DBException("表名不能为空！");
			DataView dv;
			// The name is spliced into the SQL unquoted.
			string strSql = "select * from " + strTable;
			OdbcCommand cmd = (OdbcCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			try
				{
				if (!HasTransaction) cmd.Connection.Open();
				OdbcDataReader reader = cmd.ExecuteReader();
				// The view holds GetSchemaTable's column description, one row per column, not
				// table data.
				dv = new DataView(reader.GetSchemaTable());
				}
			catch(Exception ex)
				{
				throw new DBException(ex.Message);
				}
			finally
				{
				if (!HasTransaction) cmd.Connection.Close();
				}
			return dv;
		}

		/// <summary>
		/// 填充DataSet
		/// </summary>
		/// <param name="ds">DataSet实例</param>
		/// <param name="strSql">用于填充DataSet的SQL语句</param>
		/// <param name="strTableName">DataSet中表的名称，如果为null或""，则取默认名"Table"</param>
		/// <remarks>保证DataSet的可用性，即保证其中包含有效的Tables！</remarks>
		public override void FillDataSet(DataSet ds,string strSql,string strTableName)
		{
			if (ds==null)
				throw new DBException("需要填充的DataSet不能为空！");
			OdbcCommand cmd = (OdbcCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			try
				{
				OdbcDataAdapter da = new OdbcDataAdapter(cmd);
				// The results land in ds under strTableName, or "Table" when none is given.
				da.Fill(ds,(strTableName==null || strTableName.Length==0) ? "Table" : strTableName);
				}
			catch(Exception ex)
				{
				throw new DBException(ex.Message);
				}
			finally
				{
				if (!HasTransaction) cmd.Connection.Close();
				}
			return;
		}

		/// <summary>
		/// 填充DataSet
		/// </summary>
		/// <param name="ds">DataSet实例</param>
		/// <param name="strSql">用于填充DataSet的SQL语句</param>
		/// <param name="parameters">SQL语句中的参数</param>
		/// <param name="strTableName">DataSet中表的名称，如果为null或""，则取默认名"Table"</param>
		/// <remarks>保证DataSet的可用性，即保证其中包含有效的Tables！</remarks>
		public override void FillDataSet(DataSet ds,string strSql,IDataParameter[] parameters,string strTableName)
		{
			if (ds==null)
				throw new DBException("需要填充的DataSet不能为空！");
			OdbcCommand cmd = (OdbcCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			cmd.Parameters.Clear();
			if (parameters!=null && parameters.Length>0)
				{
				foreach(IDataParameter p in parameters)
					{
					if (p==null)
						throw new DBException("不能有空参数！");
					OdbcParameter ora = (OdbcParameter)p;
					cmd.Parameters.Add(ora);
					}
				}

			try
				{
				OdbcDataAdapter da = new OdbcDataAdapter(cmd);
				da.Fill(ds,(strTableName==null || strTableName.Length==0) ? "Table" : strTableName);
				}
			catch(Exception ex)
				{
				throw new DBException(ex.Message);
				}
			finally
				{
				if (!HasTransaction) cmd.Connection.Close();
				}
			return;
		}

		/// <summary>
		/// 生成参数
		/// </summary>
		/// <param name="nSize">长度，大于0时设置参数长度</param>
		/// <returns>参数</returns>
		public override IDataParameter CreateParameter(int nSize)
		{
			// Negative sizes are accepted; only positive sizes set Size.
			OdbcParameter ora = new OdbcParameter();
			if (nSize>0) ora.Size = nSize;
			return ora;
		}

		/// <summary>
		/// 调用过程
		/// </summary>
		/// <param name="strProcedure">过程名称</param>
		/// <param name="parameters">参数</param>
		/// <returns>DataSet，不建议返回。调用出错异常为null</returns>
		public override DataSet ExecProcedure(string strProcedure,IDataParameter[] parameters)
		{
			DataSet ds = null;
			OdbcCommand cmd = (OdbcCommand)Command;
			cmd.CommandText = strProcedure;
			// strProcedure is sent as a procedure name, not as SQL text.
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Parameters.Clear();
			if (parameters!=null && parameters.Length>0)
				{
				foreach(IDataParameter p in parameters)
					{
					if (p==null)
						throw new DBException("不能有空参数！");
					OdbcParameter ora = (OdbcParameter)p;
					cmd.Parameters.Add(ora);
					}
				}

			try
				{
				OdbcDataAdapter da = new OdbcDataAdapter(cmd);
				ds = new DataSet();
				// Each result set becomes one table in the new DataSet.
				da.Fill(ds);
				}
			catch(Exception ex)
				{
				throw new DBException(ex.Message);
				}
			finally
				{
				if (!HasTransaction) cmd.Connection.Close();
				}
			return ds;
		}
		#endregion

		#region 事务（继承于ADBAccess）
		/// <summary>
		/// 开始事务
		/// </summary>
		public override void BeginTransaction()
		{
			// No nesting here: a begin while one is open throws, so callers must check
			// HasTransaction first.
			if (HasTransaction) throw new DBException("异常：有事务没有正常退出！");
			OdbcConnection conn = new OdbcConnection(connectionstring);
			OdbcTransaction trans;
			try
			{
				// On failure the connection is closed and the error rethrown, leaving state
				// unchanged.
				conn.Open();
				trans = conn.BeginTransaction();
			}
			catch
			{
				conn.Close();
				throw;
			}
			// Set only after the transaction exists; later calls share this command until
			// EndTransaction.
			HasTransaction = true;
			Command = new OdbcCommand();
			Command.Connection = conn;
			Command.Transaction = trans;						
		}

		/// <summary>
		/// 结束事务
		/// </summary>
		/// <param name="bCommit">提交(或回滚)标志。true――提交，false――回滚。</param>
		public override void EndTransaction(bool bCommit)
		{
			// With no stored command there is nothing to end, so an unmatched end returns quietly.
			if (command==null) return;
			try
				{
				if (!bCommit)
					Command.Transaction.Rollback();
				else
					Command.Transaction.Commit();
				}
			catch(Exception ex)
				{
				throw new DBException(ex.Message);
				}
			finally
				{
				// Runs even when commit or rollback fails, so the connection is released and the
				// instance always leaves transaction mode.
				Command.Connection.Close();
				Command=null;
				HasTransaction = false;
				}
		}
		#endregion
	}
}
