/*
 * Keeps one row of the t_attclass table in string properties and moves it to and from the
 * database, and also runs set-based queries, counts, deletes and batch saves from a DataView. Each
 * SQL statement is built as text and sent through DBAccessFactory.GetDBAccess(). Single-row
 * methods work from ATTCLASSID: Retrieve fills the properties from it, Update writes them back or
 * falls through to Insert, and Delete removes by it. Errors are caught inside each method and
 * passed to ProcessException, which raises businessError so that the log handler wired in the
 * constructor records them. Callers therefore see a false, null or -1 result rather than an
 * exception.
 */
using System;
using System.Data;
using System.Collections;
using System.Reflection.Emit;
using att.business.bi;
using etier.db;
using etier.util;
using etier.business;

namespace att.business.bo
{
	/// <summary>
	/// Each property holds one column as a string, and a null value means "not set", which Update
	/// and Insert use to decide which columns to write.
	/// </summary>
	public class DefaultAttClassBO : DefaultAttClassBI
	{
		private string attclassid;//时段编号
		private string attclassname;//时段名称
		private string checkintime;//上班时间
		private string checkouttime;//下班时间
		private string startcheckin;//开始签到时间
		private string endcheckin;//结束签到时间
		private string startcheckout;//开始签退时间
		private string endcheckout;//结束签退时间
		private string displaycolor;//显示颜色
		private string lateignore;//迟到忽略分数
		private string leaveignore;//早退忽略分数
		private string needcheckin;//是否必须签到
		private string needcheckout;//是否必须签退
		private string countday;//计工作日
		private string countminute;//计工作分数
		private string description;//备注
		
		/// <summary>
		/// One-shot ID that overrides the generated key; the NewID getter hands it out once and
		/// then clears it.
		/// </summary>
		private string newid = null;

		/// <summary>
		/// Every failure routed through ProcessException is raised on this event; outside code can
		/// add its own handlers through FireBusinessError.
		/// </summary>
		private event BusinessErrorEventHandler businessError;
		public event BusinessErrorEventHandler FireBusinessError{add{	businessError += value;}remove{businessError -= value;}}
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese column captions unless a caller turns
		/// this off.
		/// </summary>
		private bool bChinese = true;

