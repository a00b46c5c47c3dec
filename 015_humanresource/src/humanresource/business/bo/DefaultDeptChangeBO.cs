/*
 * Maps one row of table t_deptchange to string properties and reads and writes it through the
 * shared database object from DBAccessFactory.GetDBAccess(). Retrieve, Insert, Update and Delete
 * work on the property values and use DEPTCHANGEID as the key. Update first checks whether the row
 * exists and otherwise hands the same key to Insert through the one-shot NewID value. UpdateRows
 * and InsertRows save a DataView's rows inside one transaction, building SQL only from listed
 * columns present in the view's table. Errors caught in the try blocks go through ProcessException
 * to the FireBusinessError event, so callers only see a false, -1 or null result.
 */
using System;
using etier;
using etier.db;
using etier.business;
using etier.util;
using System.Data;
using System.Collections;

namespace humanresource.business.bo
{
	/// <summary>
	/// DefaultDeptChangeBO implementation for table t_deptchange. created 2006-11-19
	/// </summary>
	public class DefaultDeptChangeBO:humanresource.business.bi.DefaultDeptChangeBI,etier.business.BusinessInterface,etier.business.common.BaseBI
	{
		//table fields attributes
		private string deptchangeid;
		private string changedate;
		private string changetype;
		private string _operator;
		private string deptid;
		private string deptname;
		private string parentdeptid;
		private string manager;
		private string parentmanager;
		private string telephone;
		private string description;
		private string status;
		/// <summary>
		/// Holds a one-shot ID: the NewID getter returns it once and then clears it.
		/// </summary>
		private string newid;//自动生成的ID
        private bool bChinese = true;
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		public DefaultDeptChangeBO()
		{
			// Attaching this handler here means FireBusinessError always has a subscriber, so
			// raising it in ProcessException cannot hit a null event.
			this.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}

		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Only the error message reaches the log; the operation text passed to
			// ProcessException is not written.
			etier.business.Log.AddLog(e.ErrMsg);
		}

