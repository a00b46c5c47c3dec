/*
 * Maps one row of t_bed, a bed with its room, number, status, employee, start date and note, to
 * string properties and builds SQL text by concatenation for reads, counts, inserts, updates and
 * deletes through DBAccessFactory.GetDBAccess(null). Retrieve, Update, Insert and Delete work on
 * the key in BEDID, which IDValue shares; Update falls back to Insert when BEDID is blank.
 * UpdateRows and InsertRows send a DataView's rows in one transaction, limited to the
 * BedEnColumn.Columns names its table has. Exceptions caught in the try blocks go through
 * ProcessException, are logged by the handler attached in the constructor, and surface as false,
 * -1 or null.
 */
using System;
using System.Data;
using System.Collections;
using etier;
using etier.db;
using etier.util;
using etier.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// 床铺; DefaultBedBO 类实现了 BedBO 接口。
	/// </summary>
	public class DefaultBedBO : DefaultBedBI
	{
		//**********DataPropertyDeclare Begin*************
		/// <summary>
		/// 床铺编号
		/// </summary>
		private string bedid=null;
		/// <summary>
		/// 房间编号
		/// </summary>
		private string roomid=null;
		/// <summary>
		/// 床号
		/// </summary>
		private string bedno=null;
		/// <summary>
		/// 状态
		/// </summary>
		private string bedstatus=null;
		/// <summary>
		/// 员工编号
		/// </summary>
		private string employeeid=null;
		/// <summary>
		/// 入住日期
		/// </summary>
		private string startdate=null;
		/// <summary>
		/// 备注
		/// </summary>
		private string description=null;
		//**********DataPropertyDeclare End*************
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Default true, so query results get Chinese captions unless the caller clears it.
		/// </summary>
		private bool bChinese=true;

		/// <summary>
		/// DefaultBed构造函数
		/// </summary>
		public DefaultBedBO()
		{			
			// Without this handler the event would be null and ProcessException would throw
			// NullReferenceException when invoked.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		public void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// Public here, so outside code can also log through this object; the message goes
			// first into BusinessErrorEventArgs.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Writes only the error message; the operation text is dropped.
			Log.AddLog(e.ErrMsg);
		}

		//**********DataProperty Begin*************
		/// <summary>
		/// 床铺编号
		/// </summary>
		public string BEDID
		{
			get
			{
				return bedid;
			}
			set
			{
				bedid=value;
			}
		}
		/// <summary>
		/// 房间编号
		/// </summary>
		public string ROOMID
		{
			get
			{
				return roomid;
			}
			set
			{
				roomid=value;
			}
		}
		/// <summary>
		/// 床号
		/// </summary>
		public string BEDNO
		{
			get
			{
				return bedno;
			}
			set
			{
				bedno=value;
			}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public string BEDSTATUS
		{
			get
			{
				return bedstatus;
			}
			set
			{
				bedstatus=value;
			}
		}
		/// <summary>
		/// 员工编号
		/// </summary>
		public string EMPLOYEEID
		{
			get
			{
				return employeeid;
			}
			set
			{
				employeeid=value;
			}
		}
		/// <summary>
		/// 入住日期
		/// </summary>
		public string STARTDATE
		{
			get
			{
				return startdate;
			}
			set
			{
				startdate=value;
			}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string DESCRIPTION
		{
			get
			{
				return description;
			}
			set
			{
				description=value;
			}
		}
		/// <summary>
		/// 数据集列名是否需要中文说明
		/// </summary>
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
		/// 主键字段值
		/// </summary>
		public string IDValue
		{
			get
			{
				// Same field as BEDID; UpdateRows sets it to point Delete at each removed row.
				return bedid;
			}
			set
			{
				bedid=value;
			}
		}
		//**********DataPropertyDeriveInterface Begin*************
		//**********DataPropertyDeriveInterface End*************
		//**********DataProperty End*************
		private string newid=null;
		public string NewID
		{
			get
			{
				// A value assigned through the setter is returned once and then cleared; later
				// reads ask GetNewId("t_bed") again.
				if (newid==null)
				{
					// Each read here is a separate call to GetNewId, so the result should be read
					// once and stored.
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_bed");
				}
				else
				{
					string tmp=newid;
					newid=null;
					return tmp;
				}
			}
			set
			{
				newid=value;
			}
		}
		/// <summary>
		/// 检索表Bed中数据到DataView集合中
		/// </summary>
		/// <param name="strWhere">检索条件</param>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				//*******StatementQuery Begin*******

				string strSql="SELECT bedid,roomid,bedno,bedstatus,employeeid,startdate,description FROM t_bed";
				// The caller's condition is pasted raw after WHERE; null or empty selects all
				// beds.
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				//*******StatementQuery End*******

				dv=DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_bed");
				if (IsShowChineseColumnName)
				{
					//*******QueryChangeColumnCaption Begin*******

					dv.Table.Columns["bedid"].Caption="床铺编号";
					dv.Table.Columns["roomid"].Caption="房间编号";
					dv.Table.Columns["bedno"].Caption="床号";
					dv.Table.Columns["bedstatus"].Caption="状态";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["startdate"].Caption="入住日期";
					dv.Table.Columns["description"].Caption="备注";
					//*******QueryChangeColumnCaption End*******

				}
			}
			catch(Exception ex)
			{
				// Leaves dv null on failure, which is what the caller receives.
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}

		/// <summary>
		/// 检索表Bed中某条记录
		/// </summary>
		public virtual bool Retrieve()
		{
			// A null BEDID is sent as '', so the lookup then matches only a row keyed ''.
			bool bFlag=false;
			try
			{
				//*******StatementSelectOne Begin*******

				string strSql="SELECT bedid,roomid,bedno,bedstatus,employeeid,startdate,description FROM t_bed WHERE bedid='"+StringConvert.ToSqlString(this.BEDID ?? "")+"'";
				//*******StatementSelectOne End*******

				object[] objData=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// No row leaves every property unchanged and returns false.
				if (objData!=null)
				{
					//*******StatementSelectOneParser Begin*******

					BEDID=objData[0].ToString();
					ROOMID=objData[1].ToString();
					BEDNO=objData[2].ToString();
					BEDSTATUS=objData[3].ToString();
					EMPLOYEEID=objData[4].ToString();
					STARTDATE=objData[5].ToString();
					DESCRIPTION=objData[6].ToString();
					//*******StatementSelectOneParser End*******

					bFlag=true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bFlag;
		}
		

		/// <summary>
		/// 获得表Bed符合条件的总记录数
		/// </summary>
		/// <param name="strWhere">检索条件</param>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				//*******StatementCheckIsExist Begin*******

				string strSql="SELECT COUNT(*) FROM t_bed";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				//*******StatementCheckIsExist End*******

				object[] objData=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(objData!=null)
				{
					// Gives the count as an int; -1 from the fallback return signals that no value
					// was read or an error occurred.
					return Convert.ToInt32(objData[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return -1;
		}


		/// <summary>
		/// 删除表Bed中符合指定条件的记录
		/// </summary>
		public virtual bool Delete()
		{
			bool bFlag=false;
			// With no key, nothing runs and false comes back without logging.
			if (BEDID!=null && BEDID.Length>0)
			{
				try
				{
					//*******StatementDelete Begin*******

					string strSql="DELETE FROM t_bed WHERE bedid='"+StringConvert.ToSqlString(this.BEDID)+"'";
					//*******StatementDelete End*******

					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					// Set once the statement runs, even if no bed had that key.
					bFlag=true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bFlag;
		}
		/// <summary>
		/// 删除表Bed中符合指定条件的记录
		/// </summary>
		/// <param name="strWhere">删除条件</param>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bFlag=false;
			try
			{
				//*******StatementDelete Begin*******

				string strSql="DELETE FROM t_bed";
				if(strWhere!=null && strWhere.Length>0)
				{
					// With no condition the DELETE has no WHERE and clears t_bed entirely.
					strSql+=" WHERE "+strWhere;
				}
				//*******StatementDelete End*******

				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bFlag=true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bFlag;
		}
		
		/// <summary>
		/// 更新表Bed中一条记录
		/// </summary>
		public virtual bool Update()
		{
			bool bFlag=false;
			// A null or whitespace BEDID makes this call an Insert with a fresh key instead.
			if (BEDID!=null && BEDID.Trim().Length>0)
			{
				//*******StatementUpdate Begin*******

				string strSql="UPDATE t_bed SET ";
				// Always true at this point; placing the key first lets each later field start
				// with a comma.
				if (BEDID!=null)
				{
					strSql+="bedid='"+StringConvert.ToSqlString(this.BEDID)+"'";
				}
				
				// Each field is written when non-null, including "", so an empty EMPLOYEEID
				// becomes employeeid=''. A null field keeps its stored value; for example, only
				// ROOMID set gives SET bedid='k',roomid='r'.
				if(ROOMID!=null)
				{
					strSql+=",";
					strSql+="roomid='"+StringConvert.ToSqlString(this.ROOMID)+"'";
				}
				
				if(BEDNO!=null)
				{
					strSql+=",";
					strSql+="bedno='"+StringConvert.ToSqlString(this.BEDNO)+"'";
				}
				
				if(BEDSTATUS!=null)
				{
					strSql+=",";
					strSql+="bedstatus='"+StringConvert.ToSqlString(this.BEDSTATUS)+"'";
				}
				
				if(EMPLOYEEID!=null)
				{
					strSql+=",";
					strSql+="employeeid='"+StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
				}
				
				if(STARTDATE!=null)
				{
					strSql+=",";
					// STARTDATE is quoted as given, so its format must be one the database accepts
					// for that column.
					strSql+="startdate='"+StringConvert.ToSqlString(this.STARTDATE)+"'";
				}
				
				if(DESCRIPTION!=null)
				{
					strSql+=",";
					strSql+="description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
				}
				strSql+=" WHERE bedid='"+StringConvert.ToSqlString(this.BEDID)+"'";
				//*******StatementUpdate End*******

				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bFlag=true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				// Insert assigns a NewID to BEDID, so a successful fallback leaves the object
				// holding the new key.
				bFlag=Insert();
			}
			return bFlag;
		}
		
		/// <summary>
		/// 更新表Bed中一组记录
		/// </summary>
		/// <param name="dv">需要更新的数据集</param>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bFlag=false;
			try
			{
				ArrayList al=new ArrayList();
				// Keeps the BedEnColumn.Columns order and drops names the DataView's table lacks;
				// the list is reused for both updates and inserts.
				for(int i=0;i<BedEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[BedEnColumn.Columns[i]]!=null)
					{
						al.Add(BedEnColumn.Columns[i]);
					}
				}
				// All statements up to EndTransaction are committed or rolled back together.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				#region InsertData
				// Lists only edited rows, read with their current values.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(int iRow=0;iRow<dv.Count;iRow++)
				{
					// Edited rows with a blank bedid are passed over silently.
					if(dv[iRow]["bedid"].ToString().Trim().Length>0)
					{
						string strSql="UPDATE t_bed SET ";
						for(int i=0;i<al.Count;i++)
						{
							if (i>0)
							{
								strSql+=",";
							}
							// A blank value writes SQL null, and others are trimmed; the insert
							// loop keeps surrounding spaces.
							if(dv[iRow][al[i].ToString()].ToString().Trim().Length>0)
							{
								strSql+=al[i]+"='"+StringConvert.ToSqlString(dv[iRow][al[i].ToString()].ToString().Trim())+"'";
							}
							else
							{
								strSql+=al[i]+"=null";
							}
						}
						// Matches on the row's current bedid, so an edited key targets the new
						// value rather than the original.
						strSql+=" WHERE bedid='"+StringConvert.ToSqlString(dv[iRow]["bedid"].ToString())+"'";

						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				#endregion
				//*******InsertMethod Begin*******

				#region InsertData
				dv.RowStateFilter=DataViewRowState.Added;
				for(int iRow=0;iRow<dv.Count;iRow++)
				{
					string strSql="INSERT INTO t_bed (";
					for(int i=0;i<al.Count;i++)
					{
						if (i>0)
						{
							strSql+=",";
						}
						strSql+=al[i];
					}
					strSql+=") VALUES (";
					// A missing bedid is taken from NewID and stored in the row before the VALUES
					// list is built.
					if(dv[iRow]["bedid"].ToString().Length==0)
					{
						dv[iRow]["bedid"]=this.NewID;
					}
					for(int i=0;i<al.Count;i++)
					{
						if (i>0)
						{
							strSql+=",";
						}
						if(dv[iRow][al[i].ToString()].ToString().Trim().Length>0)
						{
							strSql+="'"+StringConvert.ToSqlString(dv[iRow][al[i].ToString()].ToString())+"'";
						}
						else
						{
							strSql+="null";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				#endregion
				//*******InsertMethod End*******

				#region Delete
				dv.RowStateFilter=DataViewRowState.Deleted;
				// Deleted rows expose their original values; a false result from Delete, for
				// example on an empty bedid, throws and rolls everything back.
				for(int iRow=0;iRow<dv.Count;iRow++)
				{
					//*******DeleteIDValue Begin*******

					this.IDValue=dv[iRow]["bedid"].ToString();
					//*******DeleteIDValue End*******

					if(!Delete()) throw new Exception("删除记录失败");
				}
				#endregion
				// Row states are not accepted afterwards, so the DataView still marks these rows
				// as modified, added or deleted after a commit.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				//*******UpdateRowsPostOp Begin*******

				//*******UpdateRowsPostOp End*******

				bFlag=true;
			}
			catch(Exception ex)
			{
				// Rolls back every statement of the batch; bedids already filled from NewID stay
				// in the rows.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Reset on every path so that both original and current rows show again.
			dv.RowStateFilter=DataViewRowState.OriginalRows | DataViewRowState.CurrentRows;
			return bFlag;
		}
		
		/// <summary>
		/// 向表Bed中插入一条记录
		/// </summary>
		public virtual bool Insert()
		{
			// BEDID is always replaced by NewID; preset a chosen key through the NewID setter.
			bool bFlag=false;
			//*******InsertIDValueAssign Begin*******

			this.BEDID=this.NewID;
			//*******InsertIDValueAssign End*******

			//*******StatementInsert Begin*******

			string strSql="INSERT INTO t_bed(";
			string strValues=") VALUES (";
			// Only null is tested, so an empty key from NewID would still be written as ''.
			if(this.BEDID!=null)
			{
				strSql+="bedid";
				strValues+="'"+StringConvert.ToSqlString(this.BEDID)+"'";
			}
			// Each non-null field, even "", adds a comma-prefixed column and value; null fields
			// are left out of both lists.
			if(this.ROOMID!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="roomid";
				strValues+="'"+StringConvert.ToSqlString(this.ROOMID)+"'";
			}
			if(this.BEDNO!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="bedno";
				strValues+="'"+StringConvert.ToSqlString(this.BEDNO)+"'";
			}
			if(this.BEDSTATUS!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="bedstatus";
				strValues+="'"+StringConvert.ToSqlString(this.BEDSTATUS)+"'";
			}
			if(this.EMPLOYEEID!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="employeeid";
				strValues+="'"+StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
			}
			if(this.STARTDATE!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="startdate";
				strValues+="'"+StringConvert.ToSqlString(this.STARTDATE)+"'";
			}
			if(this.DESCRIPTION!=null)
			{
				strSql+=",";
				strValues+=",";
				strSql+="description";
				strValues+="'"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
			}
			// Joins the column list and the value list into one statement, closing the
			// parenthesis.
			strSql+=strValues+")";
			//*******StatementInsert End*******

			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bFlag=true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return bFlag;
		}
		
		/// <summary>
		/// 向表Bed中插入一组数据
		/// </summary>
		/// <param name="dv">需要插入的数据集</param>
		public virtual bool InsertRows(DataView dv)
		{
			bool bFlag=false;
			try
			{
				ArrayList al=new ArrayList();
				for(int i=0;i<BedEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[BedEnColumn.Columns[i]]!=null)
					{
						al.Add(BedEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				#region InsertData
				// Inserts every row the view currently shows, whatever its row state, under the
				// caller's existing filter.
				for(int iRow=0;iRow<dv.Count;iRow++)
				{
					string strSql="INSERT INTO t_bed (";
					for(int i=0;i<al.Count;i++)
					{
						if (i>0)
						{
							strSql+=",";
						}
						strSql+=al[i];
					}
					strSql+=") VALUES (";
					// Null or empty bedid is replaced from NewID and written back into the row.
					if(dv[iRow]["bedid"]==null || dv[iRow]["bedid"].ToString().Length==0)
					{
						dv[iRow]["bedid"]=NewID;
					}
					for(int i=0;i<al.Count;i++)
					{
						if (i>0)
						{
							strSql+=",";
						}
						if(dv[iRow][al[i].ToString()].ToString().Trim().Length>0)
						{
							strSql+="'"+StringConvert.ToSqlString(dv[iRow][al[i].ToString()].ToString())+"'";
						}
						else
						{
							strSql+="null";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				#endregion
				// Commits; the rows keep their Added state afterwards, because nothing accepts the
				// changes.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				//*******UpdateRowsPostOp Begin*******

				//*******UpdateRowsPostOp End*******

				bFlag=true;
			}
			catch(Exception ex)
			{
				// Undoes all inserts of this call; ids filled from NewID remain in the DataView.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return bFlag;
		}
	}
}
