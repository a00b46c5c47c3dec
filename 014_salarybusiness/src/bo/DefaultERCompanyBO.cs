/*
 * Maps rows of the company table onto a business object and back. Each SQL statement is built as
 * text and run through the connection that DBAccessFactory.GetDBAccess(null) returns. The
 * single-record methods work on the nine properties: Retrieve fills them by company_id, Update
 * writes them (or falls back to Insert when the id is blank), and Delete removes a row by id. The
 * batch methods turn a DataView's modified, added and deleted rows into statements inside one
 * transaction. Failures are caught, passed to ProcessException and reported as a false, null or -1
 * result, and the handler added in the constructor writes the message to the log.
 */
using System;
using System.Data;
using System.Collections;
using Microsoft.VisualBasic;
using etier.db;
using salary.business.bi;
using etier.business;
using etier.util;

namespace salary.business.bo
{
	public class DefaultERCompanyBO :  salary.business.bi.DefaultERCompanyBI,BusinessInterface
	{
		//成员变量
		private string company_id;
		private string company_ch_name;
		private string company_en_name;
		private string company_address;
		private string phone_code;
		private string fax_code;
		private string principal;
		private string machine_code;
		private string serial_no;

		//构造函数
		public DefaultERCompanyBO()
		{
			// Without this subscription businessErrorHandler would be null when ProcessException
			// raises it, and that call would throw NullReferenceException instead of logging.
			FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		//属性封装
		public string COMPANY_ID
		{
			get
			{
				return company_id;
			}
			set
			{
				company_id=value;
			}
		}
		public string COMPANY_CH_NAME
		{
			get
			{
				return company_ch_name;
			}
			set
			{
				company_ch_name=value;
			}
		}
		public string COMPANY_EN_NAME
		{
			get
			{
				return company_en_name;
			}
			set
			{
				company_en_name=value;
			}
		}
		public string COMPANY_ADDRESS
		{
			get
			{
				return company_address;
			}
			set
			{
				company_address=value;
			}
		}
		public string PHONE_CODE
		{
			get
			{
				return phone_code;
			}
			set
			{
				phone_code=value;
			}
		}
		public string FAX_CODE
		{
			get
			{
				return fax_code;
			}
			set
			{
				fax_code=value;
			}
		}
		public string PRINCIPAL
		{
			get
			{
				return principal;
			}
			set
			{
				principal=value;
			}
		}
		public string MACHINE_CODE
		{
			get
			{
				return machine_code;
			}
			set
			{
				machine_code=value;
			}
		}
		public string SERIAL_NO
		{
			get
			{
				return serial_no;
			}
			set
			{
				serial_no=value;
			}
		}
		/// <summary>
		/// Read by QueryByCondition; while true (the default), every column of the returned table
		/// gets a caption.
		/// </summary>
		private bool bChinese=true;
		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				bChinese=value;
			}
		}

		/// <summary>
		/// Second accessor for company_id. UpdateRows sets it before each Delete call, so after a
		/// batch the object holds the id of the last deleted row.
		/// </summary>
		public string IDValue
		{
			get
			{
				return company_id;
			}
			set
			{
				company_id=value;
			}
		}

		/// <summary>
		/// Holds an id to hand out once; a value assigned through NewID is returned by the next
		/// read only.
		/// </summary>
		private string newid = null;

