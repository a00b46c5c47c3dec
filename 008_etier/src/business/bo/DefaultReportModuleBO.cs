/*
 * Maps one row of u_reportmodule to four string properties and reads and writes that table with
 * SQL text built from them, from caller WHERE fragments, or from DataView row states.
 * Single-record methods key on REPORTMODULEID, and Update falls back to Insert for a blank key.
 * The batch methods reserve keys in bulk with GetNewIds. After EndTransaction(true) they call
 * AcceptChanges on the table, so saved edits no longer count as pending. Failures are caught and
 * reported through ProcessException and FireBusinessError.
 */
using System;
using etier.business.common;
using etier.business.bi;
using etier.util;
using System.Collections;
using System.Data;
using etier.db;
namespace etier.business.bo
{
	public class DefaultReportModuleBO: DefaultReportModuleBI,BusinessInterface
	{
		#region 统一定义业务异常事件
		/// <summary>
		/// Raised from ProcessException; the constructor's subscription logs ErrMsg for each
		/// failure.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// BusinessErrorEventArgs receives the message first and the operation label second,
			// the reverse of this method's parameter order.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#endregion
		
		#region 构造函数
		public DefaultReportModuleBO()
		{
			FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion
		
		#region 数据类属性		
		/// <summary>
		/// Update and Insert treat null in these fields as "leave the column out". A DBNull read by
		/// Retrieve becomes an empty string instead.
		/// </summary>
		private string reportmoduleid;
		private string reportmodulename;
		private string modulename;
		private string description;

		public string REPORTMODULEID
		{
			set { reportmoduleid = value; } 
			get { return reportmoduleid; }
		}
		
		public string REPORTMODULENAME
		{
			set { reportmodulename = value; } 
			get { return reportmodulename; }
		}
		
		public string MODULENAME
		{
			set { modulename = value; } 
			get { return modulename; }
		}
		
		public string DESCRIPTION
		{
			set { description = value; } 
			get { return description; }
		}

		#endregion
		
		#region Internal Attributes	
		private bool bChinese = true;
		/// <summary>
		/// 是否返回中文字段名
		/// </summary>
		public bool IsShowChineseColumnName 
		{
			get { return bChinese; }
			set { bChinese = value; }
		}
		#endregion

		#region IBusinessComponent 成员
		/// <summary>
		/// 主键标志属性
		/// </summary>
		public string IDValue
		{
			get{ return reportmoduleid; }
			set{ reportmoduleid = value; }
		}

		/// <summary>
		/// An assigned value is returned by the next read only and then cleared; otherwise each
		/// read calls GetNewId("u_reportmodule"). The batch methods below do not read NewID.
		/// </summary>
		private string newid = null;
		public virtual string NewID
		{
			get
			{ 
				if (newid==null)
				{
					return  DBAccessFactory.GetDBAccess().GetNewId("u_reportmodule"); 
				}
				else
				{
					string tmpid = newid;
					newid = null;
					return tmpid;
				}
			}
			set
			{
				newid = value;
			}
		}

		/// <summary>
		/// 根据指定条件检索数据集
		/// </summary>
		/// <param name="strWhere">where条件</param>
		/// <returns>相应的数据集对象</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView result = null;

			try
			{
				string strSql = "SELECT reportmoduleid,reportmodulename,modulename,description FROM u_reportmodule";

				if (strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE " + strWhere;
				}
				// On failure of the query or a caption assignment, null is returned after
				// ProcessException reports the error.
				result = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"u_reportmodule");

				if (this.IsShowChineseColumnName)
				{
					result.Table.Columns["reportmoduleid"].Caption = "报表模块编号";
					result.Table.Columns["reportmodulename"].Caption = "报表模块名称";
					result.Table.Columns["modulename"].Caption = "所属模块";
					result.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			return result;

		}

	
		/// <summary>
		/// 主键检索详细记录
		/// </summary>
		/// <returns>是否检索成功</returns>
		public virtual bool Retrieve()
		{	
			bool bResult = false;

			try
			{
				string strSQL = "SELECT reportmoduleid,reportmodulename,modulename,description FROM u_reportmodule WHERE reportmoduleid='" + StringConvert.ToSqlString(this.REPORTMODULEID) + "'";
				object[] objResult = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				// Values are taken by position 0 to 3 in SELECT order. A null array leaves the
				// properties unchanged and returns false.
				if( objResult != null)
				{
					REPORTMODULEID=objResult[0].ToString();
					REPORTMODULENAME=objResult[1].ToString();
					MODULENAME=objResult[2].ToString();
					DESCRIPTION=objResult[3].ToString();
					bResult = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}

			return bResult;
		}


		/// <summary>
		/// 根据条件返回记录数
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>记录数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string sql = "SELECT COUNT(*) FROM u_reportmodule";
				if (strWhere != null && strWhere.Length >0 )
				{
					sql += " WHERE " + strWhere;
				}
				object[] objResult = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if( objResult != null)
				{
					// -1 signals either no result row or a failed query, never a real count.
					return Convert.ToInt32(objResult[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}

			return -1;
		}

		/// <summary>
		/// 主键删除操作
		/// </summary>
		/// <returns>是否删除成功</returns>
		public virtual bool Delete()
		{	
			bool bResult = false;

			// With a null or empty key nothing is deleted, false is returned and no error event
			// fires.
			if (this.REPORTMODULEID!=null && this.REPORTMODULEID.Length>0)
			{
				try
				{
					string strSQL = "DELETE FROM u_reportmodule WHERE reportmoduleid='" + StringConvert.ToSqlString(this.REPORTMODULEID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL); 

					bResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}

			return bResult;
		}

		/// <summary>
		/// 根据where条件删除指定的记录
		/// </summary>
		/// <param name="strWhere">删除条件</param>
		/// <returns>是否删除成功</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				string sql = "DELETE FROM u_reportmodule";
				// Without a condition every row of u_reportmodule is deleted.
				if (strWhere != null && strWhere.Length >0 )
				{
					sql += " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				bResult = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}

			return bResult;
		}

		/// <summary>
		/// 根据主键更新操作
		/// </summary> 
		/// <returns>是否更新成功</returns>
		public virtual bool Update()
		{	
			bool bResult = false;

			// A blank key routes to Insert. Otherwise reportmoduleid set to its own value leads
			// the SET list, so each further non-null property can be appended with a leading
			// comma.
			if (this.REPORTMODULEID!=null && this.REPORTMODULEID.Trim().Length>0)
			{
				string strSql = "UPDATE u_reportmodule SET ";

				if (this.REPORTMODULEID != null && this.REPORTMODULEID.Trim().Length>0)
				{
					strSql += "reportmoduleid='" + StringConvert.ToSqlString(this.REPORTMODULEID) + "'";
				}

				if(this.REPORTMODULENAME!=null)
				{
					strSql += ",";
					strSql += "reportmodulename='" + StringConvert.ToSqlString(this.REPORTMODULENAME) + "'";
				}

				if(this.MODULENAME!=null)
				{
					strSql += ",";
					strSql += "modulename='" + StringConvert.ToSqlString(this.MODULENAME) + "'";
				}

				if(this.DESCRIPTION!=null)
				{
					strSql += ",";
					strSql += "description='" + StringConvert.ToSqlString(this.DESCRIPTION) + "'";
				}

			
				strSql += " WHERE reportmoduleid='" + StringConvert.ToSqlString(this.REPORTMODULEID) + "'";

				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);          
					bResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				bResult = Insert();
			}

			return bResult;
		}

		/// <summary>
		/// 根据主键批量更新操作
		/// </summary>
		/// <param name="dv">需要更新的数据集</param>
		/// <returns>是否更新成功</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;

			try
			{
				ArrayList columnArray = new ArrayList();
				for (int i=0;i<ReportModuleEnColumn.Columns.Length;i++)
				{
					// reportmoduleid is kept out of the column list, so the UPDATE never rewrites
					// the key and the INSERT writes it separately as its first column.
					if (ReportModuleEnColumn.Columns[i] != "reportmoduleid" && dv.Table.Columns[ReportModuleEnColumn.Columns[i]] != null)
					{
						columnArray.Add(ReportModuleEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();

				//修改操作
				string sql = null;
				// Modified rows with a non-blank key become UPDATEs of every listed column; values
				// blank after trimming are sent as null, and others are trimmed.
				dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
				for (int j=0;j<dv.Count;j++)
				{
					if (dv[j]["reportmoduleid"].ToString().Trim().Length!=0)
					{
						sql = "UPDATE u_reportmodule SET ";
						for (int i=0;i<columnArray.Count;i++)
						{
							if (i>0) sql += ",";
							if (dv[j][columnArray[i].ToString()].ToString().Trim().Length == 0)
							{
								sql += columnArray[i] + "=null"; 
							}
							else
							{
								sql += columnArray[i] + "='" + StringConvert.ToSqlString(dv[j][columnArray[i].ToString()].ToString().Trim()) + "'";
							}
						}
						sql += " WHERE reportmoduleid='" + StringConvert.ToSqlString(dv[j]["reportmoduleid"].ToString()) + "'";

						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}

				//增加操作
				dv.RowStateFilter = System.Data.DataViewRowState.Added;
				// Keys are reserved only when at least one Added row exists, one per Added row.
				// ids[i] pairs with the i-th Added row and is used only when that row has no key.
				if (dv.Count>0)
				{
					string[] ids = DBAccessFactory.GetDBAccess().GetNewIds("u_reportmodule",dv.Count);
					for (int i=0;i<dv.Count;i++)
					{
						sql = "INSERT INTO u_reportmodule (reportmoduleid";

						for (int j=0;j<columnArray.Count;j++)
						{
							sql += ",";
							sql += columnArray[j]; 
						}

						// Example: with two Added rows where only the second lacks a key, ids[1]
						// is written into that row and into its VALUES list, and ids[0] goes
						// unused.
						if (dv[i]["reportmoduleid"].ToString().Length == 0)
						{
							dv[i]["reportmoduleid"] = ids[i];
						}

						sql += ") VALUES ('" + StringConvert.ToSqlString(dv[i]["reportmoduleid"].ToString()) + "'";

						for (int j=0;j<columnArray.Count;j++)
						{
							sql += ",";
							if (dv[i][columnArray[j].ToString()].ToString().Trim().Length == 0)
							{
								sql += "null";  
							}
							else
							{
								sql += "'"+ StringConvert.ToSqlString(dv[i][columnArray[j].ToString()].ToString()) + "'";
							}
						}
						sql += ")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}

				//删除操作
				dv.RowStateFilter = System.Data.DataViewRowState.Deleted;
				// A false from Delete aborts the batch only when the row has a key; a removed row
				// whose key is empty is passed over.
				for (int i=0;i<dv.Count;i++)
				{
					this.IDValue = dv[i]["reportmoduleid"].ToString();
					if (!this.Delete() && this.IDValue.Length>0)
					{
						throw new Exception("删除记录失败");
					}
				}	
		
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Row states are cleared only after EndTransaction(true). On failure the DataView
				// keeps its pending changes, so the caller can submit them again.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Runs on both paths to restore the view of current rows after the filters used above.
			dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
			return bResult;
		}


		/// <summary>
		/// 插入一条记录
		/// </summary> 
		/// <returns>是否插入成功</returns>
		public virtual bool Insert()
		{	
			bool bResult = false;

			// Any existing key is replaced by NewID before the SQL is built.
			this.REPORTMODULEID = NewID;
			string strInsertSQL = "INSERT INTO u_reportmodule(";
			string strValuesSQL = ") VALUES (";

			if (this.REPORTMODULEID != null && this.REPORTMODULEID.Trim().Length>0)
			{
				strInsertSQL += "reportmoduleid";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.REPORTMODULEID) + "'";
			}

			// Null properties are left out of the column list and the VALUES list together, one
			// comma added to each.
			if(this.REPORTMODULENAME!=null)
			{
				strInsertSQL += ",";
				strValuesSQL += ",";
				strInsertSQL += "reportmodulename";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.REPORTMODULENAME)+"'";
			}

			if(this.MODULENAME!=null)
			{
				strInsertSQL += ",";
				strValuesSQL += ",";
				strInsertSQL += "modulename";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.MODULENAME)+"'";
			}

			if(this.DESCRIPTION!=null)
			{
				strInsertSQL += ",";
				strValuesSQL += ",";
				strInsertSQL += "description";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.DESCRIPTION)+"'";
			}

		
			strInsertSQL += strValuesSQL + ")";

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strInsertSQL);   
				bResult = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}		

			return bResult;
		}
		

		/// <summary>
		/// 批量插入记录操作
		/// </summary>
		/// <param name="dv">需要插入的数据集</param>
		/// <returns>是否批量插入成功</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;

			// A null or empty view returns false without starting a transaction or raising an
			// error.
			if (dv==null || dv.Count == 0) return false;

			try
			{
				ArrayList columnArray = new ArrayList();
				// One key is reserved per visible row before the transaction begins; ids[i] is
				// used only where row i has no key.
				string[] ids = DBAccessFactory.GetDBAccess().GetNewIds("u_reportmodule",dv.Count);
				for (int i=0;i<ReportModuleEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[ReportModuleEnColumn.Columns[i]] != null)
					{
						columnArray.Add(ReportModuleEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();

				//增加操作
				for (int i=0;i<dv.Count;i++)
				{
					// Every row visible under the view's current RowStateFilter is inserted,
					// whatever its row state.
					string sql = "INSERT INTO u_reportmodule (";

					for (int j=0;j<columnArray.Count;j++)
					{
						if (j>0) sql += ",";
						sql += columnArray[j]; 
					}

					sql += ") VALUES (";

					//主键值若为空，则获取一个新的主键值
					if (dv[i]["reportmoduleid"] == null || dv[i]["reportmoduleid"].ToString().Length == 0)
					{
						dv[i]["reportmoduleid"] = ids[i];
					}

					for (int j=0;j<columnArray.Count;j++)
					{
						if (j>0) sql += ",";
						// Values blank after trimming become null; other values are quoted
						// untrimmed.
						if (dv[i][columnArray[j].ToString()].ToString().Trim().Length == 0)
						{
							sql += "null";  
						}
						else
						{
							sql += "'"+ StringConvert.ToSqlString(dv[i][columnArray[j].ToString()].ToString()) + "'";
						}
					}
					sql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
		
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// After EndTransaction(true), AcceptChanges marks all rows Unchanged, so a later
				// UpdateRows will not insert them again.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}

			return bResult;
		}

		#endregion
		
	}
}
