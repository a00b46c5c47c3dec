/*
 * Provides create, read, update and delete operations for the t_attfingerprint table by building
 * SQL text and running it through the object returned by DBAccessFactory.GetDBAccess(null).
 * Single-record methods work on the seven string properties, which Retrieve fills from a row and
 * Insert and Update write back. The batch methods read added, modified and deleted rows from a
 * DataView inside one transaction. Failures do not throw: they go through ProcessException to
 * FireBusinessError and become a false, null or -1 result.
 */
using System;
using System.Data;
using System.Collections;

namespace att.business.bo
{

	public class DefaultAttFingerPrintBO : att.business.bi.DefaultAttFingerPrintBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
		private string attfingerprintid;
		private string employeeid;
		private string fingerindex;
		private string textprint;
		private string imageprint;
		private string description;
		private string downloadtime;

		/// <summary>
		/// The constructor subscribes OnFireBusinessError, so raising this event in
		/// ProcessException always has at least the logging handler and never hits a null delegate.
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// When true, QueryByCondition replaces the column captions with localized text.
		/// </summary>
		bool bChinese = true;
		public DefaultAttFingerPrintBO()
		{
			FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Raises the event instead of throwing, so callers only learn of a failure from the
			// method's return value.
			FireBusinessError(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}
		public string ATTFINGERPRINTID
		{
			set {attfingerprintid = value;}
			get {return attfingerprintid ;}
		}
		public string EMPLOYEEID
		{
			set {employeeid = value;}
			get {return employeeid ;}
		}
		public string FINGERINDEX
		{
			set {fingerindex = value;}
			get {return fingerindex ;}
		}
		public string TEXTPRINT
		{
			set {textprint = value;}
			get {return textprint ;}
		}
		public string IMAGEPRINT
		{
			set {imageprint = value;}
			get {return imageprint ;}
		}
		public string DESCRIPTION
		{
			set {description = value;}
			get {return description ;}
		}
		public string DOWNLOADTIME
		{
			set {downloadtime = value;}
			get {return downloadtime ;}
		}
		#region Interface property or method
		
		public bool IsShowChineseColumnName
		{
			set {bChinese = value;}
			get {return bChinese;}
		}


		#region etier.business.common.BaseBI Members

		/// <summary>
		/// Shares the attfingerprintid field with ATTFINGERPRINTID, so setting one changes the
		/// other.
		/// </summary>
		public string IDValue
		{
			set { attfingerprintid = value; }
			get { return attfingerprintid; }
		}
		/// <summary>
		/// A preset id for the next Insert; null means fetch a fresh id from the database.
		/// </summary>
		private string newid = null;
		public virtual string NewID
		{
			get 
			{
				// With no preset id, every read asks the database for a new one, so two reads can
				// return different values.
				if (newid == null)
					return etier.db.DBAccessFactory.GetDBAccess(null).GetNewId("t_attfingerprint");
				else
				{
					// Hands out a preset id once and then clears it, so the next read falls back
					// to the database.
					string tempid = newid;
					newid = null;

					return tempid;
				}
			}
			set { newid = value; }
		}

		/// <summary>
		/// Returns null if the query or the caption step fails, so callers must check for null. A
		/// null or empty strWhere selects the whole table.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strQuery = "SELECT attfingerprintid,employeeid,fingerindex,textprint,imageprint,description,downloadtime FROM t_attfingerprint";
				if ((strWhere != null)&&(strWhere.Length > 0))
				{
					// strWhere is appended as raw SQL, so it must already be valid condition text
					// without the WHERE keyword.
					strQuery += " WHERE " + strWhere;
				}
				dv = etier.db.DBAccessFactory.GetDBAccess(null).QueryDataView(strQuery,"t_attfingerprint");
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["attfingerprintid"].Caption = "指纹信息编号";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["fingerindex"].Caption = "指纹索引";
					dv.Table.Columns["textprint"].Caption = "文本指纹";
					dv.Table.Columns["imageprint"].Caption = "图片指纹";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["downloadtime"].Caption = "下载时间";
				}
			}
			catch (Exception ex)
			{
				ProcessException("检索数据集失败", ex.Message);
			}
			return dv;
		}

		/// <summary>
		/// Loads the record whose id is in ATTFINGERPRINTID. It returns false without changing the
		/// properties when no row matches or the query fails.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bSucceed = false;
			try
			{
				string strQuery = "SELECT attfingerprintid,employeeid,fingerindex,textprint,imageprint,description,downloadtime FROM t_attfingerprint" + " WHERE attfingerprintid='" + etier.util.StringConvert.ToSqlString(ATTFINGERPRINTID) + "'";
				object[] objs = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strQuery);
				if (objs != null)
				{
					// Field order follows the SELECT list, so objs[0] to objs[6] map to the seven
					// columns in that order.
					ATTFINGERPRINTID = objs[0].ToString() ;
					EMPLOYEEID = objs[1].ToString() ;
					FINGERINDEX = objs[2].ToString() ;
					TEXTPRINT = objs[3].ToString() ;
					IMAGEPRINT = objs[4].ToString() ;
					DESCRIPTION = objs[5].ToString() ;
					DOWNLOADTIME = objs[6].ToString() ;
					bSucceed = true;
				}
			}
			catch (Exception e)
			{
				ProcessException("检索单条记录失败", e.Message);
			}
			return bSucceed;
		}
		/// <summary>
		/// Returns -1 both when the query fails and when no record comes back, so -1 cannot be read
		/// as a count.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strQuery = "SELECT COUNT(*) FROM t_attfingerprint";
				if ((strWhere != null)&&(strWhere.Length > 0))
					strQuery += " WHERE " + strWhere;
				object[] objs = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strQuery);
				if (objs != null)			
					return Convert.ToInt32(objs[0].ToString());
			}
			catch (Exception e)
			{
				ProcessException("根据条件查询记录数失败", e.Message);
			}
			return -1;
		}

		/// <summary>
		/// Does nothing and returns false when ATTFINGERPRINTID is null or empty, so it cannot
		/// delete every row by accident.
		/// </summary>
		public virtual bool Delete()
		{
			bool bSucceed = false;
			if ((ATTFINGERPRINTID != null)&&(ATTFINGERPRINTID.Length > 0))
			{
				try
				{
					string strSql = "DELETE FROM t_attfingerprint" + " WHERE attfingerprintid='" + etier.util.StringConvert.ToSqlString(ATTFINGERPRINTID) + "'";
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bSucceed = true;
				}
				catch (Exception e)
				{
					ProcessException("删除记录失败", e.Message);
				}
			}
			return bSucceed;
		}

		/// <summary>
		/// A null or empty strWhere leaves off the WHERE clause and deletes every row in the table.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSucceed = false;
			try
			{
				string strQuery = "DELETE FROM t_attfingerprint";
				if (strWhere != null &&strWhere.Length > 0)
					strQuery += " WHERE " + strWhere;
				etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strQuery);
				bSucceed = true;
			}
			catch (Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			return bSucceed;
		}

		/// <summary>
		/// A blank or whitespace-only id sends the call to Insert, so Update serves as a save for
		/// new and existing records alike.
		/// </summary>
		public virtual bool Update()
		{
			bool bSucceed = false;
			
			if ((ATTFINGERPRINTID != null)&&(ATTFINGERPRINTID.Trim().Length > 0))
			{
				String updateSql = "UPDATE t_attfingerprint SET ";
				if ((ATTFINGERPRINTID != null)&&(ATTFINGERPRINTID.Trim().Length > 0))
				{
					// The id is always written first so that each later column can start with a
					// comma.
					updateSql += "attfingerprintid='" + etier.util.StringConvert.ToSqlString(ATTFINGERPRINTID) + "'";
				}
				#region

				// employeeid, textprint, description and downloadtime are skipped only when null,
				// so an empty string sets them to empty. fingerindex and imageprint are also
				// skipped when blank. Example: id "5", EMPLOYEEID "E1", FINGERINDEX "" and the
				// rest null give SET attfingerprintid='5',employeeid='E1' WHERE
				// attfingerprintid='5' (values shown as ToSqlString output).
				if (EMPLOYEEID != null)
				{
					updateSql += ",";
					updateSql += "employeeid='" + etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				#endregion
				#region

				if ((FINGERINDEX != null)&&(FINGERINDEX.Trim().Length > 0))
				{
					updateSql += ",";
					updateSql += "fingerindex='" + etier.util.StringConvert.ToSqlString(FINGERINDEX) + "'";
				}
				#endregion
				#region

				if (TEXTPRINT != null)
				{
					updateSql += ",";
					updateSql += "textprint='" + etier.util.StringConvert.ToSqlString(TEXTPRINT) + "'";
				}
				#endregion
				#region

				if ((IMAGEPRINT != null)&&(IMAGEPRINT.Trim().Length > 0))
				{
					updateSql += ",";
					updateSql += "imageprint='" + etier.util.StringConvert.ToSqlString(IMAGEPRINT) + "'";
				}
				#endregion
				#region

				if (DESCRIPTION != null)
				{
					updateSql += ",";
					updateSql += "description='" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				#endregion
				#region

				if (DOWNLOADTIME != null)
				{
					updateSql += ",";
					updateSql += "downloadtime='" + etier.util.StringConvert.ToSqlString(DOWNLOADTIME) + "'";
				}
				#endregion

				updateSql += " WHERE attfingerprintid='" + etier.util.StringConvert.ToSqlString(ATTFINGERPRINTID) + "'";
				try
				{
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(updateSql);
					bSucceed = true;
				}
				catch (Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				bSucceed = Insert();
			}
			return bSucceed;
		}

		

		/// <summary>
		/// Saves modified, then added, then deleted rows of the view in one transaction, commits,
		/// and calls AcceptChanges. Any exception rolls everything back and returns false.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bSucceed = false;
			try
			{
				ArrayList enList = new  ArrayList();
				// Collects every listed column that exists in the table except the id, which is
				// matched in WHERE or written first in INSERT.
				for(int i=0;i<att.business.bi.AttFingerPrintEnColumn.Columns.Length;i++)
				{
					if(att.business.bi.AttFingerPrintEnColumn.Columns[i]!="attfingerprintid" && dv.Table.Columns[att.business.bi.AttFingerPrintEnColumn.Columns[i]]!=null)
						enList.Add(att.business.bi.AttFingerPrintEnColumn.Columns[i]);
				}
				etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();

				// Only rows in the modified state are updated, and rows with a blank id are
				// skipped.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					if(dv[i]["attfingerprintid"].ToString().Trim().Length>0)
					{
						String updateSql = "UPDATE t_attfingerprint SET ";
						for(int j=0;j<enList.Count;j++)
						{
							if(j>0)
								updateSql += ",";
							// Blank or whitespace values are written as SQL null, not as empty
							// strings. Example: with employeeid "E1" and fingerindex "" the SET
							// list is employeeid='E1',fingerindex=null.
							if(dv[i][enList[j].ToString()].ToString().Trim().Length==0)
								updateSql += enList[j] + "=null";
							else
								updateSql += enList[j] + "='"+etier.util.StringConvert.ToSqlString(dv[i][enList[j].ToString()].ToString().Trim())+"'";
						}
						updateSql += " WHERE attfingerprintid='"+etier.util.StringConvert.ToSqlString(dv[i]["attfingerprintid"].ToString())+"'";
						etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(updateSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				if(dv.Count>0)
				{
					// Reserves one id per added row up front. A reserved id is used only when that
					// row's id is empty.
					string[] NewIds = etier.db.DBAccessFactory.GetDBAccess(null).GetNewIds("t_attfingerprint",dv.Count);
					for(int i=0;i<dv.Count;i++)
					{
						String insertSql = "INSERT INTO t_attfingerprint (attfingerprintid";
						for(int j=0;j<enList.Count;j++)
						{
							insertSql += ",";
							insertSql+=enList[j];
						}
						if(dv[i]["attfingerprintid"].ToString().Length==0)
							dv[i]["attfingerprintid"] = NewIds[i];
						insertSql += ") VALUES ('"+etier.util.StringConvert.ToSqlString(dv[i]["attfingerprintid"].ToString())+"'";
						for(int j=0;j<enList.Count;j++)
						{
							insertSql += ",";
							if(dv[i][enList[j].ToString()].ToString().Trim().Length==0)
								insertSql += "null";
							else
								insertSql+="'"+etier.util.StringConvert.ToSqlString(dv[i][enList[j].ToString()].ToString())+"'";
						}
						insertSql += ")";
						etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(insertSql);
					}

				}
				// A view filtered to deleted rows reads their original values, which is how the id
				// of a deleted row is still available.
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Sets this object's id to each deleted row in turn, so IDValue keeps the last
					// deleted id after the call.
					IDValue = dv[i]["attfingerprintid"].ToString();
					// Delete returns false for a blank id without touching the database, so only a
					// failed delete of a real id aborts the transaction.
					if (!Delete() && IDValue.Length > 0)
						throw new Exception("删除记录失败");
				}

				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Runs only after commit, so on a rollback the table keeps its pending changes and
				// can be saved again.
				dv.Table.AcceptChanges();
				bSucceed =true;
			}
			catch (Exception ex)
			{
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Restores a filter that shows current rows whatever the outcome, because the steps
			// above left it on deleted rows.
			dv.RowStateFilter=DataViewRowState.Added|DataViewRowState.CurrentRows|DataViewRowState.ModifiedCurrent;
			return bSucceed;
		}


		/// <summary>
		/// Always replaces ATTFINGERPRINTID with NewID, so any id set before is used only if it was
		/// given through NewID.
		/// </summary>
		public virtual bool Insert()
		{
			ATTFINGERPRINTID = NewID;
			bool bSucceed = false;
			string sql = "INSERT INTO t_attfingerprint(";
			string values = ") VALUES (";
			// If NewID returns an empty value, no id column is written. The next column then
			// starts the list with a leading comma.
			if ((ATTFINGERPRINTID != null)&&(ATTFINGERPRINTID.Trim().Length > 0))
			{
				sql += "attfingerprintid";
				values += "'" + etier.util.StringConvert.ToSqlString(ATTFINGERPRINTID) + "'";
			}
			#region check paras
						
			if (EMPLOYEEID != null)
			{
				sql += ",";
				values += ",";
				sql += "employeeid";
				values += "'" + etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			
						
			if ((FINGERINDEX != null)&&(FINGERINDEX.Trim().Length > 0))
			{
				sql += ",";
				values += ",";
				sql += "fingerindex";
				values += "'" + etier.util.StringConvert.ToSqlString(FINGERINDEX) + "'";
			}
			
						
			if (TEXTPRINT != null)
			{
				sql += ",";
				values += ",";
				sql += "textprint";
				values += "'" + etier.util.StringConvert.ToSqlString(TEXTPRINT) + "'";
			}
			
						
			if ((IMAGEPRINT != null)&&(IMAGEPRINT.Trim().Length > 0))
			{
				sql += ",";
				values += ",";
				sql += "imageprint";
				values += "'" + etier.util.StringConvert.ToSqlString(IMAGEPRINT) + "'";
			}
			
						
			if (DESCRIPTION != null)
			{
				sql += ",";
				values += ",";
				sql += "description";
				values += "'" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			
						
			if (DOWNLOADTIME != null)
			{
				sql += ",";
				values += ",";
				sql += "downloadtime";
				values += "'" + etier.util.StringConvert.ToSqlString(DOWNLOADTIME) + "'";
			}
			#endregion 
			sql += values + ")";
			
			try
			{
				etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				bSucceed = true;
			}
			catch (Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}

			// Clears the id on failure so the object does not keep an id for a row that was never
			// stored.
			if (! bSucceed)
				IDValue = null;

			return bSucceed;

		}

		/// <summary>
		/// Inserts every row visible in the view in one transaction, writing each listed column
		/// that the table contains, including the id. It returns false at once for a null or empty
		/// view.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bOk = false;
			if(dv == null || dv.Count == 0)
				return false;
			try
			{
				ArrayList enList = new  ArrayList();
				// Reserves one id per row before the transaction starts. A row's own id is kept
				// when it is not empty.
				string[] newIds = etier.db.DBAccessFactory.GetDBAccess(null).GetNewIds("t_attfingerprint", dv.Count);
				for(int i=0; i<att.business.bi.AttFingerPrintEnColumn.Columns.Length; i++)
				{
					if(dv.Table.Columns[att.business.bi.AttFingerPrintEnColumn.Columns[i]]!=null)
						enList.Add(att.business.bi.AttFingerPrintEnColumn.Columns[i]);
				}
				etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();
				for(int i=0;i<dv.Count;i++)
				{
					String insertSql = "INSERT INTO t_attfingerprint (";
					for(int j=0;j<enList.Count;j++)
					{
						if(j>0)
							insertSql += ",";
						insertSql+=enList[j];
					}
					insertSql += ") VALUES (";
					if(dv[i]["attfingerprintid"] == null || dv[i]["attfingerprintid"].ToString().Length == 0)
						dv[i]["attfingerprintid"] = newIds[i];
					for(int j=0;j<enList.Count;j++)
					{
						if(j>0)
							insertSql += ",";
						// As in UpdateRows, blank values become SQL null.
						if(dv[i][enList[j].ToString()].ToString().Trim().Length==0)
							insertSql += "null";
						else
							insertSql+="'"+etier.util.StringConvert.ToSqlString(dv[i][enList[j].ToString()].ToString())+"'";
					}
					insertSql += ")";
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(insertSql);
				}
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Marks all rows unchanged only after the commit succeeds. After a rollback the
				// rows stay added, although ids filled in above remain in the view.
				dv.Table.AcceptChanges();
				bOk =true;
			}
			catch (Exception ex)
			{
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return bOk;
		}


		#endregion

		#endregion
	}
}
