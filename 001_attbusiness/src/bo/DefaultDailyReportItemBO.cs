/*
 * Maps rows of t_dailyreportitem to and from an object whose string properties mirror the table's
 * columns. It builds every SQL statement as text and runs it through the IDBAccess returned by
 * DBAccessFactory. Single-record methods read and write the current property values, keyed on
 * DAYREPORTITEMID (also exposed as IDValue), while UpdateRows and InsertRows push the pending row
 * states of a DataView inside one transaction. Update falls back to Insert when the key is blank,
 * and Insert always takes its key from NewID. A caught exception becomes a FireBusinessError
 * event, which the default handler writes to the log, and the method then returns null, false or
 * -1.
 */
using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.util;
using etier.business;
using etier.business.bi;
using etier.business.common;
using att.business.bi;

namespace att.business.bo
{
	/// <summary>
	/// 类DefaultDailyReportItemBO的默认实现。
	/// </summary>
	public class DefaultDailyReportItemBO:DefaultDailyReportItemBI
	{
		/// <summary>
		/// Each field backs the upper-case property of the same name and holds one column of
		/// t_dailyreportitem as a string. Null means "not set", and Update and Insert then leave
		/// that column out of the statement.
		/// </summary>
		private String dayreportitemid;
		private String itemname;
		private String displayformular;
		private String dbformular;
		private String description;
		private String orderid;
		private String digit;
		private String itemtype;
		private String hascolor;
		private String comparation;
		private String comparevalue;
		/// <summary>
		/// One-shot key override for NewID, cleared by the first read.
		/// </summary>
		private String newid;
		/// <summary>
		/// 组件内发生错误时生成错误日志。
		/// </summary>
		/// <param name="strErrMsg">将要写入日志的内容</param>
		/// <param name="strOperateInfo">错误发生时的操作类型</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The default handler attached in the constructor logs only e.ErrMsg. Any other
			// subscriber to FireBusinessError receives the same arguments.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
	#region 事件处理区
		public event BusinessErrorEventHandler FireBusinessError;
		protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e) 
		{
			//将出错信息写入日志
			Log.AddLog(e.ErrMsg);
		}
	#endregion 
	
	#region 构造方法区
		/// <summary>
		/// Subscribing the default handler here keeps FireBusinessError non-null, so
		/// ProcessException can invoke it without a null check.
		/// </summary>
		public DefaultDailyReportItemBO() 
		{
			//将缺省的错误处理方法添加到激发事件中。
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}
	#endregion //结束构造。

