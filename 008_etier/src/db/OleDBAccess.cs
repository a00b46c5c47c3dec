/*
 * Runs SQL statements, queries, stored procedures and transactions against an OLE DB connection,
 * and hands out numbered codes per table from the s_idgenerator table. The shared state is the
 * command field, together with the HasTransaction flag from the base class. Outside a transaction,
 * each operation reads Command, gets a fresh command on its own closed connection, and opens and
 * closes that connection around the work. BeginTransaction instead stores one command bound to an
 * open connection and transaction, and every call reuses it until EndTransaction. GetNewIds is
 * built from QueryOneRecord, ExecNonQuery and the transaction methods.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;

namespace etier.db
{
	/// <summary>
	/// OleDBAccess 的摘要说明。
	/// </summary>
	public class OleDBAccess : ADBAccess
	{
		public OleDBAccess()
		{
		}
		
		#region 属性和成员
		///<summary>OleDbCommand对象</summary>
		public override IDbCommand Command
		{
			get
			{
				// Outside a transaction the field is null, so each read builds a new command on a
				// new, unopened connection from the current connection string; two reads return
				// two different objects.
				if(command == null)
				{
					OleDbConnection objConnection = new OleDbConnection(connectionstring);
					OleDbCommand objCommand = new OleDbCommand();
					objCommand.Connection = objConnection;
					return objCommand;
				}
				else
				{
					return command;
				}
			}
			set
			{
				// The cast means only an OleDbCommand or null can be assigned; any other
				// IDbCommand throws InvalidCastException.
				command = (OleDbCommand)value;
			}
		}
		/// <summary>
		/// Non-null only between BeginTransaction and EndTransaction.
		/// </summary>
		private OleDbCommand command = null;

		///<summary>数据库连接字符串</summary>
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
		/// Must be set before any query or BeginTransaction, because each of them builds its
		/// connection from it.
		/// </summary>
		private string connectionstring;		

		#endregion

		#region 数据方法
		/// <summary>
		/// 根据表名获取指定数量的编码
		/// </summary>
		/// <param name="strTable"></param>
		/// <param name="nNum"></param>
		/// <returns></returns>
		public override string[] GetNewIds(string strTable,int nNum)
		{
            // A zero or negative count returns null without touching the database.
            if (nNum <= 0) 
            {
				return null;
			}

			//表名作为字符串值时转义单引号
			string strTableValue = strTable == null ? null : strTable.Replace("'", "''");

			StringBuilder sql = new StringBuilder("select shortname,length,currentcount,memo from s_idgenerator where tablename='{0}'");

			//得到基本生成规则
			sql.Replace("{0}",strTableValue);
			// A null result means the table has no generator row yet, which sends control into the
			// setup branch below.
			object[] objInfo = QueryOneRecord(sql.ToString());
            
			if(objInfo == null) 
			{				
				string strColumn = null;
				int initid		= 0;
				try
				{
					// The code column is derived from the text after the first underscore:
					// "t_user" gives "userid", "user" gives "userid", and "a_b_c" gives "b_cid".
					int n = strTable.IndexOf("_");
					//得到编码列名
					if(n > -1)
					{
						strColumn = strTable.Substring(n+1) + "id";
					}
					else
					{
						strColumn = strTable + "id";
					}
					
					//从编码表中读取最大编码
					sql = new StringBuilder("select max(cast({0} as int)) from {1}");
					sql.Replace("{0}",strColumn);
					sql.Replace("{1}",strTable);
					// The first code follows the existing maximum: a maximum of 41 gives 42. An
					// empty table yields DBNull, whose text is empty, so initid stays 0.
					objInfo=QueryOneRecord(sql.ToString());
					if(objInfo!=null && objInfo[0] != null && objInfo[0].ToString().Length > 0)
						initid = int.Parse(objInfo[0].ToString()) + 1;
				} 
				catch 
				{
					//若失败则重新得到列名称及最大Id初始值
					try
					{
						// This runs when the derived column fails. The "1=2" query returns no rows
						// but does carry the schema, so the table's first column is used instead.
						sql = new StringBuilder("select * from {1} where 1=2");
						sql.Replace("{1}",strTable);
						DataView dv=QueryDataView(sql.ToString(),strTable);
						sql = new StringBuilder("select max(cast({0} as int)) from {1}");
						sql.Replace("{0}",dv.Table.Columns[0].ColumnName);
						sql.Replace("{1}",strTable);

						objInfo=QueryOneRecord(sql.ToString());
						if(objInfo!=null && objInfo[0] != null && objInfo[0].ToString().Length > 0)
							initid = (int)objInfo[0]+1;
					}
					catch
					{
						initid = 0;
					}
				}

				// Registers the table with an empty prefix, zero pad width, a count of initid and
				// a flag of "0".
				sql = new StringBuilder("insert into s_idgenerator (tablename,shortname,length,currentcount,memo) values ('{0}','',0,{1},'0')");
				sql.Replace("{0}",strTableValue);
				sql.Replace("{1}",initid.ToString());
				ExecNonQuery(sql.ToString());
                               
				// Mirrors the inserted row, so the flag check below sees "0".
				objInfo=new object[4];
				objInfo[0]="";
				objInfo[1]=0;
				objInfo[2]=initid;
				objInfo[3]="0";
			}
			int n1 = 0;
			// Re-runs the statement held in sql at most five times while the flag reads "1", then
			// continues whatever the flag says.
			while (objInfo[3].Equals("1") && n1 <5 ) 
			{//重新取
				n1++;
				objInfo = QueryOneRecord(sql.ToString());
			}
			
			// The row is flagged as busy before the new count is read and written, and is cleared
			// back to "0" by the update below. Inside a transaction the flag locks the row until
			// the transaction ends, so another caller waits at its own flag and then reads the
			// new count.
			bool bOwnTransaction = !HasTransaction;
			// Joins a caller's open transaction if there is one; otherwise opens its own and
			// commits or rolls it back here.
			if(bOwnTransaction)
			{
				BeginTransaction();
			}
			string strShortName;
			int nZeroNum, nCurrentCount;
			try
			{
				ExecNonQuery("update s_idgenerator set memo='1' where tablename='" + strTableValue + "'");
				// The read comes after setting the flag and inside the same transaction, so the
				// count used is the one current when the flag was taken.
				objInfo = QueryOneRecord("select shortname,length,currentcount,memo from s_idgenerator where tablename='" + strTableValue + "'");
			
				strShortName = objInfo[0].ToString();
				nZeroNum = int.Parse(objInfo[1].ToString());
				nCurrentCount = int.Parse(objInfo[2].ToString());
				
				int countData = nCurrentCount + nNum; //最终的计数结果
			
				//得到Update的SQL
				sql = new StringBuilder("update s_idgenerator set currentcount={0},memo='0' where tablename='{1}'");
				sql.Replace("{0}",countData.ToString());
				sql.Replace("{1}",strTableValue);
				ExecNonQuery(sql.ToString());
				if(bOwnTransaction)
				{
					EndTransaction(true);
				}
			}
			catch
			{
				if(bOwnTransaction)
				{
					EndTransaction(false);
				}
				// After the rollback the exception propagates, and no codes are built.
				throw;
			}
			
			//字符转换
			string strFormat="";
			// The pad width becomes a custom format of that many zeros, e.g. 4 gives "0000". With
			// a width of 0 the format is empty and numbers print unpadded.
			for(int i=0;i<nZeroNum;i++) 
			{
				strFormat += "0";
			}
			//格式转换
			string[] IDs = new string[nNum];
			for( int j=0;j<nNum;j++ ) 
			{
				// Codes start at the stored count itself. Prefix "AB", width 4, count 7 and nNum 3
				// give AB0007, AB0008 and AB0009, store 10, and the next call starts at AB0010.
				IDs[j] = strShortName + (nCurrentCount+j).ToString(strFormat);
			}

			return IDs;//供以后生成
		}

		/// <summary>
		/// 判断Connection是否打开
		/// </summary>
		/// <returns></returns>
		public override bool IsConnectionOpen()
		{
			OleDbCommand cmd = (OleDbCommand)Command;
			// Outside a transaction Command returns a new, unopened connection, so this reports
			// true only while a transaction holds its connection.
			return cmd.Connection.State == System.Data.ConnectionState.Open;
		}
		
		/// <summary>
		/// 执行无返回值的SQL
		/// </summary>
		/// <param name="strSql"></param>
		public override void ExecNonQuery(string strSql) 
		{
			OleDbCommand objCommand = (OleDbCommand)Command;
			objCommand.CommandText = strSql;
			objCommand.CommandType = CommandType.Text;
			try 
			{
				// Inside a transaction the connection is already open and owned by
				// BeginTransaction, so it is neither opened nor closed here.
				if(!HasTransaction)
				{
					objCommand.Connection.Open();
				}
				objCommand.ExecuteNonQuery();
			} 
			catch(Exception e) 
			{
				// Any failure is rethrown as a DBException carrying only the message; the finally
				// block still closes a non-transaction connection.
				throw new DBException(e.Message);
			} 
			finally 
			{
				if(!HasTransaction)
				{
					objCommand.Connection.Close();
				}
			}
		}
		
		/// <summary>
		/// 执行无返回值的SQL参数化查询
		/// </summary>
		/// <param name="strSql">有参数的SQL语句</param>
		/// <param name="parameters">参数数组</param>
		public override void ExecNonQuery(string strSql, IDataParameter[] parameters) 
		{
			OleDbCommand objCommand = (OleDbCommand)Command;
			objCommand.CommandText = strSql;
			objCommand.CommandType = CommandType.Text;
			// Clearing keeps a reused transaction command from carrying earlier parameters. OLE DB
			// binds parameters by position, so the array order must match the placeholders.
			objCommand.Parameters.Clear();

			//添加参数到命令对象的参数集中
			if(parameters!=null&&parameters.Length>0)
			{
				foreach(IDataParameter param in parameters)
				{
					if(param == null)
					{
						// A null entry aborts before execution. The cast runs outside the try, so
						// a non-OLE DB parameter throws InvalidCastException unwrapped.
						throw new DBException("不能有空参数！");
					}
					OleDbParameter p = (OleDbParameter)param;
					objCommand.Parameters.Add(p);
				}
			}

			try 
			{				
				if(!HasTransaction)
				{
					objCommand.Connection.Open();
				}
				objCommand.ExecuteNonQuery();
			} 
			catch(Exception e) 
			{
				throw new DBException(e.Message);
			} 
			finally 
			{
				if(!HasTransaction)
				{
					objCommand.Connection.Close();
				}
			}
		}
		
		/// <summary>
		/// 查询并返回DataView
		/// </summary>
		/// <param name="strSql">查询字符串</param>
		/// <returns>DataView</returns>
		public override DataView QueryDataView(string strSql,string strName) 
		{
			DataView dv = null;
			OleDbCommand objCommand = (OleDbCommand)Command;
			objCommand.CommandText = strSql;
			objCommand.CommandType = CommandType.Text;
			try 
			{
				// There is no explicit Open: Fill opens a closed connection and closes it again,
				// and inside a transaction it uses the open one.
				OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(objCommand);
				// strName becomes the name of the returned table.
				DataTable objDataTable = new DataTable(strName);
				objDataAdapter.Fill(objDataTable);
				dv = new DataView(objDataTable);
			} 
			catch(Exception e) 
			{
				throw new DBException(e.Message);	
						
			} 
			finally 
			{
				if(!HasTransaction)
				{
					objCommand.Connection.Close();
				}
			}
			return dv;
		}

		/// <summary>
		/// 使用参数传递的查询，并返回DataView
		/// </summary>
		/// <param name="strSql"></param>
		/// <param name="parameters"></param>
		/// <param name="strName"></param>
		/// <returns></returns>
		public override DataView QueryDataView(string strSql, IDataParameter[] parameters, string strName)
		{
			DataView dv = null;
			OleDbCommand objCommand = (OleDbCommand)Command;
			objCommand.CommandText = strSql;
			objCommand.CommandType = CommandType.Text;
			objCommand.Parameters.Clear();

			//添加参数到命令对象的参数集中
			if(parameters!=null&&parameters.Length>0)
			{
				foreach(IDataParameter param in parameters)
				{
					if(param == null)
					{
						throw new DBException("不能有空参数！");
					}
					OleDbParameter p = (OleDbParameter)param;
					objCommand.Parameters.Add(p);
				}
			}
			try 
			{
				OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(objCommand);
				DataTable objDataTable = new DataTable(strName);
				objDataAdapter.Fill(objDataTable);
				dv = new DataView(objDataTable);
			} 
			catch(Exception e) 
			{
				throw new DBException(e.Message);	
						
			} 
			finally 
			{
				if(!HasTransaction)
				{
					objCommand.Connection.Close();
				}
			}
			return dv;
		}
		
		/// <summary>
		///  返回一条记录
		/// </summary>
		/// <param name="strSql"></param>
		/// <returns></returns>
		public override object[] QueryOneRecord(string strSql)
		{
			if(strSql == null || strSql.Length == 0)
			{
				return null;
			}
			// When the text contains no "FROM" in any case, " from s_idgenerator" is appended, so
			// "select 1" runs against that table. A column name containing FROM also counts as a
			// match.
			if(strSql.ToUpper().IndexOf("FROM") < 0)
			{
				strSql += " from s_idgenerator";
			}

			object[] record = null;
			OleDbCommand objCommand = (OleDbCommand)Command;
			objCommand.CommandText = strSql;
			objCommand.CommandType = CommandType.Text;
			try 
			{	
				if(!HasTransaction)
				{
					objCommand.Connection.Open();
				}
				OleDbDataReader objDataReader = objCommand.ExecuteReader();
				// No rows gives null. Otherwise the array is sized to the column count and filled
				// from the first row only.
				if(objDataReader.HasRows)
				{
					record = new object[objDataReader.FieldCount];
					if(objDataReader.Read())
					{
 
						for(int i=0;i<objDataReader.FieldCount;i++)
						{
							record[i] = objDataReader.GetValue(i);
						}
					}
				}
				objDataReader.Close();

			} 
			catch(Exception e) 
			{
				// Unlike the other methods, this passes e.ToString(), so the stack trace goes into
				// the DBException message.
				throw new DBException(e.ToString());
						
			} 
			finally 
			{
				if(!HasTransaction)
				{
					objCommand.Connection.Close();
				}
			}
			return record;
		}

		/// <summary>
		/// 传参数返回一条记录
		/// </summary>
		/// <param name="strSql"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public override object[] QueryOneRecord(string strSql, IDataParameter[] parameters)
		{
			if(strSql == null || strSql.Length == 0)
			{
				return null;
			}
			// Same FROM rule as the unparameterized overload.
			if(strSql.ToUpper().IndexOf("FROM") < 0)
			{
				strSql += " from s_idgenerator";
			}

			object[] record = null;
			OleDbCommand objCommand = (OleDbCommand)Command;
			objCommand.CommandText = strSql;
			objCommand.CommandType = CommandType.Text;
			objCommand.Parameters.Clear();

			//添加参数到命令对象的参数集中
			if(parameters!=null&&parameters.Length>0)
			{
				foreach(IDataParameter param in parameters)
				{
					if(param == null)
					{
						throw new DBException("不能有空参数！");
					}
					OleDbParameter p = (OleDbParameter)param;
					objCommand.Parameters.Add(p);
				}
			}
			try 
			{				
				if(!HasTransaction)
				{
					objCommand.Connection.Open();
				}
				OleDbDataReader objDataReader = objCommand.ExecuteReader();
				if(objDataReader.HasRows)
				{
					record = new object[objDataReader.FieldCount];
					if(objDataReader.Read())
					{
 
						for(int i=0;i<objDataReader.FieldCount;i++)
						{
							record[i] = objDataReader.GetValue(i);
						}
					}
				}
				objDataReader.Close();

			} 
			catch(Exception e) 
			{
				throw new DBException(e.ToString());
						
			} 
			finally 
			{
				if(!HasTransaction)
				{
					objCommand.Connection.Close();
				}
			}
			return record;
		}
		
		/// <summary>
		/// 根据列名创建数据视图
		/// </summary>
		/// <param name="strTable">表格名</param>
		/// <returns>DataView</returns>
		public override DataView QueryFieldDataView(string strTable) 
		{
			// A null or empty name throws before any database access.
			if(strTable == null || strTable.Length == 0) 
			{
				throw new DBException("表名不能为空！");
			}
			DataView dv;
			string strSql = "select * from " + strTable;
			OleDbCommand objCommand = (OleDbCommand)Command;
			objCommand.CommandText = strSql;
			objCommand.CommandType = CommandType.Text;
			try 
			{
				
				if(!HasTransaction)
				{
					objCommand.Connection.Open();
				}
				OleDbDataReader objDataReader = objCommand.ExecuteReader();
				// The schema table has one row per column, describing its name, type and size; no
				// data rows are read.
				dv = new DataView(objDataReader.GetSchemaTable());
			} 
			catch(Exception e) 
			{
				throw new DBException(e.Message);
						
			} 
			finally 
			{
				if(!HasTransaction)
				{
					objCommand.Connection.Close();
				}
			}
			return dv;
		}
		
		/// <summary>
		/// 执行查询并填充OleDbDataSet
		/// </summary>
		/// <param name="strSql">查询语句</param>
		/// <param name="ds">OleDbDataSet</param>
		public override void FillDataSet(DataSet ds, string strSql, string strTableName) 
		{
			if(ds == null)
			{
				throw new DBException("需要填充的DataSet不能为空！");
			}
			
			OleDbCommand objCommand = (OleDbCommand)Command;
			objCommand.CommandText = strSql;
			objCommand.CommandType = CommandType.Text;
			try 
			{
				OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(objCommand);
				// Rows go into the DataSet table named strTableName, which is created if absent;
				// rows are added to an existing table of that name.
				objDataAdapter.Fill(ds,strTableName);
			} 
			catch(Exception e) 
			{
				throw new DBException(e.Message);
						
			} 
			finally 
			{
				if(!HasTransaction)
				{
					objCommand.Connection.Close();
				}
			}
		}

		/// <summary>
		/// 执行传入参数的查询并填充DataSet
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="strSql"></param>
		/// <param name="parameters"></param>
		/// <param name="strTableName"></param>
		public override void FillDataSet(DataSet ds, string strSql, IDataParameter[] parameters, string strTableName)
		{
			if(ds == null)
			{
				throw new DBException("需要填充的DataSet不能为空！");
			}
			
			OleDbCommand objCommand = (OleDbCommand)Command;
			objCommand.CommandText = strSql;
			objCommand.CommandType = CommandType.Text;
			objCommand.Parameters.Clear();
			//添加参数到命令对象的参数集中
			if(parameters!=null&&parameters.Length>0)
			{
				foreach(IDataParameter param in parameters)
				{
					if(param == null)
					{
						throw new DBException("不能有空参数！");
					}
					OleDbParameter p = (OleDbParameter)param;
					objCommand.Parameters.Add(p);
				}
			}
			try 
			{
				OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(objCommand);
				objDataAdapter.Fill(ds,strTableName);
			} 
			catch(Exception e) 
			{
				throw new DBException(e.Message);
						
			} 
			finally 
			{
				if(!HasTransaction)
				{
					objCommand.Connection.Close();
				}
			}
		}

		/// <summary>
		/// 创建OleDbParameter对象
		/// </summary>
		/// <param name="nSize">对象长度</param>
		/// <returns>OleDbParameter</returns>
		public override IDataParameter CreateParameter(int nSize) 
		{
			OleDbParameter objParameter = new OleDbParameter();
			// A zero or negative size leaves the provider's default.
			if(nSize > 0)
				objParameter.Size = nSize;
			return objParameter;
		}
		
		/// <summary>
		/// 执行存储过程并返回DataSet
		/// </summary>
		/// <param name="strProcedure">存储过程名称</param>
		/// <param name="parameters">存储过程参数</param>
		/// <returns>DataSet</returns>
		public override DataSet ExecProcedure(string strProcedure, IDataParameter[] parameters) 
		{
			DataSet ds = null;
			OleDbCommand objCommand = (OleDbCommand)Command;
			objCommand.CommandText = strProcedure;
			// For a stored procedure the command text is the procedure name.
			objCommand.CommandType = CommandType.StoredProcedure;
			objCommand.Parameters.Clear();
			try 
			{
				OleDbDataAdapter objDataAdapter = new OleDbDataAdapter(objCommand);
				// A null parameters array fails here inside the try, so it reaches the caller as a
				// DBException.
				for(int i=0;i<parameters.Length;i++)
				{
					if(parameters[i] == null)
					{
						throw new DBException("存储过程不能有空参数！");
					}
					OleDbParameter p = (OleDbParameter)parameters[i];
					objDataAdapter.SelectCommand.Parameters.Add(p);
				}
				ds = new DataSet();
				// Each result set the procedure returns becomes a table in ds.
				objDataAdapter.Fill(ds);
			} 
			catch(Exception e) 
			{
				throw new DBException(e.Message);
			} 
			finally 
			{
				if(!HasTransaction)
				{
					objCommand.Connection.Close();
				}
			}
			return ds;
		}
		#endregion

		#region 事务方法
		/// <summary>
		/// 启动事务
		/// </summary>
		public override void BeginTransaction()
		{
			// Transactions cannot nest; a second Begin before End throws.
			if(HasTransaction) 
			{
				throw new DBException("异常：有事务没有正常退出！");
			}
			OleDbConnection connection = new OleDbConnection(connectionstring);
			OleDbTransaction transaction;
			try
			{
				// If opening fails, the connection is closed and the original exception rethrown,
				// and HasTransaction stays false.
				connection.Open();
				transaction = connection.BeginTransaction();
			}
			catch
			{
				connection.Close();
				throw;
			}
			// The flag is set only after the transaction exists. The setter stores the command in
			// the field, so every later call reuses this connection.
			HasTransaction = true ;
			Command = new OleDbCommand();
			Command.Connection = connection;
			Command.Transaction = transaction;
		}
		
		/// <summary>
		/// 结束事务
		/// </summary>
		/// <param name="bCommit">true:提交事务</param>
		public override void EndTransaction(bool bCommit)
		{
			// With no transaction command there is nothing to end, so this returns silently.
			if(command == null)
			{
				return;
			}
			try 
			{
				if(!bCommit) 
				{
					Command.Transaction.Rollback();
				} 
				else 
				{
					Command.Transaction.Commit();
				}
			} 
			catch(Exception e) 
			{
				throw new DBException(e.Message);
			} 
			finally 
			{
				// Runs even if commit or rollback throws, so the object always returns to
				// non-transaction mode and a new BeginTransaction is allowed.
				Command.Connection.Close() ;
				Command = null ;
				HasTransaction = false ;
			}
		}

		#endregion
	}
}
