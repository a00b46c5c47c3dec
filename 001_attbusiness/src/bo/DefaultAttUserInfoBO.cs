/*
 * Maps one row of table t_attuserinfo to the string properties of this object and builds SQL text
 * by hand to read, count, insert, update and delete rows, either for the loaded record or for all
 * rows in a DataView. The shared key field attuserinfoid ties the single-record methods together:
 * Retrieve, Delete and Update all read it, and Insert replaces it with NewID. Each database call
 * is wrapped in try/catch. A caught exception goes to ProcessException, which raises
 * FireBusinessError, and the method returns a failure value instead of throwing. The batch methods
 * run their statements between BeginTransaction and EndTransaction.
 */
using System;
using System.Data;
using System.Collections;
using etier.business;
using etier.db;
using etier.util;
using etier.business.common;
using att.business.bi;

namespace att.business.bo
{
	/// <summary>
	/// DefaultAttUserInfoBO 的摘要说明。<br/>
	/// </summary>
	public class DefaultAttUserInfoBO:DefaultAttUserInfoBI
	{
		private string attuserinfoid;
		private string employeeid;
		private string enrollno;
		private string cardno;
		private string amount;
		private string password;
		private string privilege;
		private string description;
		private string cardstatus;
		/// <summary>
		/// Subscribed to OnFireBusinessError in the constructor, so each reported failure is logged
		/// even when no outside handler is attached.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		///<summary>
		///构建处理异常对象。
		///</summary>
		///<param name="strOperateInfo">操作错误信息(如：计算金额失败)。</param>
		///<param name="strErrMsg">系统返回错误信息。</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The system message is passed first and the operation description second, in that
			// order, to BusinessErrorEventArgs.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the system error message is written to the log, not the operation description.
			etier.business.Log.AddLog(e.ErrMsg);
		}

		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
		/// off.
		/// </summary>
		private bool bChinese=true;