		/// <summary>
		/// Subscribing the logging handler here means businessError always has at least one
		/// subscriber, so ProcessException can invoke it without a null check.
		/// </summary>
		public DefaultAttClassBO()
		{
			//默认初始化数据对象函数
			businessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Builds the event arguments from the error text and the operation label and raises
		/// businessError, which runs the log handler and any handlers added through
		/// FireBusinessError.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			businessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// Only the error message goes to the log; the operation label in e is not written.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		//时段编号
		public string ATTCLASSID
		{
			set
			{
				attclassid = value;
			}
			get
			{
				return attclassid;
			}
		}

		//时段名称
		public string ATTCLASSNAME
		{
			set
			{
				attclassname = value;
			}
			get
			{
				return attclassname;
			}
		}

		//上班时间
		public string CHECKINTIME
		{
			set
			{
				checkintime = value;
			}
			get
			{
				return checkintime;
			}
		}

		//下班时间
		public string CHECKOUTTIME
		{
			set
			{
				checkouttime = value;
			}
			get
			{
				return checkouttime;
			}
		}

		//开始签到时间
		public string STARTCHECKIN
		{
			set
			{
				startcheckin = value;
			}
			get
			{
				return startcheckin;
			}
		}

		//结束签到时间
		public string ENDCHECKIN
		{
			set
			{
				endcheckin = value;
			}
			get
			{
				return endcheckin;
			}
		}

		//开始签退时间
		public string STARTCHECKOUT
		{
			set
			{
				startcheckout = value;
			}
			get
			{
				return startcheckout;
			}
		}

		//结束签退时间
		public string ENDCHECKOUT
		{
			set
			{
				endcheckout = value;
			}
			get
			{
				return endcheckout;
			}
		}

		//显示颜色
		public string DISPLAYCOLOR
		{
			set
			{
				displaycolor = value;
			}
			get
			{
				return displaycolor;
			}
		}

		//迟到忽略分数
		public string LATEIGNORE
		{
			set
			{
				lateignore = value;
			}
			get
			{
				return lateignore;
			}
		}

		//早退忽略分数
		public string LEAVEIGNORE
		{
			set
			{
				leaveignore = value;
			}
			get
			{
				return leaveignore;
			}
		}

		//是否必须签到
		public string NEEDCHECKIN
		{
			set
			{
				needcheckin = value;
			}
			get
			{
				return needcheckin;
			}
		}

		//是否必须签退
		public string NEEDCHECKOUT
		{
			set
			{
				needcheckout = value;
			}
			get
			{
				return needcheckout;
			}
		}

		//计工作日
		public string COUNTDAY
		{
			set
			{
				countday = value;
			}
			get
			{
				return countday;
			}
		}

		//计工作分数
		public string COUNTMINUTE
		{
			set
			{
				countminute = value;
			}
			get
			{
				return countminute;
			}
		}

		//备注
		public string DESCRIPTION
		{
			set
			{
				description = value;
			}
			get
			{
				return description;
			}
		}

		public bool IsShowChineseColumnName
		{
			set
			{
				bChinese = value;
			}
			get
			{
				return bChinese;
			}
		}

		/// <summary>
		/// Reads and writes the same attclassid field as ATTCLASSID; UpdateRows sets it before each
		/// call to Delete.
		/// </summary>
		public string IDValue
		{
			set
			{
				attclassid = value;
			}
			get
			{
				return attclassid;
			}
		}
		
		/// <summary>
		/// Supplies the key for new rows, both in Insert and for Added or blank-key rows in the
		/// batch methods.
		/// </summary>
		public virtual string NewID
		{
			set
			{
				newid = value;
			}
			get
			{
				// A preset value is returned once and then cleared. For example, after NewID =
				// "A1", the first read returns "A1" and the next read asks the database layer for
				// a fresh id for t_attclass.
				if (newid!=null)
				{
					string tmpId = newid;
					newid = null;
					return tmpId;
				}
				else
					return DBAccessFactory.GetDBAccess().GetNewId("t_attclass");
			}
		}

		/// <summary>
		/// Returns all columns of t_attclass as a DataView, optionally filtered by a WHERE body
		/// such as "attclassname='Day'". If the query throws, dv stays null and null is returned.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = @"SELECT attclassid,attclassname,checkintime,checkouttime,startcheckin,endcheckin,startcheckout,endcheckout,displaycolor,lateignore,leaveignore,needcheckin,needcheckout,countday,countminute,description FROM t_attclass";
				// strWhere is appended as given, without the word WHERE. A null or empty value
				// selects every row.
				if (strWhere!=null&&strWhere.Length>0)
					strSql+=" WHERE "+strWhere;
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_attclass");

				// Captions change only the display text, so the column names that UpdateRows and
				// InsertRows look up keep working.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["attclassid"].Caption="时段编号";
					dv.Table.Columns["attclassname"].Caption="时段名称";
					dv.Table.Columns["checkintime"].Caption="上班时间";
					dv.Table.Columns["checkouttime"].Caption="下班时间";
					dv.Table.Columns["startcheckin"].Caption="开始签到时间";
					dv.Table.Columns["endcheckin"].Caption="结束签到时间";
					dv.Table.Columns["startcheckout"].Caption="开始签退时间";
					dv.Table.Columns["endcheckout"].Caption="结束签退时间";
					dv.Table.Columns["displaycolor"].Caption="显示颜色";
					dv.Table.Columns["lateignore"].Caption="迟到忽略分数";
					dv.Table.Columns["leaveignore"].Caption="早退忽略分数";
					dv.Table.Columns["needcheckin"].Caption="是否必须签到";
					dv.Table.Columns["needcheckout"].Caption="是否必须签退";
					dv.Table.Columns["countday"].Caption="计工作日";
					dv.Table.Columns["countminute"].Caption="计工作分数";
					dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			// If the query succeeded but setting a caption threw, the view already loaded is still
			// returned after the error is reported.
			return dv;
		}

