/*
 * Implements the ADBAccess data-access contract over MySQL through MySql.Data. It covers plain and
 * parameterized SQL, single-row queries, schema lookups, DataSet fills, stored procedures,
 * transactions and generated ids. Every operation takes its command from the Command property.
 * Outside a transaction that property hands out a new command on a new connection, which the
 * method opens and closes around one call. Inside a transaction all calls share one stored command
 * bound to one open connection and MySqlTransaction; the HasTransaction flag picks the mode, and
 * _TransactionCount lets begin/end pairs nest. GetNewIds builds on the other methods to hand out
 * prefixed, zero-padded ids kept in the s_idgenerator table.
 */
using System;
using System.Data;

using System.Data.Odbc;
using System.Text;
using MySql.Data.MySqlClient;

namespace etier.db
	{
	/// <summary>
	/// All calls on one instance share the stored command and the nesting counter.
	/// </summary>
	public class MySqlAccess : ADBAccess
		{
		#region 公共属性（继承于ADBAccess）
		/// <summary>
		/// Read each time a connection is built, so it must be set before the first query or
		/// BeginTransaction; a later change affects only connections created afterwards.
		/// </summary>
		private string connectionstring;
		/// <summary>
		/// 提供对DB控制命令的访问
		/// </summary>
		public override IDbCommand Command
			{
			get
				{
				// With no stored command each read returns a fresh, unopened connection that is
				// not kept, so every method reads Command once into a local and opens, uses and
				// closes that same object.
				if (command==null)
					{
					MySql.Data.MySqlClient.MySqlConnection connection = new MySql.Data.MySqlClient.MySqlConnection(connectionstring);
					MySql.Data.MySqlClient.MySqlCommand c = new MySql.Data.MySqlClient.MySqlCommand();
					c.Connection = connection;
					return c;
					}
				return command;
				}
			set
				{
				// Only a MySqlCommand or null may be assigned; null sends the getter back to
				// building throwaway commands.
				command = (MySql.Data.MySqlClient.MySqlCommand)value;
				}
			}
		/// <summary>
		/// Non-null only between BeginTransaction and the outermost EndTransaction; it carries the
		/// shared connection and transaction.
		/// </summary>
		private MySqlCommand command = null;
		#endregion

		/// <summary>
		/// Nesting depth: 1 after the outermost begin, one more per inner begin, back to 0 when the
		/// outermost end runs.
		/// </summary>
		private int _TransactionCount = 0;

		#region 构造（默认）
		/// <summary>
		/// 构造MySqlAccess对象
		/// </summary>
		public MySqlAccess()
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
			// Zero or negative counts return null rather than an empty array.
			if (nNum<=0) return null;
			StringBuilder strSql = new StringBuilder("select shortname,length,currentcount,memo from s_idgenerator where tablename=@tablename");
            // Row layout fixed by the select: [0] prefix, [1] digit width, [2] next counter value,
            // [3] busy mark '1' or '0'; null means the table has no row yet.
            object[] objs = QueryOneRecord(strSql.ToString(), TableNameParameters(strTable));
			if (objs==null)
				{
				string strNew = null;
				int nNewCnt = 0;
				try
					{
					// Guesses the id column from the table name as the text after the first
					// underscore plus "id", so "t_user" becomes "userid" and "user" also becomes
					// "userid".
					int pos = strTable.IndexOf("_");
					if (pos>-1)
						{
						strNew = strTable.Substring(pos+1)+"id";
						}
					else
						{
						strNew = strTable+"id";
						}
					// Table and column names cannot be bound as parameters, so they are spliced
					// into the text; the seed is one past the highest existing id.
					strSql = new StringBuilder("select max(cast({0} as int)) from {1}");
                    strSql.Replace("{0}", strNew);
                    strSql.Replace("{1}", strTable);
                    objs = QueryOneRecord(strSql.ToString());
					// An empty table gives a NULL max, read as DBNull whose text is empty, so the
					// seed stays 0; a max of 41 seeds 42.
					if (objs!=null && objs[0]!=null && objs[0].ToString().Length>0)
						nNewCnt = int.Parse(objs[0].ToString())+1;
					}
				catch
					{
					// Reached when the guessed column or the cast fails: the 1=2 query returns
					// only the schema, and the max is retried on the table's first column.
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
						if (objs!=null && objs[0]!=null && objs[0].ToString().Length>0)
							nNewCnt = int.Parse(objs[0].ToString())+1;
						}
					catch
						{
						// Any failure here seeds the counter at 0 instead of aborting the call.
						nNewCnt = 0;
						}
					}

				// Registers the table with an empty prefix, width 0 and the seed, so later calls
				// take the existing-row path.
				strSql = new StringBuilder("insert into s_idgenerator (tablename,shortname,length,currentcount,memo) values (@tablename,'',0,{1},'0')");
                strSql.Replace("{1}", nNewCnt.ToString());
                ExecNonQuery(strSql.ToString(), TableNameParameters(strTable));

                // Mirrors the inserted row so the code below sees the same layout as a fetched
                // one, with the mark clear.
                objs = new object[4];
				objs[0]="";
				objs[1]=0;
				objs[2]=nNewCnt;
				objs[3]="0";
				}
			// Re-queries up to five times, with no delay, while another caller's mark is set, then
			// goes on either way. strSql still holds the opening select here, because a newly
			// inserted row has mark '0' and skips the loop.
			int nTrys = 0;
			while (objs[3].Equals("1") && nTrys<5)
				{
				nTrys++;
				objs=QueryOneRecord(strSql.ToString(), TableNameParameters(strTable));
				}
			// Marks the row as in use before the counter is read and advanced. Inside a
			// transaction the mark locks the row until the counter update below clears the mark
			// and the transaction ends, so another caller waits at its own mark and then reads
			// the new counter.
			bool bOwnTransaction = !HasTransaction;
			// Joins a caller's open transaction, so the counter change commits or rolls back with
			// the caller's work; otherwise it begins and ends its own.
			if (bOwnTransaction) BeginTransaction();
			string strShortName;
			int nLength, nOldCnt;
			try
				{
				ExecNonQuery("update s_idgenerator set memo='1' where tablename=@tablename", TableNameParameters(strTable));
				// Re-read after marking, because values fetched before the mark may be stale.
				objs = QueryOneRecord("select shortname,length,currentcount,memo from s_idgenerator where tablename=@tablename", TableNameParameters(strTable));

				strShortName = (objs[0].ToString());
				nLength = int.Parse(objs[1].ToString());
				nOldCnt = int.Parse(objs[2].ToString());
				// The counter advances by the whole batch: from 17 with nNum 3 it becomes 20, and
				// this call hands out 17, 18 and 19.
				int nNewCnt2 = nOldCnt+nNum;
				strSql = new StringBuilder("update s_idgenerator set currentcount={0},memo='0' where tablename=@tablename");
				strSql.Replace("{0}", nNewCnt2.ToString());
				ExecNonQuery(strSql.ToString(), TableNameParameters(strTable));
				if (bOwnTransaction) EndTransaction(true);
				}
			catch
				{
				// Only a transaction begun here is rolled back; a caller's transaction is left for
				// the caller, and the error is rethrown unchanged.
				if (bOwnTransaction) EndTransaction(false);
				throw;
				}

			// Builds a numeric format of nLength zeros: width 4 prints 17 as "0017", and width 0
			// gives an empty format that prints the plain number.
			string strFormat = "";
			int i;
			for(i=0; i<nLength; i++)
				{
				strFormat += "0";				
				}

			string[] strRet = new string[nNum];
			for(i=0; i<nNum; i++)
				{
				// Prefix "U", width 4, start 17 and nNum 3 give "U0017", "U0018", "U0019"; numbers
				// wider than the width are not cut.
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
			// A null table name binds as an empty string.
			MySqlParameter p = new MySqlParameter("@tablename", strTable==null ? "" : strTable);
			return new IDataParameter[]{p};
			}

		/// <summary>
		/// 数据库连接状态
		/// </summary>
		/// <returns>连接状态，布尔值。如果数据库连接已经打开，则返回true，否则返回false。</returns>
		public override bool IsConnectionOpen()
			{
			// Because Command builds a new closed connection when no transaction is open, this is
			// true only while a transaction holds its connection open.
			MySqlCommand cmd = (MySqlCommand)Command;
            return (Command.Connection.State == ConnectionState.Open);
			}

		/// <summary>
		/// 执行数据库命令（非返回集）
		/// </summary>
		/// <param name="strSql">数据库命令（例如isnert,delete,update等）</param>
		public override void ExecNonQuery(string strSql)
			{
			MySqlCommand cmd = (MySqlCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			try
				{
				// Inside a transaction the shared connection is already open and must stay open,
				// so open and close happen only outside one.
				if (!HasTransaction) cmd.Connection.Open();
                cmd.ExecuteNonQuery();
				}
			catch(Exception ex)
				{
				// The provider error is rewrapped as a DBException carrying only its message.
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
		/// <remarks>适用于传二进制参数值</remarks>
		public override void ExecNonQuery(string strSql,IDataParameter[] parameters)
			{
			MySqlCommand cmd = (MySqlCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			// Inside a transaction the same command is reused, so earlier parameters must be
			// removed first.
			cmd.Parameters.Clear();
			if (parameters!=null && parameters.Length>0)
				{
				foreach(IDataParameter p in parameters)
					{
					if (p==null)
						throw new DBException("不能有空参数！");
					// The cast runs before the try, so a parameter from another provider surfaces
					// as InvalidCastException, not DBException.
					MySql.Data.MySqlClient.MySqlParameter ora = (MySql.Data.MySqlClient.MySqlParameter)p;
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
			MySqlCommand cmd = (MySqlCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;

			try
				{
                // No explicit Open: Fill opens a closed connection itself and closes it again, and
                // inside a transaction it uses the shared open one.
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                // The table is named strName and the returned view wraps it directly.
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
			MySqlCommand cmd = (MySqlCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;

			// Cleared and bound the same way as in the parameterized ExecNonQuery.
			cmd.Parameters.Clear();
			if (parameters!=null && parameters.Length>0)
				{
				foreach(IDataParameter p in parameters)
					{
					if (p==null)
						throw new DBException("不能有空参数！");
					MySql.Data.MySqlClient.MySqlParameter ora = (MySql.Data.MySqlClient.MySqlParameter)p;
					cmd.Parameters.Add(ora);
					}
				}
			
			try
				{
				MySqlDataAdapter da = new MySqlDataAdapter(cmd);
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
			MySqlCommand cmd = (MySqlCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			try
				{
				if (!HasTransaction) cmd.Connection.Open();
                // SingleRow asks the provider for just the first row, matching the one-record
                // contract.
                MySqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
				if (reader.HasRows)
					{
					// The array exists only when rows come back, so no rows returns null, while
					// SQL NULL columns in a row arrive as DBNull.Value.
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
				// Here the full exception text, stack included, becomes the DBException message.
				throw new DBException(ex.ToString());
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
			MySqlCommand cmd = (MySqlCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			cmd.Parameters.Clear();
			if (parameters!=null && parameters.Length>0)
				{
				foreach(IDataParameter p in parameters)
					{
					if (p==null)
						throw new DBException("不能有空参数！");
					MySql.Data.MySqlClient.MySqlParameter ora = (MySql.Data.MySqlClient.MySqlParameter)p;
					cmd.Parameters.Add(ora);
					}
				}
			
			try
				{
				if (!HasTransaction) cmd.Connection.Open();
                MySqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SingleRow);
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
				throw new DBException(ex.ToString());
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
			// The name is spliced into the SQL unquoted, so it must be a plain table name.
			if (strTable==null || strTable.Length==0)
				throw new DBException("表名不能为空！");
			DataView dv=null;
			string strSql = "select * from " + strTable;
			MySqlCommand cmd = (MySqlCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			try
				{
				if (!HasTransaction) cmd.Connection.Open();
                MySqlDataReader reader = cmd.ExecuteReader();
				// GetSchemaTable gives one row per result column, and that description is what the
				// view exposes; no data rows are read.
				dv = new DataView(reader.GetSchemaTable());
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
			MySqlCommand cmd = (MySqlCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			try
				{
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                // The results land in ds as a table named strTableName, or "Table" when none is
                // given.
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
			MySqlCommand cmd = (MySqlCommand)Command;
			cmd.CommandText = strSql;
			cmd.CommandType = System.Data.CommandType.Text;
			cmd.Parameters.Clear();
			if (parameters!=null && parameters.Length>0)
				{
				foreach(IDataParameter p in parameters)
					{
					if (p==null)
						throw new DBException("不能有空参数！");
					MySql.Data.MySqlClient.MySqlParameter ora = (MySql.Data.MySqlClient.MySqlParameter)p;
					cmd.Parameters.Add(ora);
					}
				}

			try
				{
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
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
		/// <param name="nSize">长度，小于0或数据不成立时返回null</param>
		/// <returns>参数，出错返回null</returns>
		public override IDataParameter CreateParameter(int nSize)
			{
			// Negative sizes return null; 0 keeps the provider's default size, and any positive
			// value sets Size.
			if (nSize<0) 
				return null;
            MySql.Data.MySqlClient.MySqlParameter ora = new MySql.Data.MySqlClient.MySqlParameter();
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
			MySqlCommand cmd = (MySqlCommand)Command;
			cmd.CommandText = strProcedure;
			// strProcedure is sent as a procedure name, not as SQL text.
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Parameters.Clear();
			if (parameters!=null && parameters.Length>0)
				{
				foreach(IDataParameter p in parameters)
					{
					if (p==null)
						throw new DBException("存储过程不能有空参数！");
					MySql.Data.MySqlClient.MySqlParameter ora = (MySql.Data.MySqlClient.MySqlParameter)p;
					cmd.Parameters.Add(ora);
					}
				}

			try
				{
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                ds = new DataSet();
				// Each result set of the procedure becomes one table in the new DataSet.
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
			// An inner begin only deepens the count; it shares the open transaction and opens
			// nothing new.
			if (HasTransaction)
				{
				_TransactionCount=_TransactionCount+1;
				return;
				}
            MySqlConnection conn = new MySqlConnection(connectionstring);
            MySqlTransaction trans;
			try
				{
				// If opening or starting fails, the connection is closed and the error rethrown
				// with no state changed.
				conn.Open();
				trans = conn.BeginTransaction();
				}
			catch
				{
				conn.Close();
				throw;
				}
			// State is set only after the transaction exists, so a failed begin leaves
			// HasTransaction false.
			HasTransaction = true;
			_TransactionCount =1;
			// Every later call reads this stored command, with its connection and transaction,
			// until the outermost end clears it.
			Command = new MySqlCommand();
			Command.Connection = conn;
			Command.Transaction = trans;						
			}

		/// <summary>
		/// 结束事务
		/// </summary>
		/// <param name="bCommit">提交(或回滚)标志。true――提交，false――回滚。</param>
		public override void EndTransaction(bool bCommit)
			{
			// An end with no open transaction only resets the count.
			if (!HasTransaction)
				{
				_TransactionCount=0;
				return;
				}
			// An inner commit only decrements the count. An inner rollback undoes the whole shared
			// transaction and closes the connection, so a later outer EndTransaction(true) finds
			// it closed and throws.
			if (_TransactionCount>1)
				{
				try
					{
					_TransactionCount=_TransactionCount-1;
					if (!bCommit)
						{
						if (Command.Connection.State==ConnectionState.Open)
							{
							Command.Transaction.Rollback();
							Command.Connection.Close();
							}
						}
					}
				catch(Exception ex)
					{
					throw new DBException(ex.Message);
					}
				return;
				}
			try
				{
				// Flags are cleared before committing, so even a failed end leaves the instance
				// out of transaction mode.
				_TransactionCount=0;
				HasTransaction = false;
				if (!bCommit)
                    {
                    if (Command.Connection.State == ConnectionState.Open)
                        Command.Transaction.Rollback();
                    }
                else
                    {
                    // A connection closed by an inner rollback cannot commit, and the outer commit
                    // reports that as a DBException.
                    if (Command.Connection.State == ConnectionState.Open)
                        Command.Transaction.Commit();
                    else
                        throw new DBException("事务已被内层回滚，无法提交！");
                    }
                    
				}
			catch(Exception ex)
				{
				throw new DBException(ex.Message);
				}
			finally
				{
                // Always releases the connection and drops the command, so Command goes back to
                // building throwaway commands.
                if (Command.Connection.State == ConnectionState.Open)
                    Command.Connection.Close();
                Command=null;
				}
			}
		#endregion
		}
	}
