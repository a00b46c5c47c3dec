/*
 * Maps rows of t_performancedetail, ten string columns keyed by performancedetailid, onto
 * properties of the same names. It runs query, count, delete, update and insert statements
 * assembled as SQL text. Retrieve loads the properties by key; Update rewrites the keyed row or,
 * with no key, hands over to Insert, which first replaces the key with NewID. UpdateRows and
 * InsertRows apply a whole DataView inside one transaction, using NewID for missing keys and
 * Delete, through IDValue, for removed rows. Errors never escape: ProcessException logs them and
 * the methods return false, null or -1.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using etier.business;
using etier.business.common;
using etier.db;
using etier.util;
using salary.business.bi;

namespace salary.business.bo
{
	/// <summary>
	/// BusinessObject:performancedetailBO
	/// </summary>
	public class DefaultPerformanceDetailBO : DefaultPerformanceDetailBI
	{
		#region 私有的class全局变量
		/// <summary>
		/// Key of the current record. Retrieve, Delete and Update key on it, Insert replaces it,
		/// and UpdateRows reassigns it via IDValue for each deleted row.
		/// </summary>
		private string performancedetailid;
		/// <summary>
		/// Held as a string and sent quoted in SQL; no date parsing happens in this class.
		/// </summary>
		private string performancedate;
		private string peitemid;
		private string pesubitemid;
		private string pelevelid;
		private string pelevelvalue;
		private string islinked;
		private string description;
		private string employeeid;
		private string status;
		/// <summary>
		/// One-shot override for the next NewID read; null means a fresh id comes from the
		/// database.
		/// </summary>
		private string newid;
		/// <summary>
		/// The constructor attaches OnFireBusinessError, so raising the event in ProcessException
		/// always reaches the log.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError; 
		/// <summary>
		/// True by default, so QueryByCondition labels columns in Chinese unless this is switched
		/// off beforehand.
		/// </summary>
		private bool bChinese = true;
		#endregion
		#region 错误处理代码
		public DefaultPerformanceDetailBO() 
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Turns every caught exception into an event instead of a throw, so callers learn of
			// failure only through the return value.
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg ,strOperateInfo)); 
		}	
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) 
		{
			// Writes only the message; the operation description in the event args is not logged.
			Log.AddLog(e.ErrMsg);	
		}
		#endregion

		#region 组件属性
		public string PERFORMANCEDETAILID
		{
			set{performancedetailid=value;}
			get{return performancedetailid;}
		}
		public string PERFORMANCEDATE
		{
			set{performancedate=value;}
			get{return performancedate;}
		}
		public string PEITEMID
		{
			set{peitemid=value;}
			get{return peitemid;}
		}
		public string PESUBITEMID
		{
			set{pesubitemid=value;}
			get{return pesubitemid;}
		}
		public string PELEVELID
		{
			set{pelevelid=value;}
			get{return pelevelid;}
		}
		public string PELEVELVALUE
		{
			set{pelevelvalue=value;}
			get{return pelevelvalue;}
		}
		public string ISLINKED
		{
			set{islinked=value;}
			get{return islinked;}
		}
		public string DESCRIPTION
		{
			set{description=value;}
			get{return description;}
		}
		public string EMPLOYEEID
		{
			set{employeeid=value;}
			get{return employeeid;}
		}
		public string STATUS
		{
			set{status=value;}
			get{return status;}
		}
		public bool IsShowChineseColumnName 
		{
			set{bChinese = value;}
			get{ return bChinese; }
		}
		#endregion		
		/// <summary>
		/// 主键
		/// </summary>
		public string IDValue 
		{
			// Alias of PERFORMANCEDETAILID, used by UpdateRows to point Delete at each removed
			// row.
			get{return performancedetailid;}
			set{performancedetailid = value;}
		}
		/// <summary>
		/// 获得新生成的主键
		/// </summary>
		public string NewID 
		{
			set{newid = value;}
			get 
			{
				// A value set through the setter is handed out once and then cleared. For example,
				// set NewID and call Insert twice: the first row gets the set value and the second
				// gets a generated id from GetNewId for t_performancedetail.
				if(newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_performancedetail");
				else
				{
					string strTemp = newid;
					newid = null;
					return strTemp;
				}
			}
		}		

		/// <summary>
		/// 得到数据集
		/// </summary>
		/// <returns></returns>
		public virtual DataView QueryByCondition(string strWhere)
		{			
			DataView dataview = null;
			try
			{
				string strSql="SELECT performancedetailid,performancedate,peitemid,pesubitemid,pelevelid,pelevelvalue,islinked,description,employeeid,status FROM t_performancedetail";
				// Condition text is appended unchanged; null or empty returns the whole table.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				dataview = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_performancedetail");
				// Only captions change; column names stay English, so UpdateRows can still match
				// them.
				if(IsShowChineseColumnName)
				{
					dataview.Table.Columns["performancedetailid"].Caption ="考核明细编号";
					dataview.Table.Columns["performancedate"].Caption ="考核日期";
					dataview.Table.Columns["peitemid"].Caption ="考核项目编号";
					dataview.Table.Columns["pesubitemid"].Caption ="考核子项编号";
					dataview.Table.Columns["pelevelid"].Caption ="考核等级编号";
					dataview.Table.Columns["pelevelvalue"].Caption ="考核分值";
					dataview.Table.Columns["islinked"].Caption ="是否连带";
					dataview.Table.Columns["description"].Caption ="备注";
					dataview.Table.Columns["employeeid"].Caption ="员工编号";
					dataview.Table.Columns["status"].Caption ="状态";
				}
			}
			catch(Exception exp)
			{
				ProcessException("检索数据集失败",exp.Message);
			}
			// Null if QueryDataView throws; the failure is already logged.
			return dataview;
		}

		/// <summary>
		///  得到指定条件的记录，找到一条返回true，否则 false. 该方法设置本类的属性
		/// </summary>
		public virtual bool Retrieve()
		{
			object[] theRecord = null;	
			bool isFound = false;			
			try
			{
				// Keyed on PERFORMANCEDETAILID, which must be set first.
				string strSql="SELECT performancedetailid,performancedate,peitemid,pesubitemid,pelevelid,pelevelvalue,islinked,description,employeeid,status FROM t_performancedetail WHERE performancedetailid='"+StringConvert.ToSqlString(PERFORMANCEDETAILID)+"'";
				theRecord = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// No match leaves all ten properties unchanged and returns false.
				if(theRecord != null)
				{
					// Database nulls become empty strings through ToString, so every property is
					// non-null after a hit. An Update right after Retrieve therefore writes ''
					// into columns such as performancedate and description that were null, while
					// blank fields like peitemid are simply left out.
					PERFORMANCEDETAILID=theRecord[0].ToString();
					PERFORMANCEDATE=theRecord[1].ToString();
					PEITEMID=theRecord[2].ToString();
					PESUBITEMID=theRecord[3].ToString();
					PELEVELID=theRecord[4].ToString();
					PELEVELVALUE=theRecord[5].ToString();
					ISLINKED=theRecord[6].ToString();
					DESCRIPTION=theRecord[7].ToString();
					EMPLOYEEID=theRecord[8].ToString();
					STATUS=theRecord[9].ToString();
				
					isFound = true;
				}
			}
			catch(Exception exp)
			{
				ProcessException("检索单条记录失败",exp.Message);
			}
			return isFound;			
		}


		/// <summary>
		///  根据条件得到符合条件的记录数
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{				
				string strSql="SELECT COUNT(*) FROM t_performancedetail";
				if(strWhere!=null &&strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objs!=null)
				{
					// COUNT(*) returns a single cell, converted via its string form.
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception exp)
			{
				ProcessException("根据条件删除记录失败",exp.Message);
			}
			// -1 signals an exception or no record, never a valid count.
			return -1; 			
		}

		/// <summary>
		/// 根据主键删除
		/// </summary>
		public virtual bool Delete()
		{
			bool bResult=false;
			// No key means no statement runs and false is returned.
			if(PERFORMANCEDETAILID!=null && PERFORMANCEDETAILID.Length>0)
			{
				try
				{
					string strSql="DELETE FROM t_performancedetail WHERE performancedetailid='"+StringConvert.ToSqlString(PERFORMANCEDETAILID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult=true;
				}
				catch(Exception exp)
				{
					ProcessException("删除记录失败",exp.Message);
				}
			}		
			return bResult;
		}

		/// <summary>
		/// 根据条件删除记录
		/// strWhere: 条件语 , 例如 ID=100 and NAME=’张三
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult=false;
			try
			{
				// With an empty or null condition, every row of t_performancedetail is deleted.
				string strSql="DELETE FROM t_performancedetail";
				if(strWhere!=null &&strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception exp)
			{
				ProcessException("根据条件删除记录失败",exp.Message);
			}
			return bResult; 			
		}

		/// <summary>
		/// 根据主键更新当前记录，主键为空时插入记录
		/// </summary>
		public virtual bool Update()
		{
			bool bResult=false;
			// A non-blank key updates; a null or whitespace key falls through to Insert, which
			// generates the key.
			if(PERFORMANCEDETAILID!=null && PERFORMANCEDETAILID.Trim().Length>0)
			{
				string strSql="UPDATE t_performancedetail SET ";
					// Putting the key first means each following field can prefix its comma, and
					// the key column is rewritten with its own value.
					if(PERFORMANCEDETAILID!=null && PERFORMANCEDETAILID.Trim().Length>0)
					{
						strSql=strSql+"performancedetailid='"+StringConvert.ToSqlString(PERFORMANCEDETAILID)+"'";
					}
					// Two rules mix below. Performancedate, islinked, description, employeeid and
					// status are written whenever non-null, so an empty string stores ''.
					// Peitemid, pesubitemid, pelevelid and pelevelvalue are written only when
					// non-blank, so a blank value leaves the stored one as it was.
					if(PERFORMANCEDATE!=null )
					{
						strSql=strSql+",";
						strSql=strSql+"performancedate='"+StringConvert.ToSqlString(PERFORMANCEDATE)+"'";
					}
					if(PEITEMID!=null && PEITEMID.Trim().Length>0)
					{
						strSql=strSql+",";
						strSql=strSql+"peitemid='"+StringConvert.ToSqlString(PEITEMID)+"'";
					}
					if(PESUBITEMID!=null && PESUBITEMID.Trim().Length>0)
					{
						strSql=strSql+",";
						strSql=strSql+"pesubitemid='"+StringConvert.ToSqlString(PESUBITEMID)+"'";
					}
					if(PELEVELID!=null && PELEVELID.Trim().Length>0)
					{
						strSql=strSql+",";
						strSql=strSql+"pelevelid='"+StringConvert.ToSqlString(PELEVELID)+"'";
					}
					if(PELEVELVALUE!=null && PELEVELVALUE.Trim().Length>0)
					{
						strSql=strSql+",";
						// Pelevelvalue is sent as a quoted string like every other field.
						strSql=strSql+"pelevelvalue='"+StringConvert.ToSqlString(PELEVELVALUE)+"'";
					}
					if(ISLINKED!=null )
					{
						strSql=strSql+",";
						strSql=strSql+"islinked='"+StringConvert.ToSqlString(ISLINKED)+"'";
					}
					if(DESCRIPTION!=null )
					{
						strSql=strSql+",";
						strSql=strSql+"description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
					}
					if(EMPLOYEEID!=null )
					{
						strSql=strSql+",";
						strSql=strSql+"employeeid='"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
					}
					if(STATUS!=null )
					{
						strSql=strSql+",";
						strSql=strSql+"status='"+StringConvert.ToSqlString(STATUS)+"'";
					}
			
				strSql=strSql+" WHERE performancedetailid='"+StringConvert.ToSqlString(PERFORMANCEDETAILID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult=true;
				}
				catch(Exception exp)
				{
					ProcessException("更新记录失败",exp.Message);
				}
			}
			else
			{
				bResult=Insert();
			}
			return bResult;			
		}

		/// <summary>
		/// 执行一批更新SQL
		/// </summary>
		/// <param name="dv">待保存的数据视图</param>
		/// <returns>是否成功</returns>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool bResult = false;
			try
			{
				System.Collections.ArrayList FieldList = new System.Collections.ArrayList();
				// FieldList takes the names listed in PerformanceDetailEnColumn.Columns that exist
				// in the view's table, keeping list order; names absent from the table return null
				// from the collection and are dropped.
				for(int i=0;i<PerformanceDetailEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PerformanceDetailEnColumn.Columns[i]]!=null)
					{
						FieldList.Add(PerformanceDetailEnColumn.Columns[i]);
					}
				}	

				// All three passes share one transaction; an exception anywhere, including a
				// failed Delete, rolls back the whole batch.
				DBAccessFactory.GetDBAccess().BeginTransaction(); //开始事务
				//下面执行更新操作
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				string strSql;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows whose key is blank are passed over.
					if(dv[i]["performancedetailid"].ToString().Trim().Length>0)			        
					{
						strSql="UPDATE t_performancedetail SET ";
						for(int j=0;j<FieldList.Count;j++)
						{
							// Unlike Update, every FieldList column is set: blank cells become
							// null and other values are trimmed. For example, a row with key d, a
							// blank description and status s, given those three fields, produces
							// SET performancedetailid='d',description=null,status='s' WHERE
							// performancedetailid='d'.
							if(j>0) strSql=strSql+",";
							if(dv[i][FieldList[j].ToString()].ToString().Trim().Length==0)
							{
								strSql=strSql+FieldList[j]+"=null";					
							}
							else
							{
								strSql=strSql+FieldList[j]+"='"+StringConvert.ToSqlString(dv[i][FieldList[j].ToString()].ToString().Trim())+"'";
							}
						}
						strSql=strSql+" WHERE performancedetailid='"+StringConvert.ToSqlString(dv[i]["performancedetailid"].ToString())+"'";				
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				//下面执行新增操作
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					strSql="INSERT INTO t_performancedetail (";
					for(int j=0;j<FieldList.Count;j++)
					{
						if(j>0) strSql=strSql+",";
						strSql=strSql+FieldList[j];					
					}				
					strSql=strSql+") VALUES (";	
					// A keyless new row gets NewID written into the row itself, so the view
					// afterwards shows the stored key; the key reaches VALUES only when
					// performancedetailid is in FieldList.
					if((dv[i]["performancedetailid"].ToString().Length == 0))
					{
						dv[i]["performancedetailid"] = NewID;
					}
					for(int j=0;j<FieldList.Count;j++)
					{
						if(j>0) strSql=strSql+",";			
						if(dv[i][FieldList[j].ToString()].ToString().Trim().Length==0)
						{
							strSql=strSql+"null";					
						}
						else
						{
							// The value is sent untrimmed; trimming only decided whether it turned
							// into null.
							strSql=strSql+"'"+StringConvert.ToSqlString(dv[i][FieldList[j].ToString()].ToString())+"'";
						}
					}				
					strSql=strSql+")";	
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				
				//下面执行删除
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Delete acts on the object's key, so this overwrites PERFORMANCEDETAILID.
					// Delete reports failure by returning false, hence the throw that triggers
					// rollback.
					IDValue=dv[i]["performancedetailid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);	
				bResult=true;	
			}
			catch(Exception exp)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",exp.Message);
			}
			// Reached after commit or rollback alike, restoring the view to current rows. Changes
			// are not accepted, so row states still show what was saved.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bResult;
		}
		/// <summary>
		/// 插入记录
		/// </summary>
		public virtual bool Insert()
		{
			bool bResult=false;
			//非自增长数值类型，插入前需要先取一个ID
			PERFORMANCEDETAILID=NewID;
			string strSql="INSERT INTO t_performancedetail(";
			string strSql1=") VALUES (";
			// The key column goes first with no comma, so each later column adds its own leading
			// comma. The same null-versus-blank rules as Update decide which columns appear.
			if(PERFORMANCEDETAILID!=null&&PERFORMANCEDETAILID.Trim().Length>0)
			{
				strSql=strSql+"performancedetailid";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(PERFORMANCEDETAILID)+"'";
			}
			if(PERFORMANCEDATE!=null)
			{
				strSql=strSql+",";
				strSql1=strSql1+",";
				strSql=strSql+"performancedate";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(PERFORMANCEDATE)+"'";
			}
			if(PEITEMID!=null&&PEITEMID.Trim().Length>0)
			{
				strSql=strSql+",";
				strSql1=strSql1+",";
				strSql=strSql+"peitemid";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(PEITEMID)+"'";
			}
			if(PESUBITEMID!=null&&PESUBITEMID.Trim().Length>0)
			{
				strSql=strSql+",";
				strSql1=strSql1+",";
				strSql=strSql+"pesubitemid";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(PESUBITEMID)+"'";
			}
			if(PELEVELID!=null&&PELEVELID.Trim().Length>0)
			{
				strSql=strSql+",";
				strSql1=strSql1+",";
				strSql=strSql+"pelevelid";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(PELEVELID)+"'";
			}
			if(PELEVELVALUE!=null&&PELEVELVALUE.Trim().Length>0)
			{
				strSql=strSql+",";
				strSql1=strSql1+",";
				strSql=strSql+"pelevelvalue";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(PELEVELVALUE)+"'";
			}
			if(ISLINKED!=null)
			{
				strSql=strSql+",";
				strSql1=strSql1+",";
				strSql=strSql+"islinked";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(ISLINKED)+"'";
			}
			if(DESCRIPTION!=null)
			{
				strSql=strSql+",";
				strSql1=strSql1+",";
				strSql=strSql+"description";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			if(EMPLOYEEID!=null)
			{
				strSql=strSql+",";
				strSql1=strSql1+",";
				strSql=strSql+"employeeid";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
			}
			if(STATUS!=null)
			{
				strSql=strSql+",";
				strSql1=strSql1+",";
				strSql=strSql+"status";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(STATUS)+"'";
			}
			strSql=strSql+strSql1+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult=true;
			}
			catch(Exception exp)
			{
				ProcessException("插入记录失败",exp.Message);
			}
			return bResult;
		}

		/// <summary>
		/// 执行一批插入SQL
		/// </summary>
		/// <param name="dv">待插入的数据视图</param>
		/// <returns>是否成功</returns>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool bResult = false;
			try
			{		
				System.Collections.ArrayList FieldList = new System.Collections.ArrayList();
				for(int i=0;i<PerformanceDetailEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PerformanceDetailEnColumn.Columns[i]]!=null)
					{
						FieldList.Add(PerformanceDetailEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction(); //开始事务
				//下面执行插入
				{
					string strSql;
					// Inserts every row visible under the view's current RowStateFilter,
					// regardless of row state; the filter is neither set nor restored.
					for(int i=0;i<dv.Count;i++)
					{
						strSql="INSERT INTO t_performancedetail (";
						for(int j=0;j<FieldList.Count;j++)
						{
							if(j>0) strSql=strSql+",";
							strSql=strSql+FieldList[j];					
						}				
						strSql=strSql+") VALUES (";
						// Blank or DBNull keys (DBNull's string form is empty) are filled from
						// NewID before the VALUES list is built, and the new key stays in the
						// view.
						if((dv[i]["performancedetailid"] == null)  || (dv[i]["performancedetailid"].ToString().Length == 0))
						{
							dv[i]["performancedetailid"] = NewID;
						}
						for(int j=0;j<FieldList.Count;j++)
						{
							if(j>0) strSql=strSql+",";			
							if(dv[i][FieldList[j].ToString()].ToString().Trim().Length==0)
							{
								strSql=strSql+"null";					
							}
							else
							{
								strSql=strSql+"'"+StringConvert.ToSqlString(dv[i][FieldList[j].ToString()].ToString())+"'";
							}
						}				
						strSql=strSql+")";	
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}		
				// Commits only after every row is inserted; any failing row rolls back the whole
				// batch.
				DBAccessFactory.GetDBAccess().EndTransaction(true);	
				bResult=true;	
			}
			catch(Exception exp)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",exp.Message);
			}
			return bResult;
		}
	}
}