		public DefaultAttUserInfoBO()
		{
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// 获取和设置考勤用户编号
		/// </summary>
		public string ATTUSERINFOID
		{
			set
			{
				attuserinfoid=value;
			}
			get
			{
				return attuserinfoid;
			}
		}

		/// <summary>
		/// 获取和设置员工编号
		/// </summary>
		public string EMPLOYEEID
		{
			set
			{
				employeeid=value;
			}
			get
			{
				return employeeid;
			}
		}

		/// <summary>
		/// 获取和设置考勤登记号码
		/// </summary>
		public string ENROLLNO
		{
			set
			{
				enrollno=value;
			}
			get
			{
				return enrollno;
			}
		}

		/// <summary>
		/// 获取和设置卡号
		/// </summary>
		public string CARDNO
		{
			set
			{
				cardno=value;
			}
			get
			{
				return cardno;
			}
		}

		/// <summary>
		/// 获取和设置余额
		/// </summary>
		public string AMOUNT
		{
			set
			{
				amount=value;
			}
			get
			{
				return amount;
			}
		}

		/// <summary>
		/// 获取和设置密码
		/// </summary>
		public string PASSWORD
		{
			set
			{
				password=value;
			}
			get
			{
				return password;
			}
		}

		/// <summary>
		/// 获取和设置权限
		/// </summary>
		public string PRIVILEGE
		{
			set
			{
				privilege=value;
			}
			get
			{
				return privilege;
			}
		}

		/// <summary>
		/// 获取和设置备注
		/// </summary>
		public string DESCRIPTION
		{
			set
			{
				description=value;
			}
			get
			{
				return description;
			}
		}

		/// <summary>
		/// 获取和设置卡状态
		/// </summary>
		public string CARDSTATUS
		{
			set
			{
				cardstatus=value;
			}
			get
			{
				return cardstatus;
			}
		}

		/// <summary>
		/// 是否显示中文列名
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
		/// 获取或者设置标识的值
		///</summary>
		public  string IDValue
		{
			// Same backing field as ATTUSERINFOID, so setting either one changes the key that
			// Retrieve, Delete and Update use.
			set
			{
				attuserinfoid=value;
			}
			get
			{
				return attuserinfoid;
			}
		}

		/// <summary>
		/// Holds a caller-supplied key for one use only; the NewID getter clears it after returning
		/// it.
		/// </summary>
		private string newid;
		/// <summary>
		/// 获取或者设置新建时的ID值(通常由系统自动生成)
		///</summary>
		public virtual string NewID
		{
			set
			{
				newid=value;
			}
			get
			{
				// A preset value is consumed on the first read. For example, after NewID="A1" the
				// first get returns "A1" and the next get asks the database access layer for a
				// fresh id for t_attuserinfo.
				if(newid!=null)
				{
					string id=newid;
					newid=null;
					return id;
				}
				else
				{
				  return DBAccessFactory.GetDBAccess(null).GetNewId("t_attuserinfo");
				}
			}
		}

		/// <summary>
		/// 按条件返回检索结果集的数据视图。
		///</summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView dv=null;
			try
			{
				string strSql="SELECT attuserinfoid,employeeid,enrollno,cardno,amount,password,privilege,description,cardstatus FROM t_attuserinfo";
				// A null or empty condition adds no WHERE clause, so every row of the table is
				// returned.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				dv=DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_attuserinfo");//调用数据访问类进行查询
				// The captions assume all nine selected columns are present in the result table.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["attuserinfoid"].Caption="考勤用户编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["enrollno"].Caption="考勤登记号码";
					dv.Table.Columns["cardno"].Caption="卡号";
					dv.Table.Columns["amount"].Caption="余额";
					dv.Table.Columns["password"].Caption="密码";
					dv.Table.Columns["privilege"].Caption="权限";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["cardstatus"].Caption="卡状态";
				}
			}
			catch(System.Exception e)
			{
				// On failure dv stays null, so callers must check for null before using the view.
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		/// <summary>
		/// 检索单条记录。当此记录存在时，返回真，否则返回假。
		///</summary>
		public virtual bool Retrieve()
		{
			bool bFind=false;
			try
			{
				string strSql=
					"SELECT attuserinfoid,employeeid,enrollno,cardno,amount,password,privilege,description,cardstatus FROM t_attuserinfo WHERE attuserinfoid='" + StringConvert.ToSqlString(ATTUSERINFOID) + "'";
				object[] objResults=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(objResults!=null)
				{
					// The array indexes follow the column order of the SELECT above; reordering
					// that list would put values into the wrong properties.
					ATTUSERINFOID=objResults[0].ToString();
					EMPLOYEEID=objResults[1].ToString();
					ENROLLNO=objResults[2].ToString();
					CARDNO=objResults[3].ToString();
					AMOUNT=objResults[4].ToString();
					PASSWORD=objResults[5].ToString();
					PRIVILEGE=objResults[6].ToString();
					DESCRIPTION=objResults[7].ToString();
					CARDSTATUS=objResults[8].ToString();
					bFind=true;
				}
			}
			catch(System.Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bFind;
		}

		/// <summary>
		/// 返回符合条件的记录数。
		///</summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_attuserinfo";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere; 
				}
				object[] objResults=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(objResults!=null)
				{
					// The count comes back as the first column of the single record.
					return Convert.ToInt32(objResults[0].ToString());
				}
			}
			catch(System.Exception e)
			{
				ProcessException("根据条件查询记录数失败",e.Message);
			}
			// -1 marks both a caught exception and the case where no record was returned, so it
			// cannot be mistaken for a real count of zero.
			return -1;
		}

		/// <summary>
		/// 删除当前记录。
		///</summary>
		public virtual bool Delete()
		{
			bool bSuccess=false;
			// With no key set, nothing is executed and false is returned without raising
			// FireBusinessError.
			if(ATTUSERINFOID!=null && ATTUSERINFOID.Length>0)
			{
				try
				{
					string strSql="DELETE FROM t_attuserinfo WHERE attuserinfoid='" + StringConvert.ToSqlString(ATTUSERINFOID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bSuccess=true;
				}
				catch(System.Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bSuccess;
		}

		/// <summary>
		/// 根据条件删除记录。
		///</summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSuccess=false;
			try
			{
				// With a null or empty condition this statement has no WHERE clause and removes
				// every row in the table.
				string strSql="DELETE FROM t_attuserinfo";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere; 
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bSuccess=true;
			}
			catch(System.Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bSuccess;
		}

		/// <summary>
		/// 更新当前记录。不成功返回假。如果IDValue为空，则调用Insert插入一条新记录。
		///</summary>
		public virtual bool Update()
		{
			bool bSuccess=false;
			// A key made only of whitespace counts as missing, so the call falls through to
			// Insert, which assigns a new key.
			if(ATTUSERINFOID!=null && ATTUSERINFOID.Trim().Length>0)
			{
				string strFields="UPDATE t_attuserinfo SET ";
				if(ATTUSERINFOID!=null && ATTUSERINFOID.Trim().Length>0)
				{
					// The key itself is written as the first SET item, so each later field can
					// simply prepend a comma.
					strFields=strFields+"attuserinfoid='" + StringConvert.ToSqlString(ATTUSERINFOID) + "'";
				}
				// A null property is left out of SET and keeps its stored value. An empty string
				// is not null, so it is written as ''.
				if(EMPLOYEEID!=null)
				{
					strFields+=",";
					strFields=strFields+"employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if(ENROLLNO!=null)
				{
					strFields+=",";
					strFields=strFields+"enrollno='" + StringConvert.ToSqlString(ENROLLNO) + "'";
				}
				if(CARDNO!=null)
				{
					strFields+=",";
					strFields=strFields+"cardno='" + StringConvert.ToSqlString(CARDNO) + "'";
				}
				// AMOUNT is also skipped when it is empty or whitespace, unlike the other fields.
				if(AMOUNT!=null && AMOUNT.Trim().Length>0)
				{
					strFields+=",";
					strFields=strFields+"amount='" + StringConvert.ToSqlString(AMOUNT) + "'";
				}
				if(PASSWORD!=null)
				{
					strFields+=",";
					strFields=strFields+"password='" + StringConvert.ToSqlString(PASSWORD) + "'";
				}
				if(PRIVILEGE!=null)
				{
					strFields+=",";
					strFields=strFields+"privilege='" + StringConvert.ToSqlString(PRIVILEGE) + "'";
				}
				if(DESCRIPTION!=null)
				{
					strFields+=",";
					strFields=strFields+"description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if(CARDSTATUS!=null)
				{
					strFields+=",";
					strFields=strFields+"cardstatus='" + StringConvert.ToSqlString(CARDSTATUS) + "'";
				}
				strFields=strFields + " WHERE attuserinfoid='" + StringConvert.ToSqlString(ATTUSERINFOID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strFields);
					bSuccess=true;
				}
				catch(System.Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}

			}
			else
			{
				bSuccess=Insert();
			}
			return bSuccess;
		}

		/// <summary>
		/// 批量更新多条记录(用于表格等提交)。
		///</summary>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool bSuccess=false;
			try
			{
				System.Collections.ArrayList alField=new System.Collections.ArrayList();
				// The key is kept out of the SET list because it is used in WHERE. Columns absent
				// from the view's table are ignored.
				for(int i=0;i<AttUserInfoEnColumn.Columns.Length;i++)
				{
					if(AttUserInfoEnColumn.Columns[i] != "attuserinfoid" && dv.Table.Columns[AttUserInfoEnColumn.Columns[i]]!=null)
					{
						alField.Add(AttUserInfoEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				//修改行
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				string strSql;
				for(int i=0; i<dv.Count; i++)
				{
					// Modified rows with a blank key are skipped and not updated.
					if(dv[i]["attuserinfoid"].ToString().Trim().Length>0)
					{
						strSql="UPDATE t_attuserinfo SET ";
						for(int j=0;j<alField.Count;j++)
						{
							if(j>0)
							{
								strSql+=",";
							}
							// A blank or whitespace-only cell is written as SQL null. Other values
							// are trimmed before quoting.
							if(dv[i][alField[j].ToString()].ToString().Trim().Length==0)
							{
								strSql+=alField[j] + "=null";
							}
							else
							{
								strSql+=alField[j] + "='" + StringConvert.ToSqlString(dv[i][alField[j].ToString()].ToString().Trim()) + "'";
							}
						}
						strSql+=" WHERE attuserinfoid='" + StringConvert.ToSqlString(dv[i]["attuserinfoid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}

				//增加行
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0; i<dv.Count; i++)
				{
					strSql="INSERT INTO t_attuserinfo (attuserinfoid";
					for(int j=0;j<alField.Count;j++)
					{
						strSql+=",";
						strSql+=alField[j];
					}
					// An added row with an empty key gets one from NewID, and it is written back
					// into the row so the caller can see it.
					if(dv[i]["attuserinfoid"].ToString().Length==0)
					{
						dv[i]["attuserinfoid"]=NewID;
					}
					strSql+=") VALUES ('" + StringConvert.ToSqlString(dv[i]["attuserinfoid"].ToString()) + "'";
					for(int j=0;j<alField.Count;j++)
					{
						strSql+=",";
						// Blank cells become null here as well, but non-blank values are inserted
						// without trimming, unlike the update pass.
						if(dv[i][alField[j].ToString()].ToString().Trim().Length==0)
						{
							strSql+="null";
						}
						else
						{
							strSql+="'" + StringConvert.ToSqlString(dv[i][alField[j].ToString()].ToString()) + "'";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				//删除行
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0; i<dv.Count; i++)
				{
					// On a Deleted filter a DataRowView reads the row's original values, which is
					// where the key comes from. Setting IDValue overwrites this object's current
					// key.
					IDValue=dv[i]["attuserinfoid"].ToString();
					// Delete catches its own exceptions and returns false, so throwing here is
					// what turns a failed delete into a failure of the whole batch.
					if(!Delete())
					{
						throw new System.Exception("删除记录失败");
					}
				}
				// AcceptChanges is called only after EndTransaction(true) succeeds. On failure the
				// rows keep their pending states, so the same view can be submitted again.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				dv.Table.AcceptChanges();
				bSuccess=true;
			}
			catch(System.Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on both success and failure, leaving the view showing every pending change
			// rather than the last filter used.
			dv.RowStateFilter=DataViewRowState.ModifiedCurrent | DataViewRowState.Added | DataViewRowState.Deleted;
			return bSuccess;
		}

		/// <summary>
		/// 插入一条新记录。不成功返回假。
		///</summary>
		public virtual bool Insert()
		{
			bool bSuccess=false;
			// Any key already in ATTUSERINFOID is replaced. To insert with a chosen key, set NewID
			// beforehand.
			ATTUSERINFOID=NewID;
			string strFields="INSERT INTO t_attuserinfo(";
			string strValues=") VALUES (";
			// The leading comma of each later field depends on attuserinfoid being listed first,
			// which in turn needs a non-blank NewID.
			if(ATTUSERINFOID!=null && ATTUSERINFOID.Trim().Length>0)
			{
				strFields+="attuserinfoid";
				strValues+="'" + StringConvert.ToSqlString(ATTUSERINFOID) + "'";
			}
			// Null properties are left out of the column list, so the database decides those
			// columns' values.
			if(EMPLOYEEID!=null)
			{
				strFields+=",";
				strValues+=",";
				strFields+="employeeid";
				strValues+="'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if(ENROLLNO!=null)
			{
				strFields+=",";
				strValues+=",";
				strFields+="enrollno";
				strValues+="'" + StringConvert.ToSqlString(ENROLLNO) + "'";
			}
			if(CARDNO!=null)
			{
				strFields+=",";
				strValues+=",";
				strFields+="cardno";
				strValues+="'" + StringConvert.ToSqlString(CARDNO) + "'";
			}
			if(AMOUNT!=null && AMOUNT.Trim().Length>0)
			{
				strFields+=",";
				strValues+=",";
				strFields+="amount";
				strValues+="'" + StringConvert.ToSqlString(AMOUNT) + "'";
			}
			if(PASSWORD!=null)
			{
				strFields+=",";
				strValues+=",";
				strFields+="password";
				strValues+="'" + StringConvert.ToSqlString(PASSWORD) + "'";
			}
			if(PRIVILEGE!=null)
			{
				strFields+=",";
				strValues+=",";
				strFields+="privilege";
				strValues+="'" + StringConvert.ToSqlString(PRIVILEGE) + "'";
			}
			if(DESCRIPTION!=null)
			{
				strFields+=",";
				strValues+=",";
				strFields+="description";
				strValues+="'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if(CARDSTATUS!=null)
			{
				strFields+=",";
				strValues+=",";
				strFields+="cardstatus";
				strValues+="'" + StringConvert.ToSqlString(CARDSTATUS) + "'";
			}
			strFields=strFields + strValues + ")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strFields);
				bSuccess=true;
			}
			catch(System.Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bSuccess;
		}

		/// <summary>
		/// 批量新增多条记录(用于表格等提交)。
		///</summary>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool bSuccess=false;
			try
			{
				System.Collections.ArrayList alField=new System.Collections.ArrayList();
				// Unlike UpdateRows, the key column is included here whenever the view's table has
				// it.
				for(int i=0;i<AttUserInfoEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[AttUserInfoEnColumn.Columns[i]]!=null)
					{
						alField.Add(AttUserInfoEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				string strSql;
				// Every row visible through the view's current RowStateFilter is inserted,
				// whatever its row state.
				for(int i=0; i<dv.Count; i++)
				{
					strSql="INSERT INTO t_attuserinfo (";
					for(int j=0;j<alField.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						strSql+=alField[j];
					}
					strSql+=") VALUES (";
					// A missing or empty key is filled from NewID before the values are built, so
					// the key column receives the generated id.
					if(dv[i]["attuserinfoid"]==null || dv[i]["attuserinfoid"].ToString().Length==0)
					{
						dv[i]["attuserinfoid"]=NewID;
					}
					for(int j=0;j<alField.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						// A blank cell is inserted as SQL null; other values are quoted untrimmed.
						if(dv[i][alField[j].ToString()].ToString().Trim().Length==0)
						{
							strSql+="null";
						}
						else
						{
							strSql+="'" + StringConvert.ToSqlString(dv[i][alField[j].ToString()].ToString()) + "'";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				dv.Table.AcceptChanges();
				bSuccess=true;
			}
			catch(System.Exception e)
			{
				// Called for any exception, including one from a single row, so the batch reports
				// failure as a whole and AcceptChanges is skipped.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bSuccess;
		}
	}
}
