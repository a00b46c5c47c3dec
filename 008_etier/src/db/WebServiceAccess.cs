/*
 * Implements ADBAccess by forwarding every query and command to a SOAP proxy instead of a local
 * database connection. ConnectionString must be set before any call, because setting it points the
 * proxy at the service page under that base address. Each parameterised method first copies the
 * caller's IDataParameter values into the proxy's Parameter type, then calls the matching numbered
 * proxy method. Methods that return views wrap the first table of the returned DataSet, and the
 * transaction methods do nothing.
 */
namespace etier.db
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using etier.SqlAccessService;


	/// <summary>
	/// Summary description for WebServiceAccess.
	/// </summary>
	public class WebServiceAccess:ADBAccess
	{
		/// <summary>
		/// One proxy per instance. Its Url is assigned only through the ConnectionString setter.
		/// </summary>
		private SqlAccessService _soapclient = new SqlAccessService();

		private string connectionstring;

		public WebServiceAccess()
		{
		}

		/// <summary>
		/// Each read returns a new, unattached SqlCommand and writes are ignored, since statements
		/// travel through the service rather than a local command.
		/// </summary>
		public override IDbCommand Command
		{
			//不需要command属性
			get {return new SqlCommand();}
			set{}
		}

		public override string ConnectionString
		{
			get
			{
				return this.connectionstring;
			}
			set
			{
				connectionstring = value;
				// The stored value is treated as a base address: base B becomes
				// B/service/SqlAccessService.asmx.
				_soapclient.Url = connectionstring + @"/service/SqlAccessService.asmx";
			}
		}
        
		/// <summary>
		/// 获取指定表的连续主键
		/// </summary>
		/// <param name="strTable">表名</param>
		/// <param name="nNum">主键个数</param>
		/// <returns></returns>
		public override string[] GetNewIds(string strTable, int nNum)
		{
			try
			{
				//获取记录
				if(nNum <= 0)
					return null;

				// Third argument to p_getnewid is a quoted key-column name. It is deptid for
				// u_department and paramid for u_systemparam, both compared case-insensitively,
				// and an empty string literal for any other table.
				string strKeyField = "''";
				if(strTable.ToLower() == "u_department")
					strKeyField = "'deptid'";
				else if(strTable.ToLower() =="u_systemparam")
					strKeyField="'paramid'";

				// Quotes in the table name are doubled before it is placed inside the procedure
				// call. nNum is appended as a plain number.
				object[] result = this.QueryOneRecord("p_getnewid '" + strTable.Replace("'", "''") + "'," + nNum + "," + strKeyField) ;

				//产生新的Id
				int iNewId = (int)result[0];
				// The first column is taken as the first new id and the rest follow consecutively,
				// so a result of 100 with nNum 3 gives "100", "101", "102".
				string[] ids = new string[nNum];
				for(int i=0; i<nNum; i++)
					ids[i] = (iNewId + i).ToString();
					
				return ids;
			}
			catch
			{	
				// Any failure, including a null result or a first column that is not an int, is
				// replaced by a DBException with a fixed message, and the original exception is
				// not kept.
				throw new DBException("产生主键失败！");
			}
		}

		/// <summary>
		/// 检查数据库连接
		/// </summary>
		/// <returns></returns>
		public override bool IsConnectionOpen()
		{
			// Returns the service's answer, not the state of any local connection.
			return this._soapclient.IsConnectionOpen();
		}

		/// <summary>
		/// 执行非查询的sql语句
		/// </summary>
		/// <param name="strSql"></param>
		public override void ExecNonQuery(string strSql)
		{
			this._soapclient.ExecNonQuery(strSql);
		}
		/// <summary>
		/// 执行非查询的sql语句
		/// </summary>
		/// <param name="strSql"></param>
		/// <param name="parameters"></param>
		public override void ExecNonQuery(string strSql, IDataParameter[] parameters)
		{
			// A null or empty parameters array is sent as null. Only type, direction, name and
			// value are copied, and nothing is written back into the caller's parameters after the
			// call.
			Parameter[] arrPars = null;
			if(parameters != null  && parameters.Length > 0)
			{
				arrPars = new Parameter[parameters.Length];
				for(int i=0; i<parameters.Length; i++)
				{
					arrPars[i] = new Parameter();

					arrPars[i].DbType = parameters[i].DbType;
					arrPars[i].Direction = parameters[i].Direction;
					arrPars[i].ParameterName = parameters[i].ParameterName;
					arrPars[i].Value = parameters[i].Value;
				}
			}
			this._soapclient.ExecNonQuery1(strSql,arrPars);
		}

		/// <summary>
		/// 查询sql语句,并保持为视图
		/// </summary>
		/// <param name="strSql"></param>
		/// <param name="strName"></param>
		/// <returns></returns>
		public override DataView QueryDataView(string strSql, string strName)
		{
			// A null DataSet gives null. Otherwise the default view of the first table is
			// returned, and a DataSet with no tables makes Tables[0] throw.
			DataSet ds= _soapclient.QueryDataView(strSql,strName);
			if(ds != null)
				return ds.Tables[0].DefaultView;
			else
				return null;
		}
        
		/// <summary>
		/// 查询sql语句,并保持为视图
		/// </summary>
		/// <param name="strSql"></param>
		/// <param name="parameters"></param>
		/// <param name="strName"></param>
		/// <returns></returns>
		public override DataView QueryDataView(string strSql, IDataParameter[] parameters, string strName)
		{
			// Same four-property copy as in ExecNonQuery: null or empty input is sent as null.
			Parameter[] arrPars = null;
			if(parameters != null  && parameters.Length > 0)
			{
				arrPars = new Parameter[parameters.Length];
				for(int i=0; i<parameters.Length; i++)
				{
					arrPars[i] = new Parameter();

					arrPars[i].DbType = parameters[i].DbType;
					arrPars[i].Direction = parameters[i].Direction;
					arrPars[i].ParameterName = parameters[i].ParameterName;
					arrPars[i].Value = parameters[i].Value;
				}
			}

			DataSet ds= this._soapclient.QueryDataView1(strSql,arrPars,strName);
			if(ds != null)
				return ds.Tables[0].DefaultView;
			else
				return null;
		}
		/// <summary>
		/// 查询sql语句,仅返回一条记录
		/// </summary>
		/// <param name="strSql"></param>
		/// <returns></returns>
		public override object[] QueryOneRecord(string strSql)
		{
			return _soapclient.QueryOneRecord(strSql);
		}
		/// <summary>
		/// 查询sql语句,仅返回一条记录
		/// </summary>
		/// <param name="strSql"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public override object[] QueryOneRecord(string strSql, IDataParameter[] parameters)
		{
			Parameter[] arrPars = null;
			if(parameters != null  && parameters.Length > 0)
			{
				arrPars = new Parameter[parameters.Length];
				for(int i=0; i<parameters.Length; i++)
				{
					arrPars[i] = new Parameter();

					arrPars[i].DbType = parameters[i].DbType;
					arrPars[i].Direction = parameters[i].Direction;
					arrPars[i].ParameterName = parameters[i].ParameterName;
					arrPars[i].Value = parameters[i].Value;
				}
			}
			return _soapclient.QueryOneRecord1(strSql,arrPars);
		}
		/// <summary>
		/// 得到表中的所有字段名,并保存为视图
		/// </summary>
		/// <param name="strTable"></param>
		/// <returns></returns>
		public override DataView QueryFieldDataView(string strTable)
		{
			DataSet ds = this._soapclient.QueryFieldDataView(strTable);
			if(ds != null)
				return ds.Tables[0].DefaultView;
			else
				return null;
		}
		/// <summary>
		/// 加载数据集,适合大数据集
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="strSql"></param>
		/// <param name="strTableName"></param>
		public override void FillDataSet(DataSet ds ,string strSql, string strTableName)
		{
			this._soapclient.FillDataSet(ds,strSql,strTableName);
		}
		/// <summary>
		/// 加载数据集,适合大数据集
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="strSql"></param>
		/// <param name="parameters"></param>
		/// <param name="strTableName"></param>
		public override void FillDataSet(DataSet ds, string strSql, IDataParameter[] parameters, string strTableName)
		{
			Parameter[] arrPars = null;
			if(parameters != null  && parameters.Length > 0)
			{
				arrPars = new Parameter[parameters.Length];
				for(int i=0; i<parameters.Length; i++)
				{
					arrPars[i] = new Parameter();

					arrPars[i].DbType = parameters[i].DbType;
					arrPars[i].Direction = parameters[i].Direction;
					arrPars[i].ParameterName = parameters[i].ParameterName;
					arrPars[i].Value = parameters[i].Value;
				}
			}
			this._soapclient.FillDataSet1(ds,strSql,arrPars,strTableName);
		}
		/// <summary>
		/// A negative size returns null. Zero or more gives a SqlParameter with only Size set.
		/// </summary>
		public override IDataParameter CreateParameter(int nSize)
		{
			if(nSize < 0)
				return null;
			SqlParameter par = new SqlParameter();
			par.Size = nSize;
			return par;
		}
		/// <summary>
		/// 运行过程
		/// </summary>
		/// <param name="strProcedure"></param>
		/// <param name="parameters"></param>
		/// <returns></returns>
		public override  DataSet ExecProcedure(string strProcedure,IDataParameter[] parameters)
		{
			
			// Same parameter copy as the other methods. The DataSet returned by the proxy is
			// passed through unchanged.
			Parameter[] arrPars = null;
			if(parameters != null  && parameters.Length > 0)
			{
				arrPars = new Parameter[parameters.Length];
				for(int i=0; i<parameters.Length; i++)
				{
					arrPars[i] = new Parameter();

					arrPars[i].DbType = parameters[i].DbType;

					arrPars[i].Direction = parameters[i].Direction;

					arrPars[i].ParameterName = parameters[i].ParameterName;

					arrPars[i].Value = parameters[i].Value;
				}
			}
			return this._soapclient.ExecProcedure(strProcedure,arrPars);
		}
		/// <summary>
		/// 启动事务
		/// </summary>
		public override void BeginTransaction()
		{
		}

		/// <summary>
		/// 关闭事务
		/// </summary>
		/// <param name="bCommit"></param> 
		public override void EndTransaction(bool bCommit)
		{
		}

	}
}