	#region 缺省属性区
		// 属性名：DAYREPORTITEMID
		// 数据类型：String
		public String DAYREPORTITEMID
		{
			set{dayreportitemid=value;}
			get{return dayreportitemid;}
		}
		// 属性名：ITEMNAME
		// 数据类型：String
		public String ITEMNAME
		{
			set{itemname=value;}
			get{return itemname;}
		}
		// 属性名：DISPLAYFORMULAR
		// 数据类型：String
		public String DISPLAYFORMULAR
		{
			set{displayformular=value;}
			get{return displayformular;}
		}
		// 属性名：DBFORMULAR
		// 数据类型：String
		public String DBFORMULAR
		{
			set{dbformular=value;}
			get{return dbformular;}
		}
		// 属性名：DESCRIPTION
		// 数据类型：String
		public String DESCRIPTION
		{
			set{description=value;}
			get{return description;}
		}
		// 属性名：ORDERID
		// 数据类型：String
		public String ORDERID
		{
			set{orderid=value;}
			get{return orderid;}
		}
		// 属性名：DIGIT
		// 数据类型：String
		public String DIGIT
		{
			set{digit=value;}
			get{return digit;}
		}
		// 属性名：ITEMTYPE
		// 数据类型：String
		public String ITEMTYPE
		{
			set{itemtype=value;}
			get{return itemtype;}
		}
		// 属性名：HASCOLOR
		// 数据类型：String
		public String HASCOLOR
		{
			set{hascolor=value;}
			get{return hascolor;}
		}
		// 属性名：COMPARATION
		// 数据类型：String
		public String COMPARATION
		{
			set{comparation=value;}
			get{return comparation;}
		}
		// 属性名：COMPAREVALUE
		// 数据类型：String
		public String COMPAREVALUE
		{
			set{comparevalue=value;}
			get{return comparevalue;}
		}
		
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
		/// off first.
		/// </summary>
		private bool bChinese=true;
		/// <summary>
		/// 如果是true，则在用SQL语句检索数据集时加列的中文说明；如果是false，则在用SQL语句检索数据集时只加列的英文名
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set{bChinese=value;}
			get{return bChinese;}
		}
		/// <summary>
		/// 获取或设置当前对象所对应表格的主键字段(在数据库中类型为numeeric或char,varchar或nchar, nvarchar)的值。
		/// </summary>
		public string IDValue
		{
			// Alias for DAYREPORTITEMID: both read and write the same field. This is how
			// UpdateRows hands each deleted row's key to Delete.
			set{dayreportitemid=value;}
			get{return dayreportitemid;}
		}
		/// <summary>
		/// 获取或设置当前对象所对应表格的主键字段下一个可用值。如果此属性没有被设置，则读取该属性时会自动计算一个新值；
		/// 设置的值被读取一次后即被清除。
		/// </summary>
		public virtual String NewID
		{
			set{newid=value;}
			get
			{
				// While no override is pending, each read makes a new GetNewId call for
				// t_dailyreportitem and stores nothing. Example: after NewID = "A1", the first
				// read returns "A1" and resets the field, and the next read calls GetNewId again.
				if(newid == null)
				{
					IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
					return dbAccess.GetNewId("t_dailyreportitem");
				}
				else
				{
					string strReturn = newid;
					newid = null;
					return strReturn;
				}
			}
		}
	#endregion //缺省属性定义结束

		/// <summary>
		/// 根据给定的条件检索数据库对应表的数据集。
		/// </summary>
		/// <param name="strWhere">给定的条件</param>
		/// <returns>数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dataview=null;
			try 
			{
				string strSQL="";
				// A null or empty strWhere selects every row. Otherwise the condition text is
				// appended unchanged after WHERE.
				strSQL="SELECT dayreportitemid,itemname,displayformular,dbformular,description,orderid,digit,itemtype,hascolor,comparation,comparevalue FROM t_dailyreportitem";
				if(strWhere!=null && strWhere.Length>0) 
				{
					strSQL=strSQL+" WHERE "+strWhere;
				}
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
				dataview=dbAccess.QueryDataView(strSQL,"t_dailyreportitem");
				
				// Captions change only the display text. The column names stay the English ones
				// that the rest of this class reads by name.
				if(IsShowChineseColumnName)
				{
					dataview.Table.Columns["dayreportitemid"].Caption="项目编号";
					dataview.Table.Columns["itemname"].Caption="项目名称";
					dataview.Table.Columns["displayformular"].Caption="显示公式";
					dataview.Table.Columns["dbformular"].Caption="数据库公式";
					dataview.Table.Columns["description"].Caption="备注";
					dataview.Table.Columns["orderid"].Caption="序号";
					dataview.Table.Columns["digit"].Caption="小数位数";
					dataview.Table.Columns["itemtype"].Caption="项目类型";
					dataview.Table.Columns["hascolor"].Caption="异常提示";
					dataview.Table.Columns["comparation"].Caption="比较符号";
					dataview.Table.Columns["comparevalue"].Caption="比较值";
				}
			}
			catch (Exception ex) 
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			// Null if the query itself failed. If only a caption lookup failed, the view that was
			// already loaded is returned.
			return dataview;
		}
		/// <summary>
		/// 根据对象的主键的值检索具体一条记录的信息
		/// </summary>
		/// <returns>检索到记录返回true，否则返回false</returns>
		public virtual bool Retrieve()
		{
			bool bReturn=false;
			try 
			{
				// The key comes from DAYREPORTITEMID, so it must be set before the call. The
				// select order must match the objResult indexes read below.
				string strSQL="SELECT dayreportitemid,itemname,displayformular,dbformular,description,orderid,digit,itemtype,hascolor,comparation,comparevalue FROM t_dailyreportitem WHERE dayreportitemid='"+StringConvert.ToSqlString(DAYREPORTITEMID)+"'";
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();

				object[] objResult = dbAccess.QueryOneRecord(strSQL);
				// A null result means no matching row: every property is left untouched and false
				// is returned.
				if(objResult!=null)
				{
					// Database nulls arrive as DBNull, whose ToString is empty, so such columns
					// become "" rather than null. A later Update then writes them back as empty
					// strings, except orderid and comparevalue, which it skips when blank.
					DAYREPORTITEMID = objResult[0].ToString();
					ITEMNAME = objResult[1].ToString();
					DISPLAYFORMULAR = objResult[2].ToString();
					DBFORMULAR = objResult[3].ToString();
					DESCRIPTION = objResult[4].ToString();
					ORDERID = objResult[5].ToString();
					DIGIT = objResult[6].ToString();
					ITEMTYPE = objResult[7].ToString();
					HASCOLOR = objResult[8].ToString();
					COMPARATION = objResult[9].ToString();
					COMPAREVALUE = objResult[10].ToString();
					
					bReturn = true;
				}
			}
			catch (Exception ex) 
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bReturn;
		}
		/// <summary>
		/// 根据给定的条件，返回满足条件的记录数。
		/// </summary>
		/// <param name="strWhere">给定的条件</param>
		/// <returns>返回满足条件的记录数。如果出错，则返回-1</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try 
			{
				string strSQL="SELECT COUNT(*) FROM t_dailyreportitem";
				if(strWhere!=null && strWhere.Length>0) 
				{
					strSQL=strSQL+" WHERE "+strWhere;
				}
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
				object[] objResult = dbAccess.QueryOneRecord(strSQL);
				if(objResult!=null)
				{
					// The count arrives as an object and is parsed through its string form. A
					// missing row or any exception leads to -1, so callers must treat -1 as
					// failure, not as zero rows.
					return Convert.ToInt32(objResult[0].ToString());
				}
			}
			catch (Exception ex) 
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}
			return -1;
		}
		/// <summary>
		/// 根据当前对象的主键的值删除一条记录
		/// </summary>
		/// <returns>删除成功则返回true，否则返回false</returns>
		public virtual bool Delete()
		{
			bool bReturn=false;
			// An empty key skips the statement and returns false. True only means the DELETE ran
			// without an exception, even if no row matched.
			if(DAYREPORTITEMID!=null && DAYREPORTITEMID.Length>0)
			{
				try 
				{
					string strSQL="DELETE FROM t_dailyreportitem WHERE dayreportitemid='"+StringConvert.ToSqlString(DAYREPORTITEMID)+"'";
					IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
					dbAccess.ExecNonQuery(strSQL);
					bReturn=true;
				}
				catch (Exception ex) 
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bReturn;
		}
		/// <summary>
		/// 根据给定的条件删除记录。
		/// </summary>
		/// <param name="strWhere">给定的条件。如果参数strWhere为空，则为删除所有的记录</param>
		/// <returns>如果成功，则返回true，否则返回false</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bReturn=false;
			try 
			{
				// With a null or empty strWhere the statement has no WHERE and removes every row
				// in the table.
				string strSQL="DELETE FROM t_dailyreportitem";
				if(strWhere!=null && strWhere.Length>0) 
				{
					strSQL=strSQL+" WHERE "+strWhere;
				}
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
				dbAccess.ExecNonQuery(strSQL);
				bReturn = true;
			}
			catch (Exception ex) 
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bReturn;
		}
		/// <summary>
		///  根据当前对象的内容更新对应的记录。
		///  如果当前对象的主键的值为空，则插入新的记录。
		/// </summary>
		/// <returns>如果成功，则返回true，否则返回false</returns>
		public virtual bool Update()
		{
			bool bReturn = false;

			// A blank or whitespace key means the object is new, so the else branch inserts it
			// under a freshly generated key instead.
			if(DAYREPORTITEMID!=null && DAYREPORTITEMID.Trim().Length>0) 
			{
				string strSQL="UPDATE t_dailyreportitem SET ";
				if(DAYREPORTITEMID!=null && DAYREPORTITEMID.Trim().Length>0) 
				{
					// The outer check already guarantees this branch runs. The key is written
					// first, assigned to itself, so every later column can start with a comma.
					strSQL=strSQL+"dayreportitemid="+"'"+StringConvert.ToSqlString(DAYREPORTITEMID)+"'";
				}
				// Null properties are left out, keeping their stored values. orderid and
				// comparevalue are also left out when they hold only whitespace, so this method
				// cannot clear them.
				if(ITEMNAME!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"itemname="+"'"+StringConvert.ToSqlString(ITEMNAME)+"'";
				}
				if(DISPLAYFORMULAR!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"displayformular="+"'"+StringConvert.ToSqlString(DISPLAYFORMULAR)+"'";
				}
				if(DBFORMULAR!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"dbformular="+"'"+StringConvert.ToSqlString(DBFORMULAR)+"'";
				}
				if(DESCRIPTION!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"description="+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				if(ORDERID!=null && ORDERID.Trim().Length>0) 
				{
					strSQL+=",";
					strSQL=strSQL+"orderid="+"'"+StringConvert.ToSqlString(ORDERID)+"'";
				}
				if(DIGIT!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"digit="+"'"+StringConvert.ToSqlString(DIGIT)+"'";
				}
				if(ITEMTYPE!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"itemtype="+"'"+StringConvert.ToSqlString(ITEMTYPE)+"'";
				}
				if(HASCOLOR!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"hascolor="+"'"+StringConvert.ToSqlString(HASCOLOR)+"'";
				}
				if(COMPARATION!=null)
				{
					strSQL+=",";
					strSQL=strSQL+"comparation="+"'"+StringConvert.ToSqlString(COMPARATION)+"'";
				}
				if(COMPAREVALUE!=null && COMPAREVALUE.Trim().Length>0) 
				{
					strSQL+=",";
					strSQL=strSQL+"comparevalue="+"'"+StringConvert.ToSqlString(COMPAREVALUE)+"'";
				}
				strSQL=strSQL+" WHERE dayreportitemid='"+StringConvert.ToSqlString(DAYREPORTITEMID)+"'";
				try
				{
					IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
					dbAccess.ExecNonQuery(strSQL);
					bReturn = true;
				}
				catch (Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				// Example: with DAYREPORTITEMID "" the call becomes Insert, which replaces the key
				// with NewID and keeps it on the object after success.
				bReturn = Insert();
			}
			return bReturn;
		}
		/// <summary>
		/// 根据给定的数据集更新数据库对应表中的数据。
		/// 这个方法对数据集中的状态为插入的行，做插入操作；对数据集中的状态为修改的行，做更新操作；
		/// 对数据集中的状态为删除的行，将调用Delete()方法 ；
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>如果成功，则返回true，否则返回false</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn=false;
			try 
			{
				ArrayList al = new ArrayList();
				// Collects the non-key columns that are both listed in DailyReportItemEnColumn and
				// present in the view's table. Only these are written by the update and insert
				// passes.
				for(int i=0;i<DailyReportItemEnColumn.Columns.Length;i++)
				{
					if(DailyReportItemEnColumn.Columns[i]!="dayreportitemid" && dv.Table.Columns[DailyReportItemEnColumn.Columns[i]]!=null)
					{
						al.Add(DailyReportItemEnColumn.Columns[i]);
					}
				}
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
				// Updates, inserts and deletes run in one transaction so they commit or roll back
				// together. The catch block ends it with false.
				dbAccess.BeginTransaction();
				string strSQL;
				// First pass: rows edited since the last AcceptChanges. Rows with a blank key are
				// skipped, and every listed column is rewritten with its trimmed value.
				dv.RowStateFilter=  DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					//全部更新
					if(dv[i]["dayreportitemid"].ToString().Trim().Length>0)
					{
						strSQL="UPDATE t_dailyreportitem SET ";
						for(int j=0;j<al.Count;j++)
						{
							if(j>0)
							{
								strSQL+=",";
							}
							// Example: a cell holding "  " trims to length 0 and is sent as
							// description=null, while " 2 " is written as '2'.
							if(dv[i][al[j].ToString()].ToString().Trim().Length==0)
							{
								strSQL=strSQL+al[j]+"=null";
							}
							else
							{
								strSQL=strSQL+al[j]+"='"+
									StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString().Trim())+"'";
							}
						}
						strSQL=strSQL+" WHERE dayreportitemid='"+StringConvert.ToSqlString(dv[i]["dayreportitemid"].ToString()) +"'";
						dbAccess.ExecNonQuery(strSQL);
					}
				}
				// Second pass: added rows. The key goes first so each listed column can follow a
				// comma, and unlike the update pass, values are not trimmed before quoting.
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					//插入新记录
					strSQL="INSERT INTO t_dailyreportitem (dayreportitemid";

					//前段
					for(int j=0;j<al.Count;j++)
					{
						strSQL+=",";
						strSQL=strSQL+al[j];
					}
					if(dv[i]["dayreportitemid"].ToString().Length==0)
					{
					// A blank key is filled from NewID and written back into the row, so after
					// AcceptChanges the view shows the key that was stored.
					dv[i]["dayreportitemid"] = NewID;
					}
					strSQL=strSQL+ ") VALUES ('"+StringConvert.ToSqlString(dv[i]["dayreportitemid"].ToString())+"'";
					//后段
					for(int j=0;j<al.Count;j++)
					{
						strSQL+=",";
						if(dv[i][al[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL+="null";
						}
						else
						{
							strSQL=strSQL+"'"+
								StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+"'";
						}
					}
					strSQL+=")";
					dbAccess.ExecNonQuery(strSQL);
				}
				// Third pass: deleted rows. Reading through the view gives each row's original
				// key, which is handed to Delete via IDValue. Delete reports failure as false
				// rather than throwing, so the explicit throw is what causes the rollback.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					//删除记录
					IDValue = dv[i]["dayreportitemid"].ToString();
					if(!Delete())
						throw new Exception("删除记录失败");
				}
				// AcceptChanges runs only after a successful commit. On failure the rows keep
				// their Added, Modified and Deleted states, and the same view can be passed again.
				dbAccess.EndTransaction(true);
				dv.Table.AcceptChanges();
				bReturn=true;
			}
			catch(Exception ex) 
			{
				// Rollback goes through a new GetDBAccess call because the local dbAccess is
				// declared inside the try block.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// The filter is reset to CurrentRows on both paths, not restored to what the caller
			// had set.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bReturn;
		}
		/// <summary>
		/// 根据当前对象的属性值向数据库插入一条新的记录
		/// </summary>
		/// <returns>插入记录成功看返回true，否则返回false</returns>
		public virtual bool Insert()
		{
			bool bReturn=false;
			// The current key is always replaced with NewID, so any key already on the object is
			// ignored. After success the new key stays on the object for later Update or Delete
			// calls.
			DAYREPORTITEMID = NewID;
			string strSQL="INSERT INTO t_dailyreportitem(";
			string strValue=") VALUES (";
			// Writing the key first lets the column and value lists start without a comma. Every
			// later column adds one.
			if(DAYREPORTITEMID!=null && DAYREPORTITEMID.Trim().Length>0)
			{
				strSQL+="dayreportitemid";
				strValue+="'"+StringConvert.ToSqlString(DAYREPORTITEMID)+"'";
			}
			if(ITEMNAME!=null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="itemname";
				strValue+="'"+StringConvert.ToSqlString(ITEMNAME)+"'";
			}
			if(DISPLAYFORMULAR!=null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="displayformular";
				strValue+="'"+StringConvert.ToSqlString(DISPLAYFORMULAR)+"'";
			}
			if(DBFORMULAR!=null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="dbformular";
				strValue+="'"+StringConvert.ToSqlString(DBFORMULAR)+"'";
			}
			if(DESCRIPTION!=null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="description";
				strValue+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			// orderid and comparevalue are left out of the INSERT when blank. The other properties
			// are left out only when null.
			if(ORDERID!=null && ORDERID.Trim().Length>0) 
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="orderid";
				strValue+="'"+StringConvert.ToSqlString(ORDERID)+"'";
			}
			if(DIGIT!=null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="digit";
				strValue+="'"+StringConvert.ToSqlString(DIGIT)+"'";
			}
			if(ITEMTYPE!=null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="itemtype";
				strValue+="'"+StringConvert.ToSqlString(ITEMTYPE)+"'";
			}
			if(HASCOLOR!=null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="hascolor";
				strValue+="'"+StringConvert.ToSqlString(HASCOLOR)+"'";
			}
			if(COMPARATION!=null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="comparation";
				strValue+="'"+StringConvert.ToSqlString(COMPARATION)+"'";
			}
			if(COMPAREVALUE!=null && COMPAREVALUE.Trim().Length>0) 
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="comparevalue";
				strValue+="'"+StringConvert.ToSqlString(COMPAREVALUE)+"'";
			}
			// Example: with only ITEMNAME "x" set and NewID returning "5", the text becomes INSERT
			// INTO t_dailyreportitem(dayreportitemid,itemname) VALUES ('5','x'), provided
			// ToSqlString returns these values as they are.
			strSQL=strSQL+strValue+")";

			try
			{
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
				dbAccess.ExecNonQuery(strSQL);
				bReturn = true;
			}
			catch (Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			
			return bReturn;
		}
		/// <summary>
		/// 向数据库插入数据集中状态为添加的记录。
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>如果成功，则返回true，否则返回false</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bReturn=false;
			// The caller's filter is saved so it can be restored at the end on both success and
			// failure.
			DataViewRowState oldFilter = dv.RowStateFilter;
			try 
			{
				ArrayList al = new ArrayList();
				// Unlike UpdateRows, the key column stays in the list when the table has it. The
				// key is then written by the same loop as the other columns.
				for(int i=0;i<DailyReportItemEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[DailyReportItemEnColumn.Columns[i]]!=null)
					{
						al.Add(DailyReportItemEnColumn.Columns[i]);
					}
				}
				IDBAccess dbAccess = DBAccessFactory.GetDBAccess();
				dbAccess.BeginTransaction();
				string strSQL;
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					//插入新记录
					strSQL="INSERT INTO t_dailyreportitem (";

					//前段
					for(int j=0;j<al.Count;j++)
					{
						if(j>0)
						{
							strSQL+=",";
						}
						strSQL=strSQL+al[j];
					}
					strSQL=strSQL+ ") VALUES (";
					// Missing keys are filled from NewID before the value loop, so the new key is
					// what gets written. The table must have a dayreportitemid column, since this
					// check reads it by name.
					if(dv[i]["dayreportitemid"]== null || dv[i]["dayreportitemid"].ToString().Length==0)
					{
						dv[i]["dayreportitemid"] = NewID;
					}
					//后段
					for(int j=0;j<al.Count;j++)
					{
						if(j>0)
						{
							strSQL+=",";
						}
						// Blank or whitespace-only cells become SQL null. Other values are quoted
						// untrimmed.
						if(dv[i][al[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL+="null";
						}
						else
						{
							strSQL=strSQL+"'"+
								StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+"'";
						}
					}
					strSQL+=")";
					dbAccess.ExecNonQuery(strSQL);
				}
				dbAccess.EndTransaction(true);
				// Committed rows are marked unchanged, so a later UpdateRows or InsertRows does
				// not write them again.
				dv.Table.AcceptChanges();
				bReturn=true;
			}
			catch(Exception ex) 
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			dv.RowStateFilter = oldFilter;
			return bReturn;
		}
		
	}
}
