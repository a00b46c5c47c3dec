/*
 * Runs SQL text, queries, schema lookups, column renames and stored procedures against SQL Server,
 * and rethrows failures from these operations as DBException. Outside a transaction, the Command
 * property gives each call a new command and connection with a 300-second timeout, which the
 * method opens and closes itself. BeginTransaction stores one command tied to an open connection
 * and transaction, and every method reuses it until EndTransaction commits or rolls back, closes
 * the connection and clears the command.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace etier.db
{
	/// <summary>
	/// 针对SqlServer（MSSQL）的数据访问封装类
	/// 可以实现SqlServer的数据访问
	/// </summary>
	public class SqlServerAccess : ADBAccess
	{
		/// <summary>
		/// This is read each time a connection is created, including in BeginTransaction, so it
		/// must be set before the first call.
		/// </summary>
		private string connectionstring;


		/// <summary>
		/// SqlServer需要外部初始化连接字符串！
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
		/// 得到当前数据库连接的命令类，本类中保留了当前的command的一个引用，后续的操作都基于当前的命令类进行
		/// </summary>
		public override IDbCommand Command
		{
			get
			{
				// Only these fresh commands get the 300-second timeout. The command built in
				// BeginTransaction sets none, so it keeps the provider default.
				if(command==null)
				{
					SqlConnection con = new SqlConnection(connectionstring);
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = con;
					cmd.CommandTimeout = 300;
					return cmd;
				}

				return command;
			}

			set{command=(SqlCommand)value;}
		}
			
		/// <summary>
		/// A null value marks that no transaction is open, and EndTransaction checks this field
		/// because the getter never returns null.
		/// </summary>
		private SqlCommand command=null;		//用来记住当前的command类，只有通过这样引用起来才能在BeginTransaction和EndTransaction中共享SqlCommand实例
		private bool bTransaction=false;		//是否处于连接事务

		/// <summary>
		/// 构造函数
		/// </summary>
		public SqlServerAccess()
		{}

		public bool RenameColumn(string tableName, string oldName, string newName)
		{
			bool isOK = false;

			SqlCommand cmd = (SqlCommand)this.Command;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = "sp_rename";

			// The clear matters inside a transaction, where the shared command may still hold
			// parameters from an earlier call.
			cmd.Parameters.Clear();
			cmd.Parameters.Add(new SqlParameter("@objname",SqlDbType.VarChar)).Value = tableName+".["+oldName+"]";
			cmd.Parameters.Add(new SqlParameter("@newname",SqlDbType.VarChar)).Value = newName;
			cmd.Parameters.Add(new SqlParameter("@objtype", SqlDbType.VarChar)).Value = "Column";

			try
			{
				if(!this.bTransaction)
					cmd.Connection.Open();
				cmd.ExecuteNonQuery();

				isOK = true;
			}
			catch(Exception e)
			{
				throw (new DBException(e.Message));
			}
			finally
			{
				if(!this.bTransaction)
					cmd.Connection.Close();
			}
			return isOK;
		}
		
		/// <summary>
		/// 执行Sql
		/// </summary>
		/// <param name="strSql">Sql语句</param>
		public override void ExecNonQuery(string strSql)
		{
			SqlCommand cmd = (SqlCommand)this.Command;
			cmd.CommandText = strSql;
			cmd.CommandType = CommandType.Text;

			try
			{
				// Inside a transaction the connection is already open, and opening it again would
				// throw.
				if(!this.bTransaction)
					cmd.Connection.Open();
				cmd.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				throw (new DBException(e.Message));
			}
			finally
			{
				if(!this.bTransaction)
					cmd.Connection.Close();
			}

		}

		/// <summary>
		/// 执行查询操作，将结果通过数据视图返回
		/// </summary>
		/// <param name="strSql">Sql语句</param>
		public override DataView QueryDataView(string strSql, string strName)
		{
			DataView dv = null;

			SqlCommand cmd = (SqlCommand)this.Command;
			cmd.CommandText = strSql;
			cmd.CommandType = CommandType.Text;

			try
			{
				// No Open is needed, because Fill opens a closed connection and closes it
				// afterwards.
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				DataTable dt = new DataTable(strName);
				da.Fill(dt);
				dv=new DataView(dt);
			}
			catch(Exception e)
			{
				throw (new DBException(e.Message));
			}
			finally
			{
				if(!this.bTransaction)
					cmd.Connection.Close();
			}
			return dv;
		}

		/// <summary>
		/// 对于一个查询语句只返回一个记录（如果有重复数据只取第一条记录）
		/// </summary>
		/// <param name="strSql">查询的Sql语句</param>
		public override object[] QueryOneRecord(string strSql)
		{
			object [] objRc = null;
			
			SqlCommand cmd = (SqlCommand)this.Command;
			cmd.CommandText = strSql;
			cmd.CommandType = CommandType.Text;

			try
			{
				if(!this.bTransaction)
					cmd.Connection.Open();
				SqlDataReader result = cmd.ExecuteReader();
				// No rows returns null. Otherwise only the first row fills the array, so five rows
				// of three columns yield three values from row one.
				if(result.HasRows)
				{
					objRc = new Object[result.FieldCount];
                    
					if(result.Read())
					{
						for(int i=0;i<result.FieldCount;i++)
						{
							objRc[i]=result.GetValue(i);
						}
					}
				}
				result.Close();
			}
			catch(Exception e)
			{
				// The wrapped text is the full exception string, stack trace included, not just
				// the message.
				throw (new DBException(e.ToString()));
			}
			finally
			{
				if(!this.bTransaction)
					cmd.Connection.Close();
			}

			return objRc;
		}

		/// <summary>
		/// 通过数据表名查询指定表的表结构
		/// </summary>
		/// <param name="strTable">表名</param>
		/// <returns></returns>
		public override DataView QueryFieldDataView(string strTable)
		{
			if(strTable==null || strTable.Length==0)
				throw (new DBException("表名不能为空！"));

			DataView dv;
			// The table name is concatenated into the query. Only the reader's schema table is
			// returned, with one row per column describing it.
			string strSql = "select * from "+strTable;

			SqlCommand cmd = (SqlCommand)this.Command;
			cmd.CommandText = strSql;
			cmd.CommandType = CommandType.Text;

			try
			{
				if(!this.bTransaction)
					cmd.Connection.Open();
				SqlDataReader reader = cmd.ExecuteReader();
				dv = new DataView(reader.GetSchemaTable());
				reader.Close();
			}
			catch(Exception e)
			{
				throw (new DBException(e.Message));
			}
			finally
			{
				if(!this.bTransaction)
					cmd.Connection.Close();
			}

			return dv;
		}

		/// <summary>
		/// 向DataSet中填充数据
		/// </summary>
		/// <param name="ds">要填充数据的DataSet</param>
		/// <param name="strSql">查询数据的Sql语句</param>
		/// <param name="strTableName">填充到DataSet中的表名</param>
		public override void FillDataSet(DataSet ds, string strSql, string strTableName)
		{
			// This fails before any command is created when no DataSet is given.
			if(ds==null)
				throw new DBException("需要填充的DataSet不能为空！");

			SqlCommand cmd = (SqlCommand)this.Command;
			cmd.CommandText = strSql;
			cmd.CommandType = CommandType.Text;

			try
			{
				SqlDataAdapter cscda = new SqlDataAdapter(cmd);
				cscda.Fill(ds,strTableName);
			}
			catch(Exception e)
			{
				throw (new DBException(e.Message));
			}
			finally
			{
				if(!this.bTransaction)
					cmd.Connection.Close();
			}
		}
		
		/// <summary>
		/// 产生一个具有指定长度的参数对象
		/// </summary>
		/// <param name="nSize">参数长度</param>
		public override IDataParameter CreateParameter(int nSize)
		{
			// A negative size gives null rather than an error, and zero is allowed.
			if(nSize < 0)
				return null;
			SqlParameter parameter = new SqlParameter();
			parameter.Size = nSize;
			return parameter;
		}

		/// <summary>
		/// 执行一个存储过程，并通过数据集进行参数的输入输出
		/// </summary>
		/// <param name="strProcedure">存储过程名</param>
		/// <param name="parameters">输入输出参数，一一对应存储过程中的参数，其中IO参数这样构造：new SqlParameter("name",value)</param>
		/// <returns>返回一个数据集，用来显示存储过程的输入输出结果，输入参数的值也会反映在其中</returns>
		public override DataSet ExecProcedure(string strProcedure, IDataParameter[] parameters)
		{
			DataSet ds = null;
			SqlCommand cmd = (SqlCommand)this.Command;
			cmd.CommandText = strProcedure;
			cmd.CommandType = CommandType.StoredProcedure;
			try
			{
				SqlDataAdapter cscda = new SqlDataAdapter(cmd);
				// cmd is the adapter's select command, so clearing it here removes leftover
				// parameters from a shared transaction command before the new list is added.
				cmd.Parameters.Clear();
				for(int i=0;i<parameters.Length;i++)
				{
					// The catch below rewraps this into another DBException with the same message.
					// A null array fails on Length and is wrapped there too.
					if(parameters[i]==null)
						throw new DBException("存储过程不能有空参数！");
					SqlParameter parameter = (SqlParameter)parameters[i];
					cscda.SelectCommand.Parameters.Add(parameter);
				}
						
				ds = new DataSet();
				cscda.Fill(ds);
			}
			catch(Exception e)
			{
				throw (new DBException(e.Message));
			}
			finally
			{
				if(!this.bTransaction)
					cmd.Connection.Close();
			}
			return ds;
		}

		/// <summary>
		/// 直接开启一个连接事务（不从连接池中取连接）
		/// </summary>
		public override void BeginTransaction()
		{
			// Nested or repeated begins are refused while a transaction is open.
			if(this.bTransaction)
				throw new DBException("异常：有事务没有正常退出！");
			SqlConnection con = new SqlConnection(connectionstring);
			SqlTransaction ots;
			try
			{
				con.Open();
				ots = con.BeginTransaction();
			}
			catch
			{
				con.Close();
				throw;
			}
			// All of this runs only after the connection is open. The command must be stored
			// before its Connection and Transaction are set, so they land on the kept object and
			// not on a throwaway one.
			this.bTransaction = true;
			this.Command = new SqlCommand();
			this.Command.Connection = con;
			this.Command.Transaction = ots;
		}

		/// <summary>
		/// 结束连接事务，并将当前命令类资源释放
		/// </summary>
		/// <param name="bCommit">事务是否提交</param>
		public override void EndTransaction(bool bCommit)
		{
			// When no transaction is active this does nothing.
			if(this.command==null)
				return;
			try
			{
				if(!bCommit)
					this.Command.Transaction.Rollback();
				else
					this.Command.Transaction.Commit();
			}
			catch(Exception e)
			{
				throw (new DBException(e.Message));
			}
			finally
			{
				// This always runs, even after a failed commit or rollback, so the instance is
				// reset to per-call connections.
				this.Command.Connection.Close();
				this.Command = null;
				this.bTransaction = false;
			}
		}
	}
}