		public virtual string NewID
		{
			get
			{
				// For example, after NewID = "C9" the first read returns "C9" and clears the
				// field, and the next read asks the database for a fresh id for the company table.
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("company");
				}
				else
				{
					string new_id = newid;
					newid = null;
					return new_id;
				}
			}
			set
			{
				newid = value;
			}
		}
		//异常处理
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The arguments are passed message first and operation text second, so e.ErrMsg is the
			// exception message.
			businessErrorHandler(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		//传递异常事件
		private event BusinessErrorEventHandler businessErrorHandler;
		public event BusinessErrorEventHandler FireBusinessError
		{
			// Synchronized makes add and remove lock on this instance, so concurrent subscribers
			// cannot overwrite each other's delegate.
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add
			{
				businessErrorHandler+=value;
			}
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove
			{
				businessErrorHandler-=value;
			}
		}
	
		//异常日志
		protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		//检索数据集
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				// The column order here fixes the record indexes used by Retrieve's sibling query
				// and the captions below.
				string strSql = "SELECT company_id,company_ch_name,company_en_name,company_address,phone_code,fax_code,principal,machine_code,serial_no FROM company";
				// strWhere is appended verbatim after WHERE; null or empty returns every row.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql = strSql + " WHERE "+strWhere;
				}
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"company");
				if(IsShowChineseColumnName)
				{
					// Each caption is set to its own column name.
					dv.Table.Columns["company_id"].Caption = "company_id";
					dv.Table.Columns["company_ch_name"].Caption = "company_ch_name";
					dv.Table.Columns["company_en_name"].Caption = "company_en_name";
					dv.Table.Columns["company_address"].Caption = "company_address";
					dv.Table.Columns["phone_code"].Caption = "phone_code";
					dv.Table.Columns["fax_code"].Caption = "fax_code";
					dv.Table.Columns["principal"].Caption = "principal";
					dv.Table.Columns["machine_code"].Caption = "machine_code";
					dv.Table.Columns["serial_no"].Caption = "serial_no";
				}
			}
			catch(Exception ex)
			{
				// On failure dv stays null, so callers must check the result before use.
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}

		//检索单条记录
		public virtual bool Retrieve()
		{
			bool blnRes=false;
			try
			{
				// Looks up by the current COMPANY_ID; a null id is passed to ToSqlString as is.
				string strSql  = "SELECT company_id,company_ch_name,company_en_name,company_address,phone_code,fax_code,principal,machine_code,serial_no FROM company WHERE company_id='"+StringConvert.ToSqlString(COMPANY_ID)+"'";
				object[] record = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(record!=null)
				{
					//设置实体属性
					COMPANY_ID= record[0].ToString();
					// Indexes 0 to 8 follow the column order of the SELECT above, so adding or
					// reordering a column means changing both together.
					COMPANY_CH_NAME= record[1].ToString();
					COMPANY_EN_NAME= record[2].ToString();
					COMPANY_ADDRESS= record[3].ToString();
					PHONE_CODE= record[4].ToString();
					FAX_CODE= record[5].ToString();
					PRINCIPAL= record[6].ToString();
					MACHINE_CODE= record[7].ToString();
					SERIAL_NO= record[8].ToString();
					blnRes=true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return blnRes;
		}

		//根据条件查询记录数
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql  = "SELECT COUNT(*) FROM company";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql = strSql +" WHERE "+strWhere;
				}
				object[] record = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(record!=null)
				{
					// COUNT(*) arrives as an object and is converted through its string form, e.g.
					// 42 becomes "42" and then 42.
					return Convert.ToInt32(record[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			// -1 marks both "no record returned" and "query failed", and it can never be a real
			// count.
			return -1;
		}

		//删除单条记录
		public virtual bool Delete()
		{
			bool blnRes=false;
			// An empty or null id returns false without touching the database.
			if(COMPANY_ID!=null && COMPANY_ID.Length>0)
			{
				try
				{
					string strSql = "DELETE FROM company WHERE company_id='"+StringConvert.ToSqlString(COMPANY_ID)+"'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					// The result is true once the statement runs, whether or not a row matched the
					// id.
					blnRes = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return blnRes;
		}

		//根据条件删除记录
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool blnRes=false;
			try
			{
				string strSql = "DELETE FROM company";
				if(strWhere!=null && strWhere.Length>0)
				{
					// With a null or empty strWhere the statement deletes every row of the table.
					strSql = strSql + " WHERE "+ strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				blnRes = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return blnRes;
		}

		//更新记录
		public virtual bool Update()
		{
			bool blnRes=false;
			// A blank id means the object has no row yet, so the else branch inserts instead.
			if(COMPANY_ID!=null && COMPANY_ID.Trim().Length>0)
			{
				string strSql = "UPDATE company SET ";
				// company_id goes first with no comma, which lets every later field prepend its
				// own comma.
				if(COMPANY_ID!=null)
				{
					strSql = strSql + "company_id='"+StringConvert.ToSqlString(COMPANY_ID)+"'";
				}
				// A null property is left out of SET and keeps its stored value, while an empty
				// string is written as ''.
				if(COMPANY_CH_NAME!=null)
				{
					strSql = strSql + ",";
					strSql = strSql + "company_ch_name='"+StringConvert.ToSqlString(COMPANY_CH_NAME)+"'";
				}
				if(COMPANY_EN_NAME!=null)
				{
					strSql = strSql + ",";
					strSql = strSql + "company_en_name='"+StringConvert.ToSqlString(COMPANY_EN_NAME)+"'";
				}
				if(COMPANY_ADDRESS!=null)
				{
					strSql = strSql + ",";
					strSql = strSql + "company_address='"+StringConvert.ToSqlString(COMPANY_ADDRESS)+"'";
				}
				if(PHONE_CODE!=null)
				{
					strSql = strSql + ",";
					strSql = strSql + "phone_code='"+StringConvert.ToSqlString(PHONE_CODE)+"'";
				}
				if(FAX_CODE!=null)
				{
					strSql = strSql + ",";
					strSql = strSql + "fax_code='"+StringConvert.ToSqlString(FAX_CODE)+"'";
				}
				if(PRINCIPAL!=null)
				{
					strSql = strSql + ",";
					strSql = strSql + "principal='"+StringConvert.ToSqlString(PRINCIPAL)+"'";
				}
				if(MACHINE_CODE!=null)
				{
					strSql = strSql + ",";
					strSql = strSql + "machine_code='"+StringConvert.ToSqlString(MACHINE_CODE)+"'";
				}
				if(SERIAL_NO!=null)
				{
					strSql = strSql + ",";
					strSql = strSql + "serial_no='"+StringConvert.ToSqlString(SERIAL_NO)+"'";
				}
				// With ID "5" and only COMPANY_CH_NAME "A" set, the result is UPDATE company SET
				// company_id='5',company_ch_name='A' WHERE company_id='5'.
				strSql = strSql + " WHERE company_id='"+StringConvert.ToSqlString(COMPANY_ID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					blnRes = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				blnRes = Insert();
			}
			return blnRes;
		}

		//更新多条记录
		public virtual bool UpdateRows(DataView dv)
		{
			bool blnRes = false;
			try
			{
				ArrayList alColumnName = new ArrayList();
				// Keeps only the known columns that the view's table actually has;
				// DataColumnCollection returns null for a missing name.
				for(int i=0;i<ERCompanyEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[ERCompanyEnColumn.Columns[i]] != null)
					{
						alColumnName.Add(ERCompanyEnColumn.Columns[i]);
					}
				}
				// All three passes share this transaction, so the catch can roll back updates,
				// inserts and deletes together.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// First pass: rows changed since the last AcceptChanges become UPDATE statements.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank id are skipped and never written.
					if(dv[i]["company_id"].ToString().Trim().Length>0)
					{
						string strSql = "UPDATE company SET ";
						for(int j=0;j<alColumnName.Count;j++)
						{
							if(j>0){strSql = strSql +",";}
							// Blank or whitespace-only cells are stored as SQL null, and other
							// values are trimmed before quoting.
							if(dv[i][alColumnName[j].ToString()].ToString().Trim().Length==0)
								strSql = strSql+alColumnName[j]+"=null";
							else
								strSql = strSql + alColumnName[j]+"='"+StringConvert.ToSqlString(dv[i][alColumnName[j].ToString()].ToString().Trim())+"'";
						}
						strSql = strSql + " WHERE company_id='"+StringConvert.ToSqlString(dv[i]["company_id"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				// Second pass: rows added to the table become INSERT statements.
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					string strSql = "INSERT INTO company (";
					for(int j=0;j<alColumnName.Count;j++)
					{
						if(j>0){strSql = strSql +",";}
						strSql = strSql+ alColumnName[j];
					}
					strSql = strSql + ") VALUES (";
					// A new id is written back into the row before the VALUES list is built, so
					// the insert and the table agree on the key.
					if(dv[i]["company_id"].ToString().Length==0)
						dv[i]["company_id"] = NewID;
					for(int j=0;j<alColumnName.Count;j++)
					{
						if(j>0){strSql = strSql +",";}
						if(dv[i][alColumnName[j].ToString()].ToString().Trim().Length==0)
							strSql = strSql+"null";
						else
							strSql = strSql +"'"+StringConvert.ToSqlString(dv[i][alColumnName[j].ToString()].ToString())+"'";
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				// Third pass: removed rows are deleted one by one through Delete, which reads the
				// id from IDValue.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					IDValue = dv[i]["company_id"].ToString();
					// Delete reports its own error and returns false; throwing here turns that
					// into a rollback of the whole batch.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Row states are cleared only after the commit; on failure they stay pending so
				// the same view can be sent again.
				dv.Table.AcceptChanges();
				blnRes = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Runs on success and failure alike, restoring the view to show all current rows.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return blnRes;
		}

		//插入记录
		public virtual bool Insert()
		{
			bool blnRes=false;

			// The id is always replaced before building the statement, so any id already set on
			// the object is not used.
			COMPANY_ID = NewID;
			string strPartSql1="INSERT INTO company(";
			string strPartSql2=") VALUES (";
			if(COMPANY_ID!=null)
			{
				// company_id opens both parts without a comma; every later field then adds a comma
				// to the column list and the value list together, keeping them aligned.
				strPartSql1=strPartSql1+"company_id";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(COMPANY_ID)+"'";
			}
			if(COMPANY_CH_NAME!=null)
			{
				strPartSql1=strPartSql1+",";
				strPartSql2=strPartSql2+",";
				strPartSql1=strPartSql1+"company_ch_name";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(COMPANY_CH_NAME)+"'";
			}
			if(COMPANY_EN_NAME!=null)
			{
				strPartSql1=strPartSql1+",";
				strPartSql2=strPartSql2+",";
				strPartSql1=strPartSql1+"company_en_name";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(COMPANY_EN_NAME)+"'";
			}
			if(COMPANY_ADDRESS!=null)
			{
				strPartSql1=strPartSql1+",";
				strPartSql2=strPartSql2+",";
				strPartSql1=strPartSql1+"company_address";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(COMPANY_ADDRESS)+"'";
			}
			if(PHONE_CODE!=null)
			{
				strPartSql1=strPartSql1+",";
				strPartSql2=strPartSql2+",";
				strPartSql1=strPartSql1+"phone_code";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(PHONE_CODE)+"'";
			}
			if(FAX_CODE!=null)
			{
				strPartSql1=strPartSql1+",";
				strPartSql2=strPartSql2+",";
				strPartSql1=strPartSql1+"fax_code";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(FAX_CODE)+"'";
			}
			if(PRINCIPAL!=null)
			{
				strPartSql1=strPartSql1+",";
				strPartSql2=strPartSql2+",";
				strPartSql1=strPartSql1+"principal";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(PRINCIPAL)+"'";
			}
			if(MACHINE_CODE!=null)
			{
				strPartSql1=strPartSql1+",";
				strPartSql2=strPartSql2+",";
				strPartSql1=strPartSql1+"machine_code";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(MACHINE_CODE)+"'";
			}
			if(SERIAL_NO!=null)
			{
				strPartSql1=strPartSql1+",";
				strPartSql2=strPartSql2+",";
				strPartSql1=strPartSql1+"serial_no";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(SERIAL_NO)+"'";
			}
			// With a new id "7" and only COMPANY_CH_NAME "A" set, this yields INSERT INTO
			// company(company_id,company_ch_name) VALUES ('7','A').
			string strSql = strPartSql1+strPartSql2+")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				blnRes = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return blnRes;
		}

		//新增多条记录
		public virtual bool InsertRows(DataView dv)
		{
			bool blnRes = false;
			try
			{
				ArrayList alColumnName = new ArrayList();
				for(int i=0;i<ERCompanyEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[ERCompanyEnColumn.Columns[i]] != null)
					{
						alColumnName.Add(ERCompanyEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// Every row visible through the view's current filter is inserted, whatever its
				// row state.
				for(int i=0;i<dv.Count;i++)
				{
					string strSql = "INSERT INTO company (";
					for(int j=0;j<alColumnName.Count;j++)
					{
						if(j>0){strSql = strSql +",";}
						strSql = strSql+ alColumnName[j];
					}
					strSql = strSql + ") VALUES (";
					// A null or empty id is replaced with NewID and written back into the row.
					if(dv[i]["company_id"]==null || dv[i]["company_id"].ToString().Length==0)
						dv[i]["company_id"] = NewID;
					for(int j=0;j<alColumnName.Count;j++)
					{
						if(j>0){strSql = strSql +",";}
						// As in UpdateRows, blank cells become SQL null, but non-blank values are
						// quoted without trimming.
						if(dv[i][alColumnName[j].ToString()].ToString().Trim().Length==0)
							strSql = strSql+"null";
						else
							strSql = strSql +"'"+StringConvert.ToSqlString(dv[i][alColumnName[j].ToString()].ToString())+"'";
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				dv.Table.AcceptChanges();
				blnRes = true;
			}
			catch(Exception ex)
			{
				// Rolls back all inserts of the batch; row states are left unaccepted.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return blnRes;
		}
	}
}