		public string DEPTCHANGEID//部门异动编号 int
		{
			get { return deptchangeid; }
			set { deptchangeid = value; }
		}
		public string CHANGEDATE//异动日期 datetime
		{
			get { return changedate; }
			set { changedate = value; }
		}
		public string CHANGETYPE//异动类型 varchar
		{
			get { return changetype; }
			set { changetype = value; }
		}
		public string OPERATOR//操作员 varchar
		{
			get { return _operator; }
			set { _operator = value; }
		}
		public string DEPTID//部门编号 varchar
		{
			get { return deptid; }
			set { deptid = value; }
		}
		public string DEPTNAME//部门名称 varchar
		{
			get { return deptname; }
			set { deptname = value; }
		}
		public string PARENTDEPTID//上级部门编号 varchar
		{
			get { return parentdeptid; }
			set { parentdeptid = value; }
		}
		public string MANAGER//部门主管 varchar
		{
			get { return manager; }
			set { manager = value; }
		}
		public string PARENTMANAGER//上级部门主管 varchar
		{
			get { return parentmanager; }
			set { parentmanager = value; }
		}
		public string TELEPHONE//电话 varchar
		{
			get { return telephone; }
			set { telephone = value; }
		}
		public string DESCRIPTION//备注 varchar
		{
			get { return description; }
			set { description = value; }
		}
		public string STATUS//状态 varchar
		{
			get { return status; }
			set { status = value; }
		}
		
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless the caller turns this
		/// off.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get { return this.bChinese; }
			set { bChinese = value; }
		}

		/// <summary>
		/// UpdateRows sets the key through this alias before calling Delete for each deleted row.
		/// </summary>
		public string IDValue
		{
			get {return  DEPTCHANGEID;}
			set {DEPTCHANGEID = value;}
		}
		
		public virtual string NewID
		{
			get
			{
                // Example: after Update assigns NewID = "42", the next read returns "42" and
                // clears the field, so the read after that calls GetNewId("t_deptchange") again.
                if(newid == null)
                    return DBAccessFactory.GetDBAccess().GetNewId("t_deptchange");
                else
                {
                    string strNewId = newid;
                    newid = null;
                    return strNewId;
                }
			}
			set
			{
              newid = value;
			   
			}		
		}

		//根据条件检索一个表结构的分类完整视图，若参数strWhere为空，则返回所有行
		public virtual DataView QueryByCondition(string strWhere)
		{						
			//数据视图
			DataView dv = null;			
			try
			{
				//构造检索条件
				string strSql = "SELECT deptchangeid,changedate,changetype,operator,deptid,deptname,parentdeptid,manager,parentmanager,telephone,description,status FROM t_deptchange";
				// strWhere is appended as raw SQL text, so callers pass a full condition such as
				// status='1'; null or empty returns every row.
				if(strWhere != null && strWhere.Length > 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_deptchange");
				//设置列的中文名字
				if(IsShowChineseColumnName)
				{
				   // Only Caption changes; ColumnName stays English, so code that indexes columns
				   // by name is unaffected.
				   dv.Table.Columns["deptchangeid"].Caption="部门异动编号";
				   dv.Table.Columns["changedate"].Caption="异动日期";
				   dv.Table.Columns["changetype"].Caption="异动类型";
				   dv.Table.Columns["operator"].Caption="操作员";
				   dv.Table.Columns["deptid"].Caption="部门编号";
				   dv.Table.Columns["deptname"].Caption="部门名称";
				   dv.Table.Columns["parentdeptid"].Caption="上级部门编号";
				   dv.Table.Columns["manager"].Caption="部门主管";
				   dv.Table.Columns["parentmanager"].Caption="上级部门主管";
				   dv.Table.Columns["telephone"].Caption="电话";
				   dv.Table.Columns["description"].Caption="备注";
				   dv.Table.Columns["status"].Caption="状态";
				  }
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败", ex.Message);
			}
			// Stays null if the query failed, so callers must check before using the view.
			return dv;
		}

		//检索一行纪录，无则返回false
		public virtual bool Retrieve()
		{
			bool bReturn = false;
			try
			{
				string strSql = "SELECT deptchangeid,changedate,changetype,operator,deptid,deptname,parentdeptid,manager,parentmanager,telephone,description,status FROM t_deptchange WHERE deptchangeid='" + StringConvert.ToSqlString(DEPTCHANGEID) + "'";
				object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// Null means no matching row, and the properties then keep their earlier values;
				// otherwise indexes 0 to 11 follow the SELECT column order.
				if(obj != null)
				{
					DEPTCHANGEID= obj[0].ToString();
					CHANGEDATE= obj[1].ToString();
					CHANGETYPE= obj[2].ToString();
					OPERATOR= obj[3].ToString();
					DEPTID= obj[4].ToString();
					DEPTNAME= obj[5].ToString();
					PARENTDEPTID= obj[6].ToString();
					MANAGER= obj[7].ToString();
					PARENTMANAGER= obj[8].ToString();
					TELEPHONE= obj[9].ToString();
					DESCRIPTION= obj[10].ToString();
					STATUS= obj[11].ToString();
					bReturn = true; 
				}
			
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}
			return bReturn;
		}

		//返回纪录条数
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_deptchange";
				if(strWhere != null && strWhere.Length > 0)
				{
					strSql = strSql + " WHERE " + strWhere; 
				}
				object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(obj != null)
				{
					// Returns -1 on failure or when no record comes back, which keeps it distinct
					// from a real count of 0.
					return Convert.ToInt32(obj[0].ToString());
				}
			
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			
			return -1;
		}

		//删除单条记录
		public virtual bool Delete()
		{
			//返回值
			bool bReturn = false;
			//检查输入参数
			if(DEPTCHANGEID != null && DEPTCHANGEID.Length > 0)
			{
				//执行SQL
				try
				{
					string strSql = "DELETE FROM t_deptchange WHERE deptchangeid='" + StringConvert.ToSqlString(DEPTCHANGEID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					// True means the statement ran without an exception, even if no row matched
					// the key.
					bReturn = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
				}
			}
			// With a null or empty key no SQL runs and false is returned.
			return bReturn;
		}
		
		//根据条件删除记录
		public virtual bool DeleteByCondition(string strWhere)
		{
			//返回值
			bool bReturn = false;
			//执行SQL
			try
			{
				string strSql = "DELETE FROM t_deptchange";
				// A null or empty strWhere produces a DELETE with no WHERE, removing every row in
				// the table.
				if(strWhere != null && strWhere.Length > 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bReturn = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}

			return bReturn;
		}

		//更新(如果数据库存在该纪录，则更新；否则插入新纪录)
        //当前版本，为了保持特意变量个数和数据库表的字段个数一致，对为空的变量也以空字符串的形式添加到数据库里
		public virtual bool Update()
		{
			//返回值
			bool bReturn = false;
			//检查输入参数
			if(DEPTCHANGEID != null && DEPTCHANGEID.Trim().Length > 0)
			{
				// With a key present, builds the UPDATE first and decides between update and
				// insert inside the try; without a key it goes straight to Insert.
				string strSql = "UPDATE t_deptchange SET ";
				if(DEPTCHANGEID != null && DEPTCHANGEID.Trim().Length > 0)
                {
					// The key is always the first SET item, so every later field can begin with a
					// comma.
					strSql = strSql + "deptchangeid='" + StringConvert.ToSqlString(DEPTCHANGEID) + "'";
				}
				// Null properties are left out of SET and keep their database values; empty
				// strings are written as ''.
				if(CHANGEDATE != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "changedate='" + StringConvert.ToSqlString(CHANGEDATE) + "'";
				}
				if(CHANGETYPE != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "changetype='" + StringConvert.ToSqlString(CHANGETYPE) + "'";
				}
				if(OPERATOR != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "operator='" + StringConvert.ToSqlString(OPERATOR) + "'";
				}
				if(DEPTID != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "deptid='" + StringConvert.ToSqlString(DEPTID) + "'";
				}
				if(DEPTNAME != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "deptname='" + StringConvert.ToSqlString(DEPTNAME) + "'";
				}
				if(PARENTDEPTID != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "parentdeptid='" + StringConvert.ToSqlString(PARENTDEPTID) + "'";
				}
				if(MANAGER != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "manager='" + StringConvert.ToSqlString(MANAGER) + "'";
				}
				if(PARENTMANAGER != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "parentmanager='" + StringConvert.ToSqlString(PARENTMANAGER) + "'";
				}
				if(TELEPHONE != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "telephone='" + StringConvert.ToSqlString(TELEPHONE) + "'";
				}
				if(DESCRIPTION != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if(STATUS != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "status='" + StringConvert.ToSqlString(STATUS) + "'";
				}
				strSql = strSql + " WHERE deptchangeid='" + StringConvert.ToSqlString(DEPTCHANGEID) + "'";
				//执行SQL
				try
				{
					IDataParameter id = DBAccessFactory.GetDBAccess().CreateParameter(0);
					id.ParameterName = "@deptchangeid";
					id.Value = DEPTCHANGEID;
					// The existence check passes the key as a parameter rather than concatenating
					// it.
					if(DBAccessFactory.GetDBAccess().QueryOneRecord("SELECT deptchangeid FROM t_deptchange WHERE deptchangeid=@deptchangeid", new IDataParameter[]{id}) == null)
					{
						//数据库不存在该纪录，以该编号插入新纪录
						NewID = DEPTCHANGEID;
						bReturn = Insert();
					}
					else
					{
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
						bReturn = true;
					}
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				// Insert fetches a new ID through NewID and stores it back in DEPTCHANGEID, so the
				// caller can read the generated key afterwards.
				bReturn = Insert();
			}

			return bReturn;
		}

		//记录集保存
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn = false;
			try
			{
				//插入或更新语句的字段列表
				System.Collections.ArrayList colList = new System.Collections.ArrayList(); 
				
				// Keeps only names from DeptChangeEnColumn.Columns that the view's table has,
				// since the Columns indexer returns null for a missing name.
				for(int i=0; i<humanresource.business.bi.DeptChangeEnColumn.Columns.Length; i++)
				{
					if(dv.Table.Columns[humanresource.business.bi.DeptChangeEnColumn.Columns[i]] != null)
					{
						colList.Add(humanresource.business.bi.DeptChangeEnColumn.Columns[i]);
					}
				}
				
				//开始事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
						
				//更新
				dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
				string strSql;
				for(int i=0; i<dv.Count; i++)
				{
					if(dv[i]["deptchangeid"].ToString().Trim().Length != 0)
					{
						strSql = "UPDATE t_deptchange SET ";	
						//列
						for(int j=0; j<colList.Count; j++)
						{
							if(j > 0)
							{
								strSql = strSql + ",";
							}
							// Blank or whitespace-only values become SQL null. Other values are
							// trimmed and then quoted, for example " HR " becomes 'HR'.
							if(dv[i][colList[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql = strSql + (string)colList[j] + "=null";
							}
							else
							{
								strSql = strSql + (string)colList[j] + "='" + etier.util.StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString().Trim()) + "'";
							}
						}
						strSql = strSql + " WHERE deptchangeid='" + etier.util.StringConvert.ToSqlString(dv[i]["deptchangeid"].ToString()) + "'";	
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}

				//插入
				dv.RowStateFilter = System.Data.DataViewRowState.Added;
				// Added rows with an empty key get one from NewID, written into the row before the
				// values are built, so the row holds its generated key after saving.
				for(int i=0; i<dv.Count; i++)
				{
					strSql = "INSERT INTO t_deptchange (";
					//列
					for(int j=0; j<colList.Count; j++)
					{
						if(j > 0)
						{
							strSql = strSql + ",";
						}
						strSql = strSql + (string)colList[j];
					}
					strSql = strSql + ") VALUES (";
					if(dv[i]["deptchangeid"].ToString().Length == 0)
					{
								   dv[i]["deptchangeid"] = NewID;
					}
					//值
					for(int j=0; j<colList.Count; j++)
					{
						if(j > 0)
						{
							strSql = strSql + ",";
						}
						if(dv[i][colList[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql = strSql + "null";
						}
						else
						{
							// Unlike the update branch, insert values are quoted without trimming.
							strSql = strSql + "'" + etier.util.StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString()) + "'";

						}
					}			
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
						
				//删除
				dv.RowStateFilter = System.Data.DataViewRowState.Deleted;
				// The Deleted filter shows original values, so the key of a deleted row can still
				// be read.
				for(int i=0; i<dv.Count; i++)
				{					
					this.IDValue = dv[i]["deptchangeid"].ToString();
					// Delete catches its own errors and returns false, so this throw is what sends
					// a failed delete to the rollback in the catch.
					if(!this.Delete()) throw new Exception("删除记录失败");
				}
				//正常提交
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				//提交
				dv.Table.AcceptChanges();
				bReturn = true;
			}
			catch(Exception ex)
			{
				//回滚
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			//设置过滤器获取所有有效数据
			dv.RowStateFilter = System.Data.DataViewRowState.Added | System.Data.DataViewRowState.CurrentRows | System.Data.DataViewRowState.ModifiedCurrent;
			return bReturn;
		}
		
		//插入单条记录
		public virtual bool Insert()
		{
			//返回值
			bool bReturn = false;
			// The key always comes from NewID, either a value queued by Update or a fresh one from
			// the database, and overwrites any existing DEPTCHANGEID.
			DEPTCHANGEID = NewID;
			string strSql = "INSERT INTO t_deptchange(";
			string strSqlValue = ") VALUES (";
			// The column and value lists grow in step, and null properties are left out of both,
			// so positions always line up.
			if(DEPTCHANGEID != null && DEPTCHANGEID.Trim().Length > 0)
			{
				strSql = strSql + "deptchangeid";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(DEPTCHANGEID) + "'";
			}
			if(CHANGEDATE != null)
			{
				strSql = strSql + ",";
				strSqlValue = strSqlValue + ",";
				strSql = strSql + "changedate";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(CHANGEDATE) + "'";
			}
			if(CHANGETYPE != null)
			{
				strSql = strSql + ",";
				strSqlValue = strSqlValue + ",";
				strSql = strSql + "changetype";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(CHANGETYPE) + "'";
			}
			if(OPERATOR != null)
			{
				strSql = strSql + ",";
				strSqlValue = strSqlValue + ",";
				strSql = strSql + "operator";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(OPERATOR) + "'";
			}
			if(DEPTID != null)
			{
				strSql = strSql + ",";
				strSqlValue = strSqlValue + ",";
				strSql = strSql + "deptid";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(DEPTID) + "'";
			}
			if(DEPTNAME != null)
			{
				strSql = strSql + ",";
				strSqlValue = strSqlValue + ",";
				strSql = strSql + "deptname";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(DEPTNAME) + "'";
			}
			if(PARENTDEPTID != null)
			{
				strSql = strSql + ",";
				strSqlValue = strSqlValue + ",";
				strSql = strSql + "parentdeptid";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(PARENTDEPTID) + "'";
			}
			if(MANAGER != null)
			{
				strSql = strSql + ",";
				strSqlValue = strSqlValue + ",";
				strSql = strSql + "manager";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(MANAGER) + "'";
			}
			if(PARENTMANAGER != null)
			{
				strSql = strSql + ",";
				strSqlValue = strSqlValue + ",";
				strSql = strSql + "parentmanager";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(PARENTMANAGER) + "'";
			}
			if(TELEPHONE != null)
			{
				strSql = strSql + ",";
				strSqlValue = strSqlValue + ",";
				strSql = strSql + "telephone";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(TELEPHONE) + "'";
			}
			if(DESCRIPTION != null)
			{
				strSql = strSql + ",";
				strSqlValue = strSqlValue + ",";
				strSql = strSql + "description";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if(STATUS != null)
			{
				strSql = strSql + ",";
				strSqlValue = strSqlValue + ",";
				strSql = strSql + "status";
				strSqlValue = strSqlValue + "'" + StringConvert.ToSqlString(STATUS) + "'";
			}
			// Example: with only DEPTCHANGEID "7" and STATUS "1" set, this gives INSERT INTO
			// t_deptchange(deptchangeid,status) VALUES ('7','1').
			strSql = strSql + strSqlValue + ")";
			//执行SQL
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bReturn = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}
			return bReturn;
		}		
		
		//记录集插入
		public virtual bool InsertRows(DataView dv)
		{
			bool bReturn = false;
			try
			{
				//插入语句的字段列表
				System.Collections.ArrayList colList = new System.Collections.ArrayList(); 
				
				for(int i=0; i<humanresource.business.bi.DeptChangeEnColumn.Columns.Length; i++)
				{
					if(dv.Table.Columns[humanresource.business.bi.DeptChangeEnColumn.Columns[i]] != null)
					{
						colList.Add(humanresource.business.bi.DeptChangeEnColumn.Columns[i]);
					}
				}
				
				//开始事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
						
				//插入
				string strSql;
				// Walks every row the view shows under its current filter, whatever the row state,
				// unlike UpdateRows, which filters by state.
				for(int i=0; i<dv.Count; i++)
				{
					strSql = "INSERT INTO t_deptchange (";
					//列
					for(int j=0; j<colList.Count; j++)
					{
						if(j > 0)
						{
							strSql = strSql + ",";
						}
						strSql = strSql + (string)colList[j];
					}
					strSql = strSql + ") VALUES (";

					// Rows without a key take one from NewID, and it is written back into the row
					// so the caller sees it after the insert.
					if(dv[i]["deptchangeid"] == null ||dv[i]["deptchangeid"].ToString().Length == 0)
					{
									dv[i]["deptchangeid"] = NewID;
					}
					//值
					for(int j=0; j<colList.Count; j++)
					{
						if(j > 0)
						{
							strSql = strSql + ",";
						}
						// Blank or whitespace-only values become SQL null; the rest are quoted
						// without trimming.
						if(dv[i][colList[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql = strSql + "null";
						}
						else
						{
							strSql = strSql + "'" + etier.util.StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString()) + "'";
						}
					}			
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}

				//正常提交
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				//提交
				dv.Table.AcceptChanges();
				bReturn = true;
			}
			catch(Exception ex)
			{
				//回滚
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			return bReturn;
		}
	}
}
