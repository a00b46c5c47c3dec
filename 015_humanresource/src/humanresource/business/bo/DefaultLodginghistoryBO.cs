/*
 * Data access for the t_lodginghistory table, where each instance holds one row's eleven columns
 * as strings. Single-row work goes through the properties: Retrieve fills them by
 * LODGINGHISTORYID, and Update, Insert and Delete write them back with SQL built by string
 * concatenation. The condition methods (QueryByCondition, GetCountByCondition, DeleteByCondition)
 * add the caller's WHERE text unchanged. UpdateRows and InsertRows replay a DataView's row changes
 * inside one transaction. Every failure is caught and passed to ProcessException, which raises
 * FireBusinessError and logs it, so callers only see a false, null or -1 result.
 */
using System;
using System.Collections;
using System.Data;

using etier.util;
using etier.db;
using etier.business;

namespace humanresource.business.bo
{
	public class DefaultLodginghistoryBO : humanresource.business.bi.DefaultLodginghistoryBI
	{
		//声明私有变量
		private string lodginghistoryid = null;
		private string dormitoryname = null;
		private string dormitoryaddress = null;
		private string roomno = null;
		private string bedno = null;
		private string startdate = null;
		private string enddate = null;
		private string employeeid = null;
		private string employeeno = null;
		private string employeename = null;
		private string description = null;
		/// <summary>
		/// Holds an id set in advance for the next NewID read. It is used once and then cleared.
		/// </summary>
		private string newid = null;
		/// <summary>
		/// The constructor subscribes OnFireBusinessError, so this event always has at least one
		/// handler when ProcessException raises it.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Read by QueryByCondition to decide whether it replaces the column captions.
		/// </summary>
		private bool bChinese = true;		//默认为取中文列名
		public DefaultLodginghistoryBO()
		{
			this.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
		}
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// BusinessErrorEventArgs takes the error message first and the operation text second,
			// the reverse of this method's parameters.
			FireBusinessError(this , new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		//定义属性
		public string LODGINGHISTORYID
		{
			get{return lodginghistoryid;}
			set{this.lodginghistoryid = value;}
		}
		public string DORMITORYNAME
		{
			get{return dormitoryname;}
			set{this.dormitoryname = value;}
		}
		public string DORMITORYADDRESS
		{
			get{return dormitoryaddress;}
			set{this.dormitoryaddress = value;}
		}
		public string ROOMNO
		{
			get{return roomno;}
			set{this.roomno = value;}
		}
		public string BEDNO
		{
			get{return bedno;}
			set{this.bedno = value;}
		}
		public string STARTDATE
		{
			get{return startdate;}
			set{this.startdate = value;}
		}
		public string ENDDATE
		{
			get{return enddate;}
			set{this.enddate = value;}
		}
		public string EMPLOYEEID
		{
			get{return employeeid;}
			set{this.employeeid = value;}
		}
		public string EMPLOYEENO
		{
			get{return employeeno;}
			set{this.employeeno = value;}
		}
		public string EMPLOYEENAME
		{
			get{return employeename;}
			set{this.employeename = value;}
		}
		public string DESCRIPTION
		{
			get{return description;}
			set{this.description = value;}
		}
		public bool IsShowChineseColumnName
		{
			set{this.bChinese = value;}
			get{return bChinese;}
		}
		public string IDValue
		{
			set{this.lodginghistoryid = value;}
			get{return lodginghistoryid;}
		}
		public string NewID
		{
			get
			{
				// With nothing preset, each read asks the database layer for a new id for
				// t_lodginghistory, so two reads give two ids.
				if (newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_lodginghistory");
				}
				else
				{
					// A preset id is returned once and then cleared, so the next read falls back
					// to the database layer.
					string tmp=newid;
					newid=null;
					return tmp;
				}
			}
			set{this.newid = value;}
		}

		//根据条件检索数据库得到dv(不支持分页)
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSQL = "SELECT lodginghistoryid,dormitoryname,dormitoryaddress,roomno,bedno,startdate,enddate,employeeid,employeeno,employeename,description FROM t_lodginghistory";
				// strWhere is added as raw SQL with no escaping. A null or empty value selects
				// every row.
				if (strWhere != null && !strWhere.Equals(""))
				{
					strSQL += " WHERE " + strWhere;
				}
				// On any exception dv stays null and null is returned, so callers must check for
				// it.
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "t_lodginghistory");
				// Only the Caption of each column changes. Column names stay in English, so code
				// that looks up columns by name keeps working.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["lodginghistoryid"].Caption="历史编号";
					dv.Table.Columns["dormitoryname"].Caption="宿舍名称";
					dv.Table.Columns["dormitoryaddress"].Caption="宿舍地址";
					dv.Table.Columns["roomno"].Caption="房号";
					dv.Table.Columns["bedno"].Caption="床号";
					dv.Table.Columns["startdate"].Caption="入住日期";
					dv.Table.Columns["enddate"].Caption="搬出日期";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
					dv.Table.Columns["description"].Caption="描述";
				}			
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}
			return dv;
		}
		
		//检索单条数据到this
		public virtual bool Retrieve()
		{
			bool bRetrieve = false;
			try
			{
				string strSQL = "SELECT lodginghistoryid,dormitoryname,dormitoryaddress,roomno,bedno,startdate,enddate,employeeid,employeeno,employeename,description FROM t_lodginghistory WHERE lodginghistoryid='"+StringConvert.ToSqlString(LODGINGHISTORYID)+"'";
				// Values come back in SELECT-list order, so args[0]..args[10] must stay in step
				// with the column list above.
				object[] args = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				// No matching row leaves the properties unchanged and returns false.
				if (args!=null)
				{
					this.LODGINGHISTORYID = args[0].ToString();
					this.DORMITORYNAME = args[1].ToString();
					this.DORMITORYADDRESS = args[2].ToString();
					this.ROOMNO = args[3].ToString();
					this.BEDNO = args[4].ToString();
					this.STARTDATE = args[5].ToString();
					this.ENDDATE = args[6].ToString();
					this.EMPLOYEEID = args[7].ToString();
					this.EMPLOYEENO = args[8].ToString();
					this.EMPLOYEENAME = args[9].ToString();
					this.DESCRIPTION = args[10].ToString();
					bRetrieve = true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败", e.Message);
			}
			return bRetrieve;
		}
		
		//根据条件查询所得记录数
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSQL = "SELECT COUNT(*) FROM t_lodginghistory";
				if (strWhere != null && !strWhere.Equals(""))
				{
					strSQL += " WHERE " + strWhere;
				}
				object[] args = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if (args!=null)
				{
					// The single value is COUNT(*), parsed through its string form.
					return Convert.ToInt32(args[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败", e.Message);
			}
			// -1 covers both a missing result and a caught exception, so it is never a real count.
			return -1;
		}
		
		//删除this指向的视图对象
		public virtual bool Delete()
		{
			bool bDelete = false;
			// A null or empty id skips the database call and returns false.
			if (LODGINGHISTORYID != null && !LODGINGHISTORYID.Equals(""))
			{
				try
				{
					string strSQL = "DELETE FROM t_lodginghistory WHERE lodginghistoryid='"+StringConvert.ToSqlString(LODGINGHISTORYID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				// True means only that the statement ran. Deleting an id that matches no row still
				// returns true.
				bDelete = true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bDelete;
		}
		
		//根据条件删除数据库中的记录
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bDelete = false;
			try
			{
				string strSQL = "DELETE FROM t_lodginghistory";
				// With a null or empty condition the statement deletes every row in
				// t_lodginghistory.
				if (strWhere != null && !strWhere.Equals(""))
				{
					strSQL += " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bDelete = true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败", e.Message);
			}
			return bDelete;
		}
		
		//更新数据库中的记录
		public virtual bool Update()
		{
			bool bUpdate = false;
			// 如果主键列没有内容，则调用插入的方法
			if (LODGINGHISTORYID != null && !LODGINGHISTORYID.Trim().Equals(""))
			{
				string strSQL = "UPDATE t_lodginghistory SET ";
				// This is always true inside this branch, so the SET list always starts with the
				// id. That is why every later field can put a comma in front of itself.
				if (LODGINGHISTORYID != null)
				{
					strSQL +=  "lodginghistoryid='" + StringConvert.ToSqlString(LODGINGHISTORYID) + "'";
				}
				// Null properties are left out, which leaves their columns unchanged, while empty
				// strings are written as ''. For example, with only DORMITORYNAME = "A" and id "7"
				// the SQL becomes UPDATE t_lodginghistory SET
				// lodginghistoryid='7',dormitoryname='A' WHERE lodginghistoryid='7'.
				if (DORMITORYNAME != null)
				{
					strSQL += ",";
					strSQL +=  "dormitoryname='" + StringConvert.ToSqlString(DORMITORYNAME) + "'";
				}
				if (DORMITORYADDRESS != null)
				{
					strSQL += ",";
					strSQL +=  "dormitoryaddress='" + StringConvert.ToSqlString(DORMITORYADDRESS) + "'";
				}
				if (ROOMNO != null)
				{
					strSQL += ",";
					strSQL +=  "roomno='" + StringConvert.ToSqlString(ROOMNO) + "'";
				}
				if (BEDNO != null)
				{
					strSQL += ",";
					strSQL +=  "bedno='" + StringConvert.ToSqlString(BEDNO) + "'";
				}
				if (STARTDATE != null)
				{
					strSQL += ",";
					strSQL +=  "startdate='" + StringConvert.ToSqlString(STARTDATE) + "'";
				}
				if (ENDDATE != null)
				{
					strSQL += ",";
					strSQL +=  "enddate='" + StringConvert.ToSqlString(ENDDATE) + "'";
				}
				if (EMPLOYEEID != null)
				{
					strSQL += ",";
					strSQL +=  "employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if (EMPLOYEENO != null)
				{
					strSQL += ",";
					strSQL +=  "employeeno='" + StringConvert.ToSqlString(EMPLOYEENO) + "'";
				}
				if (EMPLOYEENAME != null)
				{
					strSQL += ",";
					strSQL +=  "employeename='" + StringConvert.ToSqlString(EMPLOYEENAME) + "'";
				}
				if (DESCRIPTION != null)
				{
					strSQL += ",";
					strSQL +=  "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				strSQL += " WHERE lodginghistoryid='"+StringConvert.ToSqlString(LODGINGHISTORYID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bUpdate = true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				bUpdate = Insert();
			}
			return bUpdate;
		}
		
		//更新数据库中的多条记录，传的参数是能集的子集，该子集只能是插入，删除和更新的一种
		public virtual bool UpdateRows(DataView dv)
		{
			bool bUpdateRows = false;
			try
			{
				ArrayList columnname = new ArrayList();
				// Only known column names that also exist in the view's table are used.
				// DataColumnCollection's string indexer returns null for a missing name, so extra
				// or missing columns are simply skipped.
				for (int i=0;i<humanresource.business.bi.LodginghistoryEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[humanresource.business.bi.LodginghistoryEnColumn.Columns[i]] != null)
					{
						columnname.Add(humanresource.business.bi.LodginghistoryEnColumn.Columns[i]);
					}
				}
				// Updates, inserts and deletes below share this transaction. Any exception rolls
				// all of them back in the catch.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				// update record
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows whose id is blank after trimming are skipped silently.
					if (dv[i]["lodginghistoryid"].ToString().Trim().Length != 0)
					{
						string strSQL = "UPDATE t_lodginghistory SET ";
						for(int j=0;j<columnname.Count;j++)
						{
							if (j>0)
							{
								strSQL  += ",";
							}

							// Blank cells become SQL null. Other values are trimmed before they
							// are written.
							if (dv[i][columnname[j].ToString()].ToString().Trim().Length == 0)
							{
								strSQL  += columnname[j] + "=null";
							}
							else
							{
								strSQL  += columnname[j] + "='"+StringConvert.ToSqlString(dv[i][columnname[j].ToString()].ToString().Trim())+"'";
							}
						}
						strSQL  += " WHERE lodginghistoryid='" + StringConvert.ToSqlString(dv[i]["lodginghistoryid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}

				// insert record 
				dv.RowStateFilter = DataViewRowState.Added; 
				for(int i=0;i<dv.Count;i++)
				{
					string strSQL = "INSERT INTO t_lodginghistory (";
					for(int j=0;j<columnname.Count;j++)
					{
						if (j>0)
						{
							strSQL  += ",";
						}

						strSQL  += columnname[j];
					}
					strSQL  += ") VALUES (";
					// An empty id gets a new one, written back into the row before VALUES is
					// built. That way the generated id is both inserted and visible to the caller.
					// Unlike the blank check for other cells, this check does not trim.
					if ((dv[i]["lodginghistoryid"]).ToString().Length == 0)
					{
						dv[i]["lodginghistoryid"] = NewID;
					}

					for(int j=0;j<columnname.Count;j++)
					{
						if (j>0)
						{
							strSQL  += ",";
						}

						if (dv[i][columnname[j].ToString()].ToString().Trim().Length == 0)
						{
							strSQL  += "null";
						}
						else
						{
							strSQL  += "'"+StringConvert.ToSqlString(dv[i][columnname[j].ToString()].ToString())+"'";
						}
					}
					strSQL  += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}

				// delete record
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Setting IDValue overwrites this object's own LODGINGHISTORYID as a side
					// effect.
					IDValue = dv[i]["lodginghistoryid"].ToString();
					// Delete catches its own errors and returns false, so this throw is what turns
					// a failed delete into a rollback.
					if (!this.Delete()) throw new Exception("删除记录失败");
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bUpdateRows = true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs after both success and failure, putting the view back to its normal filter for
			// the caller.
			dv.RowStateFilter = DataViewRowState.CurrentRows;

			return bUpdateRows;
		}
		
		//将this指向的视图对象插入数据库中
		public virtual bool Insert()
		{
			bool bInsert = false;
			// Any id the object already held is replaced. The new one comes from a preset NewID if
			// there is one, otherwise from the database layer. After the call the object holds the
			// inserted id.
			LODGINGHISTORYID = NewID;
			string strSQL = "INSERT INTO t_lodginghistory(";
			string strTemp = ") VALUES (";
			if (LODGINGHISTORYID != null)
			{
				strSQL  += "lodginghistoryid";
				strTemp +=  "'" +  StringConvert.ToSqlString(LODGINGHISTORYID) + "'";
			}
			// Null properties are left out of both the column list and the VALUES list. Each field
			// adds its comma to both strings so they stay aligned.
			if (DORMITORYNAME != null)
			{
				strSQL  += ",";
				strTemp +=  ",";
				strSQL  += "dormitoryname";
				strTemp +=  "'" +  StringConvert.ToSqlString(DORMITORYNAME) + "'";
			}
			if (DORMITORYADDRESS != null)
			{
				strSQL  += ",";
				strTemp +=  ",";
				strSQL  += "dormitoryaddress";
				strTemp +=  "'" +  StringConvert.ToSqlString(DORMITORYADDRESS) + "'";
			}
			if (ROOMNO != null)
			{
				strSQL  += ",";
				strTemp +=  ",";
				strSQL  += "roomno";
				strTemp +=  "'" +  StringConvert.ToSqlString(ROOMNO) + "'";
			}
			if (BEDNO != null)
			{
				strSQL  += ",";
				strTemp +=  ",";
				strSQL  += "bedno";
				strTemp +=  "'" +  StringConvert.ToSqlString(BEDNO) + "'";
			}
			if (STARTDATE != null)
			{
				strSQL  += ",";
				strTemp +=  ",";
				strSQL  += "startdate";
				strTemp +=  "'" +  StringConvert.ToSqlString(STARTDATE) + "'";
			}
			if (ENDDATE != null)
			{
				strSQL  += ",";
				strTemp +=  ",";
				strSQL  += "enddate";
				strTemp +=  "'" +  StringConvert.ToSqlString(ENDDATE) + "'";
			}
			if (EMPLOYEEID != null)
			{
				strSQL  += ",";
				strTemp +=  ",";
				strSQL  += "employeeid";
				strTemp +=  "'" +  StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if (EMPLOYEENO != null)
			{
				strSQL  += ",";
				strTemp +=  ",";
				strSQL  += "employeeno";
				strTemp +=  "'" +  StringConvert.ToSqlString(EMPLOYEENO) + "'";
			}
			if (EMPLOYEENAME != null)
			{
				strSQL  += ",";
				strTemp +=  ",";
				strSQL  += "employeename";
				strTemp +=  "'" +  StringConvert.ToSqlString(EMPLOYEENAME) + "'";
			}
			if (DESCRIPTION != null)
			{
				strSQL  += ",";
				strTemp +=  ",";
				strSQL  += "description";
				strTemp +=  "'" +  StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			// For example, with only ROOMNO = "101" and new id "9" this gives INSERT INTO
			// t_lodginghistory(lodginghistoryid,roomno) VALUES ('9','101').
			strSQL = strSQL + strTemp + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bInsert = true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			} 
            return bInsert;
		}
		
		//将dv中的多条记录插入数据库中，dv是能集的一个子集，该记录只能是插入状态的
		public virtual bool InsertRows(DataView dv)
		{
			bool bInsertRows = false;

			try
			{
				ArrayList columnname = new ArrayList();
				for (int i=0;i<humanresource.business.bi.LodginghistoryEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[humanresource.business.bi.LodginghistoryEnColumn.Columns[i]] != null)
					{
						columnname.Add(humanresource.business.bi.LodginghistoryEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();

					// No RowStateFilter is set here, so every row the view currently shows is
					// inserted, whatever its row state.
					for(int i=0;i<dv.Count;i++)
					{
						string strSQL = "INSERT INTO t_lodginghistory (";
						for(int j=0;j<columnname.Count;j++)
						{
							if (j>0)
							{
								strSQL  += ",";
							}

							strSQL  += columnname[j];
						}
						strSQL  += ") VALUES (";
						// A missing or empty id gets a new one in the row before VALUES is built,
						// so the generated id is inserted and also visible to the caller.
						if (dv[i]["lodginghistoryid"]==null || (dv[i]["lodginghistoryid"]).ToString().Length == 0){
							dv[i]["lodginghistoryid"] = NewID;
						}
						for(int j=0;j<columnname.Count;j++)
						{
							if (j>0)
							{
								strSQL  += ",";
							}

							// A cell that is blank after trimming is written as null. Other values
							// are written untrimmed.
							if (dv[i][columnname[j].ToString()].ToString().Trim().Length == 0)
							{
								strSQL  += "null";
							}
							else
							{
								strSQL  += "'"+StringConvert.ToSqlString(dv[i][columnname[j].ToString()].ToString())+"'";
							}
						}
						strSQL  += ")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bInsertRows = true;
			}
			catch(Exception e)
			{
				// Any failed row rolls back every row inserted so far in this call.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}

			return bInsertRows;
		}
	}
}
