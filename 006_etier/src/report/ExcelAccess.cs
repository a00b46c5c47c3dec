/*
 * Runs SQL against an Excel workbook through the Jet OLE DB provider and returns the results as
 * views, a row array, a sheet list, column schemas or a filled DataSet. The connection string is
 * either set directly or built from a file path, and it must be set before any query runs. Each
 * method opens its own connection for that one call. QueryTables, QueryFieldDataView and
 * FillDataSet wrap failures in DBException, while the other methods rethrow the provider's
 * exception.
 */
using System;
using System.Data.OleDb;
using System.Data;
using etier.db;
namespace etier.report
{
	/// <summary>
	/// Excel数据访问类。该类实现了IExcelAccess接口的功能。
	/// </summary>
	/// <remarks>该类使用JET OLEDB方式返回数据。请注意，我们在系统中默认使用OLE或ODBC方式访问数据源。
	/// 在导出数据到Excel等环境中，必须使用NonQuery方式返回数据访问。</remarks>
	public class ExcelAccess:IExcelAccess
	{
		/// <summary>
		/// 数据库连接串。
		/// </summary>
		private string connectionstring;
		
		/// <summary>
		/// 构造函数。
		/// </summary>
		public ExcelAccess()
		{
			
		}

		/// <summary>
		/// 数据库连接串。
		/// </summary>
		public string ConnectionString
		{
			get{return connectionstring;}
			set{connectionstring=value;}
		}
		/// <summary>
		/// 数据库文件路径。
		/// </summary>
		public string FilePath
		{
			// HDR=YES makes Jet read the first row of each sheet as column names, and Excel 8.0
			// selects the Excel 97-2003 format; this replaces any ConnectionString set earlier.
			set
			{connectionstring="Provider=Microsoft.Jet.OLEDB.4.0;" +
				 "Data Source=" + value + ";Extended Properties=\"Excel 8.0;HDR=YES;\"";}
		}

		/// <summary>
		/// 执行非查询方式访问数据库。
		/// </summary>
		/// <param name="strSql">SQL语句。</param>
		public void ExecNonQuery(string strSql)
		{
			OleDbConnection conn=new OleDbConnection(connectionstring);
			OleDbCommand sqlcomm=new OleDbCommand(strSql,conn);
			sqlcomm.CommandTimeout=15;
			sqlcomm.CommandType=System.Data.CommandType.Text;

			try
			{
				conn.Open();
				sqlcomm.ExecuteNonQuery();
				conn.Close();			
			}
			catch(Exception e)
			{
				conn.Close();
				
				throw e;
			}
		}

		/// <summary>
		/// 以DataView方式返回数据。
		/// </summary>
		/// <param name="strSql">SQL语句。</param>
		/// <param name="strName">数据表名称。</param>
		/// <returns></returns>
		public DataView QueryDataView(string strSql, string strName)
		{
			try
			{
				OleDbConnection conn=new OleDbConnection(connectionstring);
				OleDbDataAdapter oleda = new OleDbDataAdapter(strSql, conn);
				oleda.SelectCommand.CommandType = System.Data.CommandType.Text;
				DataTable dt = new DataTable(strName);
				
				// Fill opens and closes the connection itself, so none is opened here; the
				// resulting table is named strName.
				oleda.Fill(dt);
				DataView ddv =  new DataView(dt);

				return ddv;
			}
			catch(Exception e)
			{
				throw e ;
			}
		}

		/// <summary>
		/// 以Object数组返回单判记录。
		/// </summary>
		/// <param name="strSql">SQL语句。</param>
		/// <returns>数据记录， 对于不存在记录的情况返回null值。</returns>
		public object[] QueryOneRecord(string strSql)
		{
			try
			{
				object[] o=null;
				
				OleDbConnection conn=new OleDbConnection(connectionstring);
				OleDbCommand cmd=new OleDbCommand(strSql,conn);
				conn.Open();
				OleDbDataReader dr=cmd.ExecuteReader();

				// Only the first row is copied; with no rows the method returns null rather than
				// an empty array.
				if(dr.HasRows)
				{
					o=new object[dr.FieldCount];
					if(dr.Read())
					{
						for(int i=0; i<dr.FieldCount; i++)
						{
							o[i]=dr.GetValue(i);
						}
					}
				}

				dr.Close();
				conn.Close();

				return o;
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// 取得Excel中所有表单。
		/// </summary>
		/// <returns></returns>
		public DataView QueryTables()
		{
			DataView odv=null;
			try
			{
				OleDbConnection conn=new OleDbConnection(connectionstring);

				conn.Open();				
				// With no restrictions the Tables schema lists the workbook's worksheets and named
				// ranges, one row each.
				DataTable dt=conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,null);
				conn.Close();

				if(dt!=null)
					odv=dt.DefaultView;
			}
			catch(Exception e)
			{
				throw new DBException("取得Excel中的所有表单失败:"+e.Message);
			}

			return odv;
		}

		/// <summary>
		/// 以DataView返回Excel表单静态信息。
		/// </summary>
		/// <param name="strTable">表单名。</param>
		/// <returns></returns>
		public DataView QueryFieldDataView(string strTable)
		{
			if(strTable==null || strTable.Length==0)
			{
				throw new DBException("表名不能为空！");
			}
			DataView ddv;

			// A closing bracket in the name is doubled so the name stays inside the bracket
			// quoting, e.g. a]b becomes [a]]b].
			string strSql="select * from ["+strTable.Replace("]","]]")+"]";

			try
			{
				OleDbConnection conn=new OleDbConnection(connectionstring);
				OleDbCommand cmd=new OleDbCommand(strSql,conn);
				conn.Open();
				OleDbDataReader dr=cmd.ExecuteReader();

				// GetSchemaTable gives one row per result column (name, type, size and so on)
				// without reading any data rows.
				ddv=new DataView(dr.GetSchemaTable());
				conn.Close();
			}
			catch
			{				
				// The provider error is dropped; the message carries only the SQL text that
				// failed.
				throw new DBException("访问SQL语句出错："+strSql);
			}

			return ddv;
		}

		/// <summary>
		/// 填充DataSet。
		/// </summary>
		/// <param name="ds">数据集。</param>
		/// <param name="strSql">SQL语句。</param>
		/// <param name="strTableName">数据表名称。</param>
		/// <remarks>如果填充的DataSet中已经有了数据，则使用已存在的数据。</remarks>
		public void FillDataSet(DataSet ds, string strSql, string strTableName)
		{
			if(ds==null)
			{
				throw new DBException("需要填充的DataSet不能为空！");
			}

			try
			{
				OleDbConnection conn=new OleDbConnection(connectionstring);
				OleDbDataAdapter oleda = new OleDbDataAdapter(strSql, conn);
				oleda.SelectCommand.CommandType = System.Data.CommandType.Text;

				// When ds already holds a table named strTableName, Fill adds the rows to that
				// table instead of creating a new one.
				oleda.Fill(ds, strTableName);
			}
			catch(Exception e)
			{
				throw new DBException(e.Message);
			}
		}
	}
}
