/*
 * Implements the SQL Server side of the ADBAccess data layer: each query or update method takes a
 * SqlCommand from the Command property, sets its text, type and parameters, runs it, and wraps any
 * failure in a DBException, usually after logging the SQL text. Outside a transaction, Command
 * hands out a fresh command on a new connection for every call, and each method opens and closes
 * that connection itself. BeginTransaction stores one command bound to an open connection and
 * transaction. While HasTransaction is true, methods reuse that command and leave its connection
 * open, and EndTransaction commits or rolls back once the nesting counter reaches the outermost
 * level.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace etier.db
{
	public class SqlServerAccess:ADBAccess
	{
		/// <summary>
		/// Connection string used both for the per-call connections that Command hands out and for
		/// the connection opened in BeginTransaction; nothing checks it for null before use.
		/// </summary>
		private string connectionstring;
        /// <summary>
        /// 该类唯一的命令变量
        /// </summary>
        private SqlCommand command = null;
        /// <summary>
        /// 当前数据库的命令属性，并返回该属性
        /// </summary>
        override public IDbCommand Command
        {
            // When no command is stored, each read builds a new SqlCommand with a 600-second
            // timeout on a new, unopened connection and does not keep it, so two reads return
            // different objects; that is why every method reads Command once into a local and
            // works only with that local.
            get
            {
                if (command == null)
                {
                    SqlConnection conn = new SqlConnection(connectionstring);
                    SqlCommand comm = new SqlCommand();
                    comm.Connection = conn;
                    comm.CommandTimeout = 600;
                    return comm;
                }
                else
                {
                    return command;
                }
            }
            set
            {
                // The cast throws InvalidCastException for anything but a SqlCommand; assigning
                // null, as EndTransaction does, puts the getter back into per-call mode.
                command = (SqlCommand)value;
            }
        }
        /// <summary>
        /// 处理SQL SERVER的数据连接类
        /// </summary>
		public SqlServerAccess()
		{
		}
        /// <summary>
        /// 当前数据库的连接字符串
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
        /// 获取给定表中新记录的id号数组
        /// </summary>
        /// <param name="strTable">表名</param>
        /// <param name="nNum">必须获取的记录id的个数</param>
        public override string[] GetNewIds(string strTable,int nNum)
        {
            // A count of zero or less yields null rather than an empty array.
            if(nNum <= 0)
                return null;
            object[] oNo;
            int curNo;
            // Only these two table names get a column name; for any other table an empty string is
            // passed to p_getnewid as @col.
            string strCol = "";
            if(strTable.ToLower() == "u_department")
                strCol = "deptid";
            else if(strTable.ToLower() == "u_systemparam")
                strCol = "paramid";
            try
            {
                IDataParameter[] idParams = new IDataParameter[]
                {
                    new SqlParameter("@table", strTable),
                    new SqlParameter("@num", nNum),
                    new SqlParameter("@col", strCol)
                };
                // QueryOneRecord opens and closes its own connection outside a transaction, or
                // runs on the current one inside it; the procedure's first column of the first row
                // must hold an int start number.
                oNo = QueryOneRecord("exec p_getnewid @table,@num,@col", idParams);
                // If the procedure returns no row, oNo is null and this line throws, and the catch
                // below turns that into a DBException; a non-int value also fails the cast.
                curNo = (int)oNo[0];
                string[] strNo = new string[nNum];
                // Ids are consecutive from the returned start: with curNo 100 and nNum 3 the
                // result is "100", "101", "102".
                for(int i=0;i<nNum;i++)
                {
                    strNo[i] = (curNo + i).ToString();
                }
                return strNo;
            }
            catch(Exception e)
            {
                throw new DBException("产生主键失败:"+e.Message);
            }
        }      
        /// <summary>
        /// 该数据库连接是否打开（true打开，false关闭）
        /// </summary>
        public override bool IsConnectionOpen()
        {
            // Outside a transaction Command returns a new, never-opened connection, so this is
            // true only while a transaction holds its open connection.
            SqlCommand comm = (SqlCommand)Command;
            return comm.Connection.State == ConnectionState.Open;
        }
        /// <summary>
        /// 改变列名
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="oldName">原名称</param>
        /// <param name="newName">现在的名称</param>
        public bool RenameColumn(string tableName,string oldName,string newName)
        {
            bool isSuccess = false;
            SqlCommand comm = (SqlCommand)Command;
            comm.Parameters.Clear();
            comm.CommandType = CommandType.StoredProcedure;
            comm.CommandText = "sp_rename";
            // sp_rename takes the column as table.[column]; with tableName "t" and oldName "a b"
            // the value is t.[a b].
            comm.Parameters.Add(new SqlParameter("@objname",SqlDbType.VarChar)).Value = tableName+".["+oldName+"]";
            comm.Parameters.Add(new SqlParameter("@newname",SqlDbType.VarChar)).Value = newName;
            comm.Parameters.Add(new SqlParameter("@objtype",SqlDbType.VarChar)).Value = "Column";            
            try
            {
                // Inside a transaction the connection is already open and shared, so it is neither
                // opened here nor closed in finally; the methods below follow the same rule.
                if(!HasTransaction)
                    comm.Connection.Open();
                comm.ExecuteNonQuery();
                // The method either returns true or throws; it never returns false.
                isSuccess = true;
            }
            catch(Exception e)
            {
                throw new DBException(e.Message);
            }
            finally
            {
                if(!HasTransaction)
                    comm.Connection.Close();
            }
            return isSuccess;
        }
        #region 实现ADBAccess类声明的方法区域
        /// <summary>
        /// 执行SQL语句(insert, update, delete)
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        public override void ExecNonQuery(string strSql)
        {
            SqlCommand comm = (SqlCommand)Command;   		
            comm.CommandText = strSql;
            comm.CommandType = System.Data.CommandType.Text;
            try
            {				
                if(!HasTransaction)
                    comm.Connection.Open();
                comm.ExecuteNonQuery();
            }
			catch(System.Exception e)
			{
                // The failing SQL text is logged before the error is rethrown as a DBException
                // that carries only the message, so the original stack is not kept.
                etier.business.Log.AddLog(strSql);
				throw new DBException(e.Message);
			}
            finally
            {
                if(!HasTransaction)
                    comm.Connection.Close();					
            }
        }
        /// <summary>
        /// 执行SQL语句 (insert, update, delete)，并为数据库的相应字段按顺序赋值
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="parameters">与该SQL串相对应的参数信息，各参数按顺序排列</param>
        public override void ExecNonQuery(string strSql, IDataParameter[] parameters)
        {
            SqlCommand comm = (SqlCommand)Command;
            comm.CommandText = strSql;
            comm.CommandType = System.Data.CommandType.Text;
            // Clearing first matters when the command is the stored transaction command, whose
            // parameters from an earlier call would otherwise still be attached.
            comm.Parameters.Clear();
            if(parameters != null && parameters.Length > 0)
            {
                foreach(IDataParameter param_curr in parameters)
                {
                    // These checks and casts run before the try block. A null entry raises a
                    // DBException and a non-SqlParameter raises InvalidCastException, neither is
                    // logged, and the connection has not been touched yet.
                    if (param_curr == null)
                        throw new DBException("不能有空参数！");
                    SqlParameter curparam = (SqlParameter)param_curr;
                    comm.Parameters.Add(curparam);
                }
            }					        	
            try
            {				
                if(!HasTransaction)
                    comm.Connection.Open();
                comm.ExecuteNonQuery();                
            }		
			catch(System.Exception e)
			{
                etier.business.Log.AddLog(strSql);
				throw new DBException(e.Message);
			}
            finally
            {
                if(!HasTransaction)
                    comm.Connection.Close();					
            } 
        }
        /// <summary>
        /// 从数据库中查询数据，并返回一个DATAVIEW对象
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="strName">返回DATAVIEW对象中表的名称</param>
        /// <returns>查询结果</returns>
        public override DataView QueryDataView(string strSql,string strName)
        {
            DataView dv = null;
            SqlCommand comm = (SqlCommand)Command;
            comm.CommandText = strSql;
            comm.CommandType = System.Data.CommandType.Text;
            try
            {                
                // SqlDataAdapter.Fill opens a closed connection itself and closes it again, so no
                // explicit Open is needed here; within a transaction the connection is already
                // open and stays open.
                SqlDataAdapter adapter = new SqlDataAdapter(comm);
                // strName becomes the DataTable's TableName, which callers can read as
                // dv.Table.TableName.
                DataTable table = new DataTable(strName);
                adapter.Fill(table);
                dv = new DataView(table);
            }
			catch(System.Exception e)
			{
                etier.business.Log.AddLog(strSql);
                throw new DBException(e.Message);
			}
            finally
            {
                if(!HasTransaction)
                    comm.Connection.Close();					
            } 
            return dv;		      
        }
        /// <summary>
        /// 从数据库中查询数据，并返回一个DATAVIEW对象，并为数据库的相应字段按顺序赋值
        /// </summary>
        /// <param name="strSql">有参数的SQL语句</param>
        /// <param name="parameters">与该SQL串中对应的参数信息，各参数按顺序排列</param>
        /// <param name="strName">返回DATAVIEW对象中表的名称</param>
        /// <returns>查询结果</returns>
        public override DataView QueryDataView(string strSql,IDataParameter[] parameters,string strName)
        {
            DataView dv = null;
            SqlCommand comm = (SqlCommand)Command;
            comm.CommandText = strSql;
            comm.CommandType = System.Data.CommandType.Text;
            comm.Parameters.Clear();
            if(parameters != null && parameters.Length > 0)
            {
                foreach(IDataParameter param_curr in parameters)
                {
                    if (param_curr == null)
                        throw new DBException("不能有空参数！");
                    SqlParameter curparam = (SqlParameter)param_curr;
                    comm.Parameters.Add(curparam);
                }
            }
            try
            {                
                SqlDataAdapter adapter = new SqlDataAdapter(comm);
                DataTable table = new DataTable(strName);
                adapter.Fill(table);
                dv = new DataView(table);
            }
			catch(System.Exception e)
			{
                etier.business.Log.AddLog(strSql);
				throw new DBException(e.Message);
			}	
            finally
            {
                if(!HasTransaction)
                    comm.Connection.Close();					
            } 
            return dv;		      
        }
        /// <summary>
        /// 返回该SQL串查询的第一行(如果有的话)
        /// </summary>
        /// <param name="strSql">SQL串</param>
        /// <returns>该查询的结果集第一行</returns>
        public override object[] QueryOneRecord(string strSql)
        {
            object[] objs = null;
            SqlCommand comm = (SqlCommand)Command;
            comm.CommandText = strSql;
            comm.CommandType = System.Data.CommandType.Text;
            try
            {                
                if(!HasTransaction)
                    comm.Connection.Open();
                SqlDataReader reader = comm.ExecuteReader(CommandBehavior.SingleRow);
                // With no rows the result stays null; with rows, the array has one slot per
                // column, filled from the first row only, as SingleRow requests.
                if (reader.HasRows)
                {
                    objs = new object[reader.FieldCount];
                    if (reader.Read())
                    {
                        for (int j = 0; j < reader.FieldCount; j++)
                            objs[j] = reader.GetValue(j);
                    }
                }
                // Closing the reader frees the connection for the next command, which matters when
                // the transaction connection is reused.
                reader.Close();
            }
			catch(System.Exception e)
			{
                etier.business.Log.AddLog(strSql);
				// Unlike most methods here, this one uses the exception's full ToString, stack
				// included, as the DBException message.
				throw new DBException(e.ToString());
			}
            finally
            {
                if(!HasTransaction)
                    comm.Connection.Close();					
            } 
            return objs;
        }
        /// <summary>
        /// 返回该SQL串查询的第一行(如果有的话)
        /// </summary>
        /// <param name="strSql">有参数的SQL串</param>
        /// <param name="parameters">与该SQL串中对应的参数信息，各参数按顺序排列</param>
        /// <returns>该查询的结果集第一行</returns>
        public override object[] QueryOneRecord(string strSql,IDataParameter[] parameters)
        {
            object[] objs = null;
            SqlCommand comm = (SqlCommand)Command;
            comm.CommandText = strSql;
            comm.CommandType = System.Data.CommandType.Text;
            comm.Parameters.Clear();
            if(parameters != null && parameters.Length > 0)
            {
                foreach(IDataParameter param_curr in parameters)
                {
                    if (param_curr == null)
                        throw new DBException("不能有空参数！");
                    SqlParameter curparam = (SqlParameter)param_curr;
                    comm.Parameters.Add(curparam);
                }
            }
            try
            {                
                if(!HasTransaction)
                    comm.Connection.Open();
                SqlDataReader reader = comm.ExecuteReader(CommandBehavior.SingleRow);
                if (reader.HasRows)
                {
                    objs = new object[reader.FieldCount];
                    if (reader.Read())
                    {
                        for (int j = 0; j < reader.FieldCount; j++)
                            objs[j] = reader.GetValue(j);
                    }
                }
                reader.Close();
            }
			catch(System.Exception e)
			{
                etier.business.Log.AddLog(strSql);
				throw new DBException(e.ToString());
			}
            finally
            {
                if(!HasTransaction)
                    comm.Connection.Close();					
            } 
            return objs;
        }
        /// <summary>
        /// 查询数据库中某张表的字段属性
        /// </summary>
        /// <param name="strTable">数据库中的表名</param>
        public override DataView QueryFieldDataView(string strTable)
        {
            if(strTable == null || strTable.Length == 0)
                throw new DBException("表名不能为空！");
            DataView dv;
            // The table name never enters the SQL text directly. PARSENAME splits @table into up
            // to four parts, QUOTENAME brackets each part, and ISNULL drops absent parts, so
            // "dbo.users" becomes select * from [dbo].[users], run through sp_executesql.
            string sql = "DECLARE @sql nvarchar(max) = N'select * from '"
                + " + ISNULL(QUOTENAME(PARSENAME(@table,4)) + N'.', N'')"
                + " + ISNULL(QUOTENAME(PARSENAME(@table,3)) + N'.', N'')"
                + " + ISNULL(QUOTENAME(PARSENAME(@table,2)) + N'.', N'')"
                + " + QUOTENAME(PARSENAME(@table,1));"
                + " EXEC sp_executesql @sql;";
            SqlCommand comm = (SqlCommand)Command;
            comm.CommandText = sql;
            comm.CommandType = System.Data.CommandType.Text;
            comm.Parameters.Clear();
            comm.Parameters.Add(new SqlParameter("@table", SqlDbType.NVarChar, 4000)).Value = strTable;
            try
            {				
                if(!HasTransaction)
                    comm.Connection.Open();
                SqlDataReader reader = comm.ExecuteReader();
                // GetSchemaTable returns one row per result column with that column's metadata,
                // such as name, type and size, and this view exposes those rows; the table's data
                // rows are never read.
                dv = new DataView(reader.GetSchemaTable());
                reader.Close();
            }
			catch(System.Exception e)
			{
				// Failures here are rethrown without being logged.
				throw new DBException(e.Message);
			}
            finally
            {
                if(!HasTransaction)
                    comm.Connection.Close();					
            } 
            return dv;        
        }
        /// <summary>
        /// 将查询出来的数据填充到一个DataSet中
        /// </summary>
        /// <param name="ds">需要填充的DataSet</param>
        /// <param name="strSql">SQL串</param>
        /// <param name="strTableName">需要填充的记录集名</param>
        public override void FillDataSet(DataSet ds,string strSql,string strTableName)
        {
            if (ds==null)
                throw new DBException("需要填充的DataSet不能为空！");
            SqlCommand comm = (SqlCommand)Command;
            comm.CommandText = strSql;
            comm.CommandType = System.Data.CommandType.Text;
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(comm);
                // Fill adds the rows to the table named strTableName in ds and creates that table
                // if ds lacks one.
                adapter.Fill(ds,strTableName);
            }
			catch(System.Exception e)
			{
                etier.business.Log.AddLog(strSql);
				throw new DBException(e.Message);
			}
            finally
            {
                if(!HasTransaction)
                    comm.Connection.Close();					
            } 
        }
        /// <summary>
        /// 类似已经存在的FillDataSet(DataSet ds,string strSql,string strTableName),但允许命令带参数
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="strSql">操作的SQL串</param>
        /// <param name="parameters">命令带的参数集合</param>
        /// <param name="strTableName">与ds中数据表相映射的表名</param>
        public override void FillDataSet(DataSet ds,string strSql,IDataParameter[] parameters,string strTableName)
        {
            if (ds == null)
                throw new DBException("需要填充的DataSet不能为空！");
            SqlCommand comm = (SqlCommand)Command;
            comm.CommandText = strSql;
            comm.CommandType = System.Data.CommandType.Text;
            comm.Parameters.Clear();
            if(parameters != null && parameters.Length > 0)
            {
                foreach(IDataParameter param_curr in parameters)
                {
                    if (param_curr == null)
                        throw new DBException("不能有空参数！");
                    SqlParameter curparam = (SqlParameter)param_curr;
                    comm.Parameters.Add(curparam);
                }
            }
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(comm);
                adapter.Fill(ds,strTableName);
            }
			catch(System.Exception e)
			{
                etier.business.Log.AddLog(strSql);
				throw new DBException(e.Message);
			}
            finally
            {
                if(!HasTransaction)
                    comm.Connection.Close();					
            } 
        }
        /// <summary>
        /// 根据服务器端连接类型不同创建相应的参数
        /// 创建参数
        /// </summary>
        /// <param name="nSize">字符串最大长度</param>
        /// <returns>IDataParameter类型的参数</returns>
		public override IDataParameter CreateParameter(int nSize)
		{			
			SqlParameter parameter = new SqlParameter();
            // A size of zero or less leaves Size at its default; name, type, direction and value
            // are left for the caller to set.
            if (nSize > 0)
                parameter.Size = nSize;
			return parameter;			
		}
        /// <summary>
        /// 执行一个存储过程
        /// </summary>
        /// <param name="strProcedure">存储过程名</param>
        /// <param name="parameters">存储过程参数</param>
        /// <returns>返回DataSet，往往存储过程以如果是以SELECT结尾的话，返回就不为空；结果集以数字索引该记录集的下标</returns>
        public override DataSet ExecProcedure(string strProcedure, IDataParameter[] parameters)
        {
            DataSet ds = null;
            SqlCommand comm = (SqlCommand)Command;
            comm.CommandText = strProcedure;
            comm.CommandType = CommandType.StoredProcedure;
            comm.Parameters.Clear();                                                
            try
            {
                SqlDataAdapter da = new SqlDataAdapter(comm);
                // A null parameters array throws inside the try and comes back as a DBException,
                // whereas the other methods accept null parameters.
                for(int i=0;i<parameters.Length;i++)
                {
                    if (parameters[i] == null)
                        throw new DBException("存储过程不能有空参数！");
                    SqlParameter sqlParam = (SqlParameter)parameters[i];
                    da.SelectCommand.Parameters.Add(sqlParam);
                }                
                ds = new DataSet();
                // Fill adds one table per result set, named Table, Table1 and so on, so callers
                // reach them by position as ds.Tables[0], ds.Tables[1].
                da.Fill(ds);
            }	
            catch(System.Exception e)
            {
                // A failed procedure inside a transaction ends the whole transaction at once. The
                // counter and flag are reset and all the work is rolled back, so a later
                // EndTransaction finds no transaction and returns without acting.
                if(HasTransaction)
                {
                    _TransactionCount = 0;
                    HasTransaction = false;
                    if(comm.Connection.State == ConnectionState.Open)
                        comm.Transaction.Rollback();
                }
                throw new DBException(e.Message);
            } 
            finally
            {
                // Because the catch may have just cleared HasTransaction, this also closes the
                // transaction's connection after a failure.
                if (!HasTransaction)
                    if (comm.Connection.State == ConnectionState.Open)
                        comm.Connection.Close();
            }			
            return ds;	       
        }
        #endregion
		//用于判断事物数目
		private int _TransactionCount = 0;
        /// <summary>
        /// 开始一个事务
        /// </summary>
		public override void BeginTransaction()
		{
			//如果已经开启了一个事务,则将事务计数器加1,并返回
			if (HasTransaction)
			{
				// Nested calls only increment the counter; they share the outer connection and
				// transaction, so nothing is committed until the outermost EndTransaction.
				_TransactionCount++;
				return;
			}	
            //开始事务
			SqlConnection Thisconnection = new SqlConnection(connectionstring);
			SqlTransaction Thistransaction;
			try
			{
				// If opening the connection or starting the transaction fails, the new connection
				// is closed and the original exception rethrown, leaving HasTransaction and the
				// counter unchanged.
				Thisconnection.Open();
				Thistransaction = Thisconnection.BeginTransaction();
			}
			catch
			{
				Thisconnection.Close();
				throw;
			}
			//重置数据库访问状态		
			HasTransaction = true;
			_TransactionCount = 1;
            // Setting Command stores this command, so every method gets the same command, open
            // connection and transaction until EndTransaction sets it back to null.
            Command = new SqlCommand();
			Command.Connection = Thisconnection;
			Command.Transaction = Thistransaction; 
		}
        /// <summary>
        /// 结束事务
        /// </summary>
        /// <param name="bCommit">是否执行事务(true执行false回滚)</param>
        public override void EndTransaction(bool bCommit)
        {              
            //如果没有处于事务状态，就不用进行事物处理了，直接退出函数。
            if(HasTransaction == false)
            {		
                // Calling this with no open transaction does nothing except reset the counter.
                _TransactionCount = 0;
                return;
            }				
            // The outermost level (count 1) finishes the transaction; deeper levels only count
            // down.
            if(_TransactionCount <= 1)
            {
                try
                {
                    _TransactionCount = 0;
                    // The flag and counter are cleared before the commit or rollback, so the
                    // object leaves transaction mode even if those calls throw.
                    HasTransaction = false;//事务计数器归0表示没有处于事物处理状态了。
                    if(bCommit == false)  //事物不提交，全部回滚
                    {
                        if(Command.Connection.State == ConnectionState.Open)
                            Command.Transaction.Rollback();
                    }
                    else   //事物提交
                    {
                        // A closed connection here means an inner EndTransaction(false) already
                        // rolled back; after Begin, Begin, End(false), End(true), the last call
                        // throws a DBException instead of committing.
                        if(Command.Connection.State == ConnectionState.Open)
                            Command.Transaction.Commit();
                        else
                            throw new DBException("事务已被内层回滚，无法提交！");
                    }
                }
                catch(Exception e)
                {
                    throw new DBException(e.Message);
                }
                finally
                {
                    if(Command.Connection.State == ConnectionState.Open)
                        Command.Connection.Close();
                    // Clearing the stored command makes the Command getter go back to creating a
                    // fresh command for each call.
                    Command = null;
                }
            }
            else 
            {
                try
                {
                    // An inner commit only decrements the counter. An inner rollback undoes all
                    // the outer transaction's work at once and closes its connection, while
                    // HasTransaction stays true until the outermost call.
                    _TransactionCount--;
                    if(bCommit == false) 
                    {
                        if(Command.Connection.State == ConnectionState.Open)
                        {
                            Command.Transaction.Rollback();
                            Command.Connection.Close();
                        }
                    } 						
                }
                catch(Exception e)
                {
                    throw new DBException(e.Message);
                }
            }
        }
	}
}
