/*
 * Moves data between an Excel sheet and a database table, or exports a DataView into a new Excel
 * sheet. Callers set FileName and TableName (the sheet), plus DBTableName and KeyField for
 * imports, and may add fixed columns with AddFixColumn. Then they call UpdateFromExcel,
 * InsertFromExcel or ExportToExcel. Imports build one SQL template with numbered {n} placeholders
 * from a field map whose column 0 is the sheet column and column 1 the database column. Each sheet
 * row is substituted into that template inside one transaction. Failures go through the
 * FireBusinessError event to the log, and ErrMsg holds validation or success text.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;
using etier.business.bi;
using etier.report;
using etier.util;
using etier.db;
using BaseBI=etier.business.common.BaseBI;

namespace etier.business.bo
{
	public class ImportExportBO:ImportExportBI
    {
		private string filename;
 
        private string tablename;
        
        private string keyfield;


        ///<summary>数据库中表名</summary>
        private string dbtablename = string.Empty;  

        ///<summary>常量列定义，为固定列定义统一的列名</summary>
        private const string ColumnNames = "ColumnName";
        ///<summary>常量列定义,为固定列定义统一的数据类型</summary>
        private const string DataType = "Datatype";
        ///<summary>常量列定义，为固定列定义统一的数值</summary>
        private const string DataValue = "DataValue";       
        ///<summary>数据表，用以inse时的固定列属性</summary>
        private DataTable dtFixed = null;

        ///<summary>错误消息</summary>
		private string errmsg;       
        ///<summary>导出列自定义名称集</summary>
		private ArrayList exportColumns;
        ///<summary>数据源</summary>
		private DataView dataView;

        ///<summary>业务事件</summary>
        public event BusinessErrorEventHandler FireBusinessError;

        ///<summary>构造函数，初始化事件</summary>
		public ImportExportBO()
		{
			// Subscribing the logging handler here keeps the event from being null when
			// ProcessException raises it.
			FireBusinessError +=
				new BusinessErrorEventHandler(OnFireBusinessError);
        }

        ///<summary>异常处理函数</summary>
        ///<param name="strOperateInfo">操作信息</param>
        ///<param name="ex">异常消息</param>
		protected void ProcessException(string strOperateInfo, Exception ex)
		{
			// The operation text is passed first, so it ends up in ErrMsg, the text that gets
			// logged, and the exception message ends up in OperateInfo.
			FireBusinessError(this, new BusinessErrorEventArgs(strOperateInfo, ex.Message));
		}

        ///<summary>业务事件的处理函数</summary>
        ///<param name="sender">触发来源</param>
        ///<param name="e">业务事件参数</param>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

        ///<summary>导入,导出的文件名属性</summary>
		public string FileName
		{
			get { return filename; }
			set { filename = value; }
		}
   
        ///<summary>导入，导出的表名属性</summary>
		public string TableName
		{
			get { return tablename; }
			set { tablename= value;}
        }

        ///<summary>数据库中表名属性</summary>
        public string DBTableName
        {
            get { return dbtablename; }
            set { dbtablename = value; }
        }

        ///<summary>关键字属性</summary>
		public string KeyField
		{
			get { return keyfield; }
			set { keyfield= value; }
		}

        ///<summary>要导出列名属性</summary>
		public ArrayList ExportColumns
		{
			get { return exportColumns; }
			set { exportColumns = value; }
        }

        ///<summary>要到出的数据表属性</summary>
		public DataView DataSource
		{
			get { return dataView; }
			set { dataView = value; }
		}
        ///<summary>要导入的列集属性</summary>
		public DataView ImportFieldDataView
		{
			get  
			{
                try
                {          
                    // Reads the column list of the sheet named by TableName. Any failure is logged
                    // and returns null instead of throwing.
                    IExcelAccess exlAccess = DBAccessFactory.GetExcelAccess(filename);
                    return exlAccess.QueryFieldDataView(tablename);
                }
                catch (Exception e)
                {
                    this.ProcessException("取得倒入的列出错",e);
                    return null;
                }
			}
		}
        ///<summary>根据对照表更新数据</summary>
        ///<param name="fieldMap">导入数据对照表列集</param>
		public bool UpdateFromExcel(DataView fieldMap)
		{
            if (filename == null || filename.Length == 0)
            {
                errmsg = "导入失败：文件名不能为空！";
                return false;
            }
            if (tablename == null || tablename.Length == 0)
            {
                errmsg = "导入失败：表名不能为空！";
                return false;
            }
            IExcelAccess exlAccess = DBAccessFactory.GetExcelAccess(filename);
			DataView dv = exlAccess.QueryDataView("select * from [" + tablename + "]",tablename);

			string strSQL;
        
			strSQL ="UPDATE  "+ dbtablename + " SET ";
            
			int i;
			string strContact="";
			int nPos=0;
            // Map rows with a blank database column are skipped. The key row is remembered in nPos
            // and becomes the WHERE value {0}. Every other mapped row i becomes column='{i+1}'.
            // For example, rows A→name, B→id, C→age with key id give "UPDATE t SET
            // name='{1}',age='{3}' WHERE id='{0}'". If no map row matches the key, nPos stays 0.
            for (i = 0; i < fieldMap.Count; i++)
			{
				if(fieldMap[i][1].ToString().Length!=0)
				{
					if(fieldMap[i][1].ToString().Equals(keyfield))
						nPos = i;
					else
					{
                        strSQL = strSQL + strContact + fieldMap[i][1].ToString() + "='{" + (i + 1).ToString() + "}'";
						strContact=",";
					}
				}
			}
            strSQL=strSQL+" WHERE "+keyfield+"='{0}'";

            try
			{
				// Every row's UPDATE runs in one transaction, so any failure rolls back the whole
				// import.
				DBAccessFactory.GetDBAccess().BeginTransaction();
            
				DBAccessFactory.GetDBAccess().GetNewIds(dbtablename,dv.Count);
			
				int n;
				for( n=0;n<dv.Count;n++)
				{
					StringBuilder sqlTmp = new StringBuilder(strSQL);
					sqlTmp.Replace("{0}", StringConvert.ToSqlString(dv[n][fieldMap[nPos][0].ToString()].ToString()));
					int m;
					// i still equals fieldMap.Count from the loop above, so every map row is
					// revisited. The key row's placeholder is absent from the template, so its
					// Replace does nothing.
					for(m=0;m<i;m++)
					{
						if(fieldMap[m][1].ToString().Length!=0)
							sqlTmp.Replace("{"+(m+1).ToString()+"}", StringConvert.ToSqlString(dv[n][fieldMap[m][0].ToString()].ToString()));
					}
					sqlTmp.Replace(",,", ",0,");
					DBAccessFactory.GetDBAccess().ExecNonQuery(sqlTmp.ToString());
				}	
				
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				this.errmsg = "导入成功！";
				return true; 
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("导入失败",e);
				return false;
			}
			
		}
		public bool InsertFromExcel(DataView fieldMap)
		{
			if(filename == null || filename.Length == 0)
			{
				errmsg = "导入失败：文件名不能为空！";
				return false;
			}
			if(tablename == null || tablename.Length == 0)
			{
				errmsg = "导入失败：表名不能为空！";
				return false;
			}
			// Hides the key column's map row so the key is filled with newly generated ids rather
			// than sheet values. The filter stays on the caller's DataView after the call.
			fieldMap.RowFilter = "数据列名<>'" + keyfield +"'";
			IExcelAccess exlAccess = DBAccessFactory.GetExcelAccess(filename);			
			DataView dv = exlAccess.QueryDataView("select * from [" + tablename + "]",tablename);

			string strSQL;
			strSQL = "INSERT INTO " + dbtablename + " (";
            
			string strValue;
			strValue="";

			// The key column always comes first with placeholder {0}. Mapped columns follow with
			// {i+1}, counted over the filtered map.
			strSQL += keyfield;
			strValue += "'{0}'";
			int i;
			for(i=0; i<fieldMap.Count;i++)
			{
                if (fieldMap[i][1].ToString().Length > 0)
				{
					strSQL=strSQL+ ","+fieldMap[i][1].ToString();
					strValue=strValue+",'{"+(i+1).ToString() +"}'";
				}
			}

            if (dtFixed != null)
            {
                //已固定的列添加情况下,得到其后的具体下标
                int count = i;
                for (int k = 0; k < dtFixed.Rows.Count; k++)
                {
                    DataRow dr = dtFixed.Rows[k];
                    strSQL = strSQL + "," + dr[ColumnNames].ToString();
                    //检查数据类型
                    if (dr[DataType].ToString().Equals("字符串类型"))
                    {
                        strValue = strValue + ",'{" + (count + 1).ToString() + "}'";
                    }
                    else
                    {
                        strValue = strValue + ",{" + (count + 1).ToString() + "}";
                    }
                    ++count;
                }
            }

			strSQL=strSQL+") VALUES ("+strValue+")";

			try
			{
				DBAccessFactory.GetDBAccess().BeginTransaction();
            
				// One new id is fetched per sheet row, and row n gets newid[n].
				string[] newid = DBAccessFactory.GetDBAccess().GetNewIds(dbtablename,dv.Count);
			
				for(int n=0;n<dv.Count;n++)
				{
					StringBuilder sqlTmp = new StringBuilder(strSQL);
					sqlTmp.Replace("{0}", newid[n]);
					for (int m = 0; m < i; m++)
					{
						if(fieldMap[m][1].ToString().Length!=0)
						{
							string cell = dv[n][fieldMap[m][0].ToString()].ToString();
							// An empty cell replaces the whole quoted placeholder, quotes
							// included, with null. Any other value is escaped and quoted.
							sqlTmp.Replace("'{"+(m+1).ToString()+"}'", cell.Length == 0 ? "null" : "'" + StringConvert.ToSqlString(cell) + "'");
						}
					}

                    if (dtFixed != null)
                    {
                        for (int m = 0; m < dtFixed.Rows.Count; m++)
                        {
                            DataRow dr = dtFixed.Rows[m];
                            //固定列的下标紧接在对照列之后
                            string fixvalue = dr[DataValue].ToString();
                            // For an empty fixed value on a quoted column, the whole quoted
                            // placeholder becomes null. The plain replace after it then handles
                            // unquoted placeholders and any placeholder still left.
                            if (fixvalue.Length == 0)
                                sqlTmp.Replace("'{" + (i + m + 1).ToString() + "}'", "null");
                            sqlTmp.Replace("{" + (i + m + 1).ToString() + "}", fixvalue);
                        }
                    }

					DBAccessFactory.GetDBAccess().ExecNonQuery(sqlTmp.ToString());
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				this.errmsg = "导入成功！";
				return true; 
			}
            catch (Exception e)
            {
                DBAccessFactory.GetDBAccess().EndTransaction(false);

                this.ProcessException("导入失败", e);
                return false;
            }

		}
        ///<summary>向EXCEL导出数据</summary>
		public bool ExportToExcel()
		{
			if(filename == null || filename.Length == 0)
			{
				errmsg = "导出失败：文件名不能为空！";
				return false;
			}
			try
			{	
				if(dataView == null)
				{
					errmsg = "导出失败：数据源不能为空！";
					return false;
				}
				// The new sheet is named after the source DataTable. Columns come from
				// ExportColumns when it has entries, otherwise from every column of the table.
				// Each must exist by that name in the DataView.
				string tableName = dataView.Table.TableName;          
				string[] tabCols;
				if(exportColumns!=null && exportColumns.Count>0)
				{
					tabCols = new string[ exportColumns.Count];
					int m;
					for(m=0;m<exportColumns.Count;m++)
					{
						tabCols[m] = exportColumns[m].ToString();
					}
				}
				else
				{
					tabCols = new string[ dataView.Table.Columns.Count];
					int m;
					for(m=0;m<dataView.Table.Columns.Count;m++)
					{
						tabCols[m] = dataView.Table.Columns[m].ToString();
					}
				}
				string strSQL;
                
				// Every sheet column is created as char(255), and every value is written as a
				// quoted string, whatever its source type.
				strSQL = "CREATE TABLE "+tableName+" (";            
                
				int i;
				for(i=0;i<tabCols.Length;i++)
				{
					if(i>0)
						strSQL+=", ";
					strSQL=strSQL+tabCols[i]+" char(255)";
				}
			
				strSQL+= ")";
               	
				IExcelAccess exlAccess = DBAccessFactory.GetExcelAccess(filename);
				exlAccess.ExecNonQuery(strSQL);
               	
                int n;
                // Rows are written one INSERT at a time, in the DataView's current order and
                // filter. A failure part way leaves the rows already written in the sheet.
                for (n = 0; n < dataView.Count; n++)
                {
                    strSQL = "INSERT INTO " + tableName + " (";
                    
                    int m;
                    for (m = 0; m < tabCols.Length; m++)
                    {
                        if (m > 0)
                            strSQL += ",";
                        strSQL = strSQL + tabCols[m];
                    }
                    strSQL = strSQL + ") VALUES (";
                    for (m = 0; m < tabCols.Length; m++)
                    {
                        if (m > 0)
                            strSQL += ",";
                        strSQL = strSQL + "'" + StringConvert.ToSqlString(dataView[n][tabCols[m]].ToString()) + "'";
                    }
                    strSQL = strSQL + ")";

                    exlAccess.ExecNonQuery(strSQL);
                }

				this.errmsg = "导出成功！";
				return true; 
			}
			catch(Exception e)
			{
				// Only the log gets the failure. ErrMsg keeps whatever it held before.
				this.ProcessException("导出失败",e);
				return false;
			}

        }

		public string ErrMsg
		{
			get { return errmsg; }
			set { errmsg = value; }
		}

        /// <summary>
        /// 添加一组固定列
        /// </summary>
        /// <param name="columnname">列名</param>
        /// <param name="datatype">列数据类型</param>
        /// <param name="fixvalue">固定值</param>
        public void AddFixColumn(string columnname, string datatype, string fixvalue)
        {
            try
            {
                //如果为空，则可进行创建
                if (dtFixed == null)
                {
                    dtFixed = new DataTable();
                    dtFixed.Columns.Add(ColumnNames);
                    dtFixed.Columns.Add(DataType);
                    dtFixed.Columns.Add(DataValue);
                }

                // Column names are unique. A second call with a name already present keeps the
                // first type and value.
                DataRow[] drs = dtFixed.Select("ColumnName='" + columnname + "'");
                //如果已经存在该列,则不进行添加
                if (drs.Length > 0)
                    return;

                //否则，可添加一组固定值
                DataRow drNew = dtFixed.NewRow();
                drNew[ColumnNames] = columnname;
                drNew[DataType] = datatype;
                drNew[DataValue] = fixvalue;

                dtFixed.Rows.Add(drNew);
            }
            catch (Exception e)
            {
                ProcessException("错误", e);
            }
        }
	}
}
