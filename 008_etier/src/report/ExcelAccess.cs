/*
 * Gives SQL-style access to an Excel workbook or a text file. Setting FilePath stores the path and
 * builds a Jet OLE DB connection string, and ExecNonQuery runs statements over that connection
 * string. The query methods instead pass the stored path to ExcelSheetQuery and return its tables
 * as DataViews, a single row or a merged DataSet. So FilePath has to be set before any of these
 * calls. ValidateExcelFile stands apart: it opens and resaves a workbook through Excel automation
 * and reports no failures.
 */
namespace etier.report
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using etier.db;
	using Excel;
    using System.Runtime.InteropServices;


	/// <summary>
	/// Excel文件访问对象
	/// </summary>
	public class ExcelAccess : IExcelAccess
    {
		/// <summary>
		/// 链接字符串
		/// </summary>
        private string connectionstring;
        /// <summary>
        /// Read by every query method, and written only by the FilePath setter. Setting
        /// ConnectionString alone leaves it unchanged.
        /// </summary>
        private string filepath;

        public ExcelAccess()
        {
        }

        /// <summary>
        /// 数据库链接字符串
        /// </summary>
        public string ConnectionString {
            get {
                return connectionstring;
            }
            set {
                connectionstring = value;
            }
        }

        /// <summary>
        /// 根据文件名生成 OleDb 数据库链接字符串
        /// 文件路径，全称
        /// </summary>
        public string FilePath{
            set {
                filepath = value;
                // A path containing ".txt" anywhere, in any case, is treated as a text file. Jet's
                // text driver takes a folder as its data source, so only the part before the last
                // backslash is kept: for C:\data\a.txt the data source is C:\data. A path with no
                // backslash makes LastIndexOf return -1, and Substring then throws.
                if (value.ToLower().IndexOf(".txt") >= 0){
                    connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;"
                        + "Data Source=" + value.Substring(0,value.LastIndexOf(@"\")) + ";"
                        + "Extended Properties=\"text;HDR=YES;\"";
                }
                else{
                    // Any other path is opened as an Excel 8.0 workbook. HDR=YES makes the first
                    // sheet row supply the column names.
                    connectionstring = "Provider=Microsoft.Jet.OLEDB.4.0;"
                        + "Data Source=" + value + ";"
                        + "Extended Properties=\"Excel 8.0;HDR=YES;\"";
                }
            }
        }
        
		/// <summary>
		/// 执行非Query的SQL语句
		/// </summary>
		/// <param name="strSql">待执行的SQL语句</param>
		public void ExecNonQuery(string strSql)
        {
            
            // This is the only method that uses the connection string. The others go through
            // ExcelSheetQuery with the file path.
            OleDbConnection conn = new OleDbConnection(connectionstring);
            OleDbCommand cmd = new OleDbCommand(strSql,conn);
            // Allows up to 300 seconds for long statements before the provider gives up.
            cmd.CommandTimeout = 300;
            cmd.CommandType = CommandType.Text;
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch(System.Exception e)
            {
                // Closes the connection before rethrowing so a failed statement does not leave it
                // open.
                conn.Close();
                throw e;
            }
            
        }

		/// <summary>
		/// 执行查询操作，返回DataView对象
		/// </summary>
		/// <param name="strSql">SQL语句</param>
		/// <param name="strName">返回的DataView名称</param>
		/// <returns>返回的DataView</returns>
		public DataView QueryDataView(string strSql,string strName)
        {
            try
            {
                // strName becomes the name of the returned table.
                DataTable dt = ExcelSheetQuery.Query(filepath, strSql, strName);
                
                DataView dv = new DataView(dt);
                return(dv);
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

		/// <summary>
		/// 查询单条记录
		/// <remarks>
		/// 没有结果时返回null。
		/// 有结果但读取失败时，数组中的数据为空
		/// </remarks>
		/// </summary>
		/// <param name="strSql">SQL语句</param>
		/// <returns>返回单条结果</returns>
		public object[] QueryOneRecord(string strSql)
        {
            try
            {
                object[] objResult = null;
                DataTable dt = ExcelSheetQuery.Query(filepath, strSql, "");

                // With no rows the method returns null.
                if(dt.Rows.Count > 0){
                    // Only the first row's values are returned. Any further rows are ignored.
                    objResult = dt.Rows[0].ItemArray;
                }
                return(objResult);
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
        
		/// <summary>
		/// 查询Excel文件中的所有表单
		/// <remarks>
		/// 返回的DataView中，table_name为表单名称
		/// </remarks>
		/// </summary>
		/// <returns>返回的DataView</returns>
		public DataView QueryTables(){
            DataView dv = null;
            try{
                DataTable dtTables = ExcelSheetQuery.QueryTables(filepath);

                // If no table list comes back, dv stays null and the method returns null.
                if(dtTables != null){
                    dv = dtTables.DefaultView;
                }
            }
            catch(System.Exception e){
                throw(new DBException("取得Excel中的所有表单失败:" + e.Message));
            }
            return(dv);
        }
        
		/// <summary>
		/// 查询EXcel表单中所有字段
		/// <remarks>
		/// DataView中会包含表中所有字段信息
		/// </remarks>
		/// </summary>
		/// <param name="strTable">表单名称</param>
		/// <returns>返回的DataView</returns>
		public DataView QueryFieldDataView(string strTable){
            if(strTable == null || strTable.Length == 0){
                throw(new DBException("表名不能为空！"));
            }
            DataView dv;
            // Used only in the error message. The schema is read by table name, not by running
            // this statement.
            string strSql = "select * from [" + strTable + "]";
            try{
                // One row per column (ColumnName), no data rows.
                dv = new DataView(ExcelSheetQuery.QuerySchema(filepath, strTable));
            }
            catch{
                // Any failure while reading the schema is reported with this message, and the
                // original exception is not passed on.
                throw(new DBException("访问SQL语句出错：" + strSql));
            }
            return(dv);
        }
        
		/// <summary>
		/// 填充数据集
		/// </summary>
		/// <param name="ds">待填充的数据集</param>
		/// <param name="strSql">SQL语句</param>
		/// <param name="strTableName">填充之后该数据集的第一个表名</param>
		public void FillDataSet(DataSet ds,string strSql,string strTableName){
            if(ds == null){
                throw(new DBException("需要填充的DataSet不能为空！"));
            }
            try{
                // Rows are added to any table already in the data set under this name.
                ds.Merge(ExcelSheetQuery.Query(filepath, strSql, strTableName));
            }
            catch (System.Exception e)
            {
                // Only the original message is kept in the new exception.
                throw(new DBException(e.Message));
            }
        }
        
		/// <summary>
		/// 用Excel打开并保存文件
		/// <remarks>
		/// 只要打开执行完成，该文件就会被保存。
		/// 打开或保存失败时不报错。
		/// </remarks>
		/// </summary>
		/// <param name="filepath">Excel文件的路径，全程</param>
		public void ValidateExcelFile(string filepath){
            Excel.Application excelApp = null;
            try{
                // Starts a hidden Excel instance. Any error while opening or saving is caught
                // below and ignored.
                excelApp = new ApplicationClass();
                excelApp.Visible = false;
                Excel.Workbook excelWorkBook = excelApp.Workbooks.Open(filepath,0,false,5,"",
                    "",false,Excel.XlPlatform.xlWindows, "",true,false,0,true,false,false);
                // Saving writes the workbook back to its own path in whatever form Excel opened
                // it.
                excelWorkBook.Save();
                excelWorkBook.Close(null, null, null);
                excelWorkBook = null;
            }
            catch{
            }
            finally{
                // Runs even when opening failed. It quits Excel and releases the COM reference so
                // the hidden instance is shut down, and errors during that cleanup are also
                // ignored.
                if(excelApp != null){
                    try{
                        excelApp.Quit();
                        Marshal.ReleaseComObject(excelApp);
                    }
                    catch{
                    }
                    excelApp = null;
                    // Collects generation 0 so the dropped COM wrapper can be finalized soon.
                    GC.Collect(0);
                }
            }
        }
    }
}
