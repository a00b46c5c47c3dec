/*
 * Runs SQL text, queries, schema lookups and stored procedures against an ODBC source, and
 * rethrows failures from these operations as DBException. Every method gets its command from the
 * Command property. Outside a transaction, that property builds a new command on a new connection,
 * which the method opens and closes around its one call. Between BeginTransaction and
 * EndTransaction it returns one stored command, whose connection stays open and carries the
 * transaction.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.Common;

namespace etier.db
{
	public class OdbcAccess : ADBAccess
	{
		/// <summary>
		/// Read whenever a new connection is built, so changing it does not affect a connection
		/// already open for a transaction.
		/// </summary>
		private string connectionstring;

		/// <summary>
		/// Odbc需要外部初始化连接字符串！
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
				// With nothing stored there is no transaction, and each get returns a separate
				// command and connection that are not kept, so two reads outside a transaction
				// never give the same object.
				if(command==null)
				{
					OdbcConnection con = new OdbcConnection(connectionstring);
					OdbcCommand cmd = new OdbcCommand();
					cmd.Connection = con;
					return cmd;
				}

				return command;
			}

			set{command=(OdbcCommand)value;}
		}
			
		/// <summary>
		/// EndTransaction tests this field rather than the getter, because the getter never returns
		/// null.
		/// </summary>
		private OdbcCommand command=null;		//用来记住当前的command类，只有通过这样引用起来才能在BeginTransaction和EndTransaction中共享OdbcCommand实例
		private bool bTransaction=false;		//是否处于连接事务

		/// <summary>
		/// 构造函数
		/// </summary>
		public OdbcAccess()
		{}

		/// <summary>
		/// 执行Sql
		/// </summary>
		/// <param name="strSql">Sql语句</param>
		public override void ExecNonQuery(string strSql)
		{
			OdbcCommand cmd = (OdbcCommand)this.Command;
			cmd.CommandText = strSql;
			cmd.CommandType = CommandType.Text;
			
			try
			{
				// Inside a transaction the shared connection is already open, and opening an open
				// connection throws.
				if(!this.bTransaction)
					cmd.Connection.Open();
				cmd.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				// Only the message is kept, so the original exception type and stack trace are
				// lost.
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
		/// <param name="strName">结果视图的名称，可以为空</param>
		public override DataView QueryDataView(string strSql, string strName)
		{
			DataView dv = null;

			OdbcCommand cmd = (OdbcCommand)this.Command;
			cmd.CommandText = strSql;
			cmd.CommandType = CommandType.Text;

			// There is no explicit Open here, because the adapter's Fill opens a closed connection
			// itself and closes it again afterwards.
			try
			{
				OdbcDataAdapter da = new OdbcDataAdapter(cmd);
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
			
			OdbcCommand cmd = (OdbcCommand)this.Command;
			cmd.CommandText = strSql;
			cmd.CommandType = CommandType.Text;

			try
			{
				if(!this.bTransaction)
					cmd.Connection.Open();
				OdbcDataReader result = cmd.ExecuteReader();
				// An empty result returns null rather than an empty array. Otherwise only the
				// first row is copied: a query returning three rows of two columns yields a
				// two-element array taken from row one.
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
				throw (new DBException(e.Message));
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
			// The table name goes straight into the SQL text. Only the reader's schema table is
			// used, which has one row per result column describing its name, type and size.
			string strSql = "select * from "+strTable;

			OdbcCommand cmd = (OdbcCommand)this.Command;
			cmd.CommandText = strSql;
			cmd.CommandType = CommandType.Text;

			try
			{
				if(!this.bTransaction)
					cmd.Connection.Open();
				OdbcDataReader reader = cmd.ExecuteReader();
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
			// This check runs before the command is built, so a null DataSet throws without
			// touching the database.
			if(ds==null)
				throw new DBException("需要填充的DataSet不能为空！");

			OdbcCommand cmd = (OdbcCommand)this.Command;
			cmd.CommandText = strSql;
			cmd.CommandType = CommandType.Text;

			try
			{
				OdbcDataAdapter cscda = new OdbcDataAdapter(cmd);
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
			// A negative size yields null instead of throwing, while zero is accepted.
			if(nSize < 0)
				return null;
			OdbcParameter parameter = new OdbcParameter();
			parameter.Size = nSize;
			return parameter;
		}

		/// <summary>
		/// 执行一个存储过程，并通过数据集进行参数的输入输出
		/// </summary>
		/// <param name="strProcedure">存储过程名</param>
		/// <param name="parameters">输入输出参数，一一对应存储过程中的参数，其中IO参数这样构造：new OdbcParameter("name",value)</param>
		/// <returns>返回一个数据集，用来显示存储过程的输入输出结果，输入参数的值也会反映在其中</returns>
		public override DataSet ExecProcedure(string strProcedure, IDataParameter[] parameters)
		{
			DataSet ds = null;
			OdbcCommand cmd = (OdbcCommand)this.Command;
			cmd.CommandText = strProcedure;
			cmd.CommandType = CommandType.StoredProcedure;
			try
			{
				OdbcDataAdapter cscda = new OdbcDataAdapter(cmd);
				// Outside a transaction the command is new and has no parameters yet. A null array
				// fails on Length, and both that error and the null-element DBException below are
				// rewrapped by the catch into a DBException carrying only the message.
				for(int i=0;i<parameters.Length;i++)
				{
					if(parameters[i]==null)
						throw new DBException("存储过程不能有空参数！");
					OdbcParameter parameter = (OdbcParameter)parameters[i];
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
			// A second begin before EndTransaction is rejected, and the current transaction is
			// left untouched.
			if(this.bTransaction)
				throw new DBException("异常：有事务没有正常退出！");
			OdbcConnection con = new OdbcConnection(connectionstring);
			OdbcTransaction ots;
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
			this.bTransaction = true;
			// The command must be stored first, so that the getter returns it and the next two
			// lines bind the connection and transaction to the kept command rather than to a
			// throwaway one.
			this.Command = new OdbcCommand();
			this.Command.Connection = con;
			this.Command.Transaction = ots;
		}

		/// <summary>
		/// 结束连接事务，并将当前命令类资源释放
		/// </summary>
		/// <param name="bCommit">事务是否提交</param>
		public override void EndTransaction(bool bCommit)
		{
			// When no transaction is open this returns without doing anything, so calling it twice
			// is harmless.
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
				// This runs even if commit or rollback throws, so the instance always ends back in
				// the no-transaction state.
				this.Command.Connection.Close();
				this.Command = null;
				this.bTransaction = false;
			}
		}

	}
}