		/// <summary>
		/// Loads every property from the row whose attclassid equals ATTCLASSID. It returns false
		/// when no row matches or the query fails, and in that case the properties are left
		/// unchanged.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bRet = false;
			try
			{
				// The key value is passed through StringConvert.ToSqlString before it is quoted
				// into the statement.
				string strSql = "SELECT attclassid,attclassname,checkintime,checkouttime,startcheckin,endcheckin,startcheckout,endcheckout,displaycolor,lateignore,leaveignore,needcheckin,needcheckout,countday,countminute,description FROM t_attclass WHERE attclassid='"+StringConvert.ToSqlString(ATTCLASSID)+"'";
				object[] objs =DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// The indexes 0 to 15 follow the column order of the SELECT above, so adding or
				// reordering a column means changing both places together.
				if (objs!=null)
				{
					ATTCLASSID = objs[0].ToString();
					ATTCLASSNAME = objs[1].ToString();					
					CHECKINTIME = objs[2].ToString();					
					CHECKOUTTIME = objs[3].ToString();					
					STARTCHECKIN = objs[4].ToString();					
					ENDCHECKIN = objs[5].ToString();					
					STARTCHECKOUT = objs[6].ToString();					
					ENDCHECKOUT = objs[7].ToString();					
					DISPLAYCOLOR = objs[8].ToString();					
					LATEIGNORE = objs[9].ToString();					
					LEAVEIGNORE = objs[10].ToString();					
					NEEDCHECKIN = objs[11].ToString();					
					NEEDCHECKOUT = objs[12].ToString();					
					COUNTDAY = objs[13].ToString();					
					COUNTMINUTE = objs[14].ToString();					
					DESCRIPTION = objs[15].ToString();					
					bRet = true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// Returns the number of rows that match the optional WHERE body, or -1 when the query
		/// returns nothing or fails, so -1 cannot be read as a count.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_attclass";
				if (strWhere!=null&&strWhere.Length>0)
					strSql+=" WHERE "+strWhere;
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objs!=null)
				{
				    // The count is turned into text and then parsed, so any numeric type the
				    // provider returns becomes an int.
				    return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}

		/// <summary>
		/// Deletes the row whose key is ATTCLASSID. A null or empty key returns false without
		/// touching the database.
		/// </summary>
		public virtual bool Delete()
		{
			bool bRet = false;
			if (ATTCLASSID!=null && ATTCLASSID.Length>0)
			{
				try
				{
					string strSql = "DELETE FROM t_attclass WHERE attclassid='" + StringConvert.ToSqlString(ATTCLASSID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRet = true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bRet;
		}

		/// <summary>
		/// Works like QueryByCondition's filter, but a null or empty strWhere builds "DELETE FROM
		/// t_attclass" and removes every row.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet = false;
			try
			{
				string strSql = "DELETE FROM t_attclass";
				if (strWhere!=null&&strWhere.Length>0)
					strSql+=" WHERE "+strWhere;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRet = true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}

			return bRet;
		}

		/// <summary>
		/// Saves the properties to the row keyed by ATTCLASSID. When the key is blank it calls
		/// Insert instead, so one call covers both a new and an existing record.
		/// </summary>
		public virtual bool Update()
		{
			bool bRet = false;

		    // Whitespace-only keys count as blank here and go to the Insert branch.
		    if (ATTCLASSID != null && ATTCLASSID.Trim().Length > 0)
		    {
		        string strSql = "UPDATE t_attclass SET ";
                // attclassid is always the first item in SET, so every later column can add its
                // comma first without a leading-comma special case.
                if (ATTCLASSID != null && ATTCLASSID.Trim().Length > 0)
                {
                    strSql += "attclassid='" + StringConvert.ToSqlString(ATTCLASSID) + "'";
                }
                if (ATTCLASSNAME != null)
                {
                    strSql += ",";
                    strSql += "attclassname='" + StringConvert.ToSqlString(ATTCLASSNAME) + "'";
                }
                if (CHECKINTIME != null)
                {
                    strSql += ",";
                    strSql += "checkintime='" + StringConvert.ToSqlString(CHECKINTIME) + "'";
                }
                if (CHECKOUTTIME != null)
                {
                    strSql += ",";
                    strSql += "checkouttime='" + StringConvert.ToSqlString(CHECKOUTTIME) + "'";
                }
                if (STARTCHECKIN != null)
                {
                    strSql += ",";
                    strSql += "startcheckin='" + StringConvert.ToSqlString(STARTCHECKIN) + "'";
                }
                if (ENDCHECKIN != null)
                {
                    strSql += ",";
                    strSql += "endcheckin='" + StringConvert.ToSqlString(ENDCHECKIN) + "'";
                }
                if (STARTCHECKOUT != null)
                {
                    strSql += ",";
                    strSql += "startcheckout='" + StringConvert.ToSqlString(STARTCHECKOUT) + "'";
                }
                if (ENDCHECKOUT != null)
                {
                    strSql += ",";
                    strSql += "endcheckout='" + StringConvert.ToSqlString(ENDCHECKOUT) + "'";
                }
                if (DISPLAYCOLOR != null)
                {
                    strSql += ",";
                    strSql += "displaycolor='" + StringConvert.ToSqlString(DISPLAYCOLOR) + "'";
                }
                // Null properties are left out, so those columns keep their stored values. For
                // lateignore, leaveignore, countday and countminute, empty or whitespace values
                // are also skipped, while the other columns would write ''.
                if (LATEIGNORE != null && LATEIGNORE.Trim().Length > 0)
                {
                    strSql += ",";
                    strSql += "lateignore='" + StringConvert.ToSqlString(LATEIGNORE) + "'";
                }
                if (LEAVEIGNORE != null && LEAVEIGNORE.Trim().Length > 0)
                {
                    strSql += ",";
                    strSql += "leaveignore='" + StringConvert.ToSqlString(LEAVEIGNORE) + "'";
                }
                if (NEEDCHECKIN != null)
                {
                    strSql += ",";
                    strSql += "needcheckin='" + StringConvert.ToSqlString(NEEDCHECKIN) + "'";
                }
                if (NEEDCHECKOUT != null)
                {
                    strSql += ",";
                    strSql += "needcheckout='" + StringConvert.ToSqlString(NEEDCHECKOUT) + "'";
                }
                if (COUNTDAY != null && COUNTDAY.Trim().Length > 0)
                {
                    strSql += ",";
                    strSql += "countday='" + StringConvert.ToSqlString(COUNTDAY) + "'";
                }
                if (COUNTMINUTE != null && COUNTMINUTE.Trim().Length > 0)
                {
                    strSql += ",";
                    strSql += "countminute='" + StringConvert.ToSqlString(COUNTMINUTE) + "'";
                }
                if (DESCRIPTION != null)
                {
                    strSql += ",";
                    strSql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
                }
		        // The same key is both set and matched, so the row's key never changes through
		        // this method.
		        strSql += " WHERE attclassid='" + StringConvert.ToSqlString(ATTCLASSID) + "'";
		        try
		        {
		            DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
		            bRet = true;
		        }
		        catch (Exception e)
		        {
		            ProcessException("更新记录失败", e.Message);
		        }
		    }
            else
            {
                // Insert replaces ATTCLASSID with NewID, so after this call the property holds the
                // generated key.
                bRet = Insert();
            }
			return bRet;
		}

		/// <summary>
		/// Saves all pending changes in dv in one transaction, in this order: modified rows become
		/// UPDATE, added rows become INSERT, and deleted rows go through Delete. It returns false
		/// and rolls back if any statement fails.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bRet=false;
			try
			{
				// Only names from AttClassEnColumn.Columns that also exist in the view's table are
				// written, so a view with fewer columns updates just those columns.
				ArrayList alColumnNames = new ArrayList();
				for (int i = 0; i < AttClassEnColumn.Columns.Length; ++i)
				{
					if (dv.Table.Columns[AttClassEnColumn.Columns[i]] != null)
						alColumnNames.Add(AttClassEnColumn.Columns[i]);
				}
				
				// Every statement up to EndTransaction belongs to this transaction, including the
				// ones sent through Delete.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				string strSql;

				// Shows only rows edited since the last AcceptChanges. Rows whose key is blank
				// after trimming are skipped, not inserted.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for (int i = 0; i < dv.Count; ++i)
				{
					if (dv[i]["attclassid"].ToString().Trim().Length>0)
					{
						strSql = "UPDATE t_attclass SET ";

						for (int j = 0; j < alColumnNames.Count; ++j)
						{
							if (j > 0)
								strSql += ",";
							// A value that is blank after trimming is stored as NULL, and other
							// values are trimmed before quoting. For example, "  " becomes NULL
							// and " 08:00 " becomes '08:00'.
							if (dv[i][alColumnNames[j].ToString()].ToString().Trim().Length==0)
								strSql += alColumnNames[j] + "=null";
							else
								strSql += alColumnNames[j] + "='" + StringConvert.ToSqlString(dv[i][alColumnNames[j].ToString()].ToString().Trim()) + "'";
						}

						strSql += " WHERE attclassid='"+StringConvert.ToSqlString(dv[i]["attclassid"].ToString())+"'";

						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				
				// Added rows are inserted with the same blank-to-NULL rule, but non-blank values
				// are not trimmed here, unlike the update step.
				dv.RowStateFilter = DataViewRowState.Added;
				for (int i = 0; i < dv.Count; ++i)
				{
					strSql = "INSERT INTO t_attclass (";
					for(int j = 0;j < alColumnNames.Count; ++j)
					{
						if(j>0)
							strSql+=",";
						strSql += alColumnNames[j];
					}
					strSql += ") VALUES (";

					// The generated key is written back into the DataRow, so after a successful
					// save the caller's view holds the stored id.
					if (dv[i]["attclassid"].ToString().Length==0)
						dv[i]["attclassid"] = NewID;

					for(int j = 0; j < alColumnNames.Count; ++j)
					{
						if(j > 0)
							strSql += ",";
						if (dv[i][alColumnNames[j].ToString()].ToString().Trim().Length==0)
							strSql += "null";
						else
							strSql += "'" + StringConvert.ToSqlString(dv[i][alColumnNames[j].ToString()].ToString()) + "'";
					}

					strSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}

				// Deleted rows are removed one by one through Delete, which also changes this
				// object's ATTCLASSID to the last id processed.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int i = 0; i < dv.Count; ++i)
				{
					IDValue = dv[i]["attclassid"].ToString();
					// Delete catches its own errors and returns false, so this throw is what sends
					// a failed delete to the catch block and the rollback.
					if (!Delete())
						throw new Exception("删除记录失败");
				}				

				// AcceptChanges runs only after the commit, so on failure the rows keep their
				// Added, Modified and Deleted states and the same view can be saved again.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bRet=true;
			}
			catch(Exception e)
			{
				// Rollback is requested even when the failure happened before BeginTransaction
				// ran, for example in the column scan.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}

			// Resets the filter on both success and failure, so the caller sees the current rows
			// again and not the last filter set above.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bRet;
		}

		/// <summary>
		/// Inserts the properties as a new row under a key from NewID, so any value already in
		/// ATTCLASSID is replaced.
		/// </summary>
		public virtual bool Insert()
		{
			bool bRet = false;
			// Setting NewID before calling Insert supplies the key; otherwise the database layer
			// generates one.
			ATTCLASSID = NewID;
			string strSql = "INSERT INTO t_attclass(";
			string strSqlValue = ") VALUES (";


		    // attclassid opens both the column list and the value list, so each later column adds
		    // its comma to both lists in step.
		    if (ATTCLASSID != null && ATTCLASSID.Trim().Length > 0)
		    {
		        strSql += "attclassid";
		        strSqlValue += "'" + StringConvert.ToSqlString(ATTCLASSID) + "'";
		    }
            if (ATTCLASSNAME != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "attclassname";
                strSqlValue += "'" + StringConvert.ToSqlString(ATTCLASSNAME) + "'";
            }
            if (CHECKINTIME != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "checkintime";
                strSqlValue += "'" + StringConvert.ToSqlString(CHECKINTIME) + "'";
            }
            if (CHECKOUTTIME != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "checkouttime";
                strSqlValue += "'" + StringConvert.ToSqlString(CHECKOUTTIME) + "'";
            }
            if (STARTCHECKIN != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "startcheckin";
                strSqlValue += "'" + StringConvert.ToSqlString(STARTCHECKIN) + "'";
            }
            if (ENDCHECKIN != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "endcheckin";
                strSqlValue += "'" + StringConvert.ToSqlString(ENDCHECKIN) + "'";
            }
            if (STARTCHECKOUT != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "startcheckout";
                strSqlValue += "'" + StringConvert.ToSqlString(STARTCHECKOUT) + "'";
            }
            if (ENDCHECKOUT != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "endcheckout";
                strSqlValue += "'" + StringConvert.ToSqlString(ENDCHECKOUT) + "'";
            }
            if (DISPLAYCOLOR != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "displaycolor";
                strSqlValue += "'" + StringConvert.ToSqlString(DISPLAYCOLOR) + "'";
            }
            // As in Update, null properties are left out. The four numeric-looking columns also
            // drop empty or whitespace values, so the table's defaults or NULL apply to them.
            if (LATEIGNORE != null && LATEIGNORE.Trim().Length > 0)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "lateignore";
                strSqlValue += "'" + StringConvert.ToSqlString(LATEIGNORE) + "'";
            }
            if (LEAVEIGNORE != null && LEAVEIGNORE.Trim().Length > 0)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "leaveignore";
                strSqlValue += "'" + StringConvert.ToSqlString(LEAVEIGNORE) + "'";
            }
            if (NEEDCHECKIN != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "needcheckin";
                strSqlValue += "'" + StringConvert.ToSqlString(NEEDCHECKIN) + "'";
            }
            if (NEEDCHECKOUT != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "needcheckout";
                strSqlValue += "'" + StringConvert.ToSqlString(NEEDCHECKOUT) + "'";
            }
            if (COUNTDAY != null && COUNTDAY.Trim().Length > 0)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "countday";
                strSqlValue += "'" + StringConvert.ToSqlString(COUNTDAY) + "'";
            }
            if (COUNTMINUTE != null && COUNTMINUTE.Trim().Length > 0)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "countminute";
                strSqlValue += "'" + StringConvert.ToSqlString(COUNTMINUTE) + "'";
            }
            if (DESCRIPTION != null)
            {
                strSql += ",";
                strSqlValue += ",";
                strSql += "description";
                strSqlValue += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
            }
		    // Joins the two lists, for example "INSERT INTO t_attclass(attclassid,attclassname)
		    // VALUES ('A1','Day')".
		    strSql += strSqlValue + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRet = true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// Inserts every row visible in dv under its current RowStateFilter, whatever each row's
		/// state, in one transaction. AcceptChanges then marks the rows as unchanged.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bRet = false;
			try
			{
				string strSql;
				ArrayList alColumnNames = new ArrayList();
				for (int i = 0; i < AttClassEnColumn.Columns.Length; ++i)
				{
					if (dv.Table.Columns[AttClassEnColumn.Columns[i]] != null)
						alColumnNames.Add(AttClassEnColumn.Columns[i]);
				}

				// A failure on any row rolls back the rows inserted before it in this call.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				for (int i = 0; i < dv.Count; ++i)
				{
					strSql = "INSERT INTO t_attclass (";
					for(int j = 0;j < alColumnNames.Count; ++j)
					{
						if(j>0)
							strSql+=",";
						strSql += alColumnNames[j];
					}
					strSql += ") VALUES (";

					// A DBNull key gives "" from ToString, so the length check catches it and the
					// row receives NewID.
					if (dv[i]["attclassid"]==null || dv[i]["attclassid"].ToString().Length == 0)
						dv[i]["attclassid"] = NewID;

					for(int j = 0; j < alColumnNames.Count; ++j)
					{
						if(j > 0)
							strSql += ",";
						// Values that are blank after trimming are sent as NULL, and other values
						// are quoted without trimming.
						if (dv[i][alColumnNames[j].ToString()].ToString().Trim().Length==0)
							strSql += "null";
						else
							strSql += "'" + StringConvert.ToSqlString(dv[i][alColumnNames[j].ToString()].ToString()) + "'";
					}

					strSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}		

				// The commit comes before AcceptChanges, so the DataTable is marked saved only
				// when the database accepted every insert.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bRet=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bRet;
		}
	}
}
