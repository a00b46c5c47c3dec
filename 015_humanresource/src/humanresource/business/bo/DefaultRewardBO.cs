/*
 * Maps one reward or penalty row of table t_reward onto seven string properties and reads and
 * writes that table with SQL text built by concatenation and run through
 * DBAccessFactory.GetDBAccess(null). The single-record calls work from the property values:
 * Retrieve fills them from the row keyed by REWARDID, Update writes them back or falls through to
 * Insert when the key is blank, and Delete removes the keyed row. The batch calls take a DataView,
 * write the columns listed in RewardEnColumn.Columns that the view contains, and wrap their
 * statements in one transaction. Exceptions from the database calls are caught and passed to
 * ProcessException, which raises FireBusinessError; the method then returns false, -1 or null.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using humanresource.business.bi;
using humanresource.business.bo;
using etier.business;
using etier.db;
using etier.util;
namespace humanresource.business.bo
{
	/// <summary>
	/// REWARDID and IDValue share the rewardid field, so setting either one picks the row that
	/// Retrieve, Update and Delete act on.
	/// </summary>
	public class DefaultRewardBO:DefaultRewardBI
	{
		//成员变量
		private string rewardid;
		private string employeeid;
		private string rewardtype;
		private string amount;
		private string rewarddate;
		private string ispayed;
		private string description;
		
		/// <summary>
		/// Preset key that the NewID getter hands out once; null means the next NewID read asks the
		/// database for a fresh id.
		/// </summary>
		private string newid=null;

		#region 构造函数及事件定义

		//BusinessError事件
		public event BusinessErrorEventHandler FireBusinessError;
		//是否将列名以中文显示	
		private bool bChinese=true;
		
		//构造函数
		public DefaultRewardBO()
		{
			// Subscribing the logging handler here gives FireBusinessError a listener from
			// construction on, so the direct invocation in ProcessException does not meet a null
			// delegate unless this handler is removed.
			FireBusinessError+=new BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		/// <summary>
		/// 错误信息处理及事件引发
		/// </summary>
		/// <param name="strOperateInfo">操作信息</param>
		/// <param name="strErrMsg">出错信息</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The error message goes first and the operation text second in the event arguments;
			// the constructor's handler logs only e.ErrMsg.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// 出错信息记录
		/// </summary>
		protected void OnFireBusinessError(Object sender,BusinessErrorEventArgs e)
		{
			//记录操作日志
			Log.AddLog(e.ErrMsg);
		}

		#endregion

		#region 属性

		/// <summary>
		/// 奖罚编号
		/// </summary>
		public string REWARDID
      {
         get{return rewardid;}
         set{rewardid=value;}
		}

		/// <summary>
		/// 员工编号
		/// </summary>
		public string EMPLOYEEID
      {
         get{return employeeid;}
         set{employeeid=value;}
		}

		/// <summary>
		/// 奖罚类型
		/// </summary>
		public string REWARDTYPE
      {
         get{return rewardtype;}
         set{rewardtype=value;}
		}

		/// <summary>
		/// 金额
		/// </summary>
		public string AMOUNT
      {
         get{return amount;}
         set{amount=value;}
		}

		/// <summary>
		/// 日期
		/// </summary>
		public string REWARDDATE
      {
         get{return rewarddate;}
         set{rewarddate=value;}
		}

		/// <summary>
		/// 是否已付
		/// </summary>
		public string ISPAYED
      {
         get{return ispayed;}
         set{ispayed=value;}
		}

		/// <summary>
		/// 备注
		/// </summary>
		public string DESCRIPTION
      {
         get{return description;}
         set{description=value;}
		}

		
		/// <summary>
		/// 是否以中文相应的列名显示数据集
		/// </summary>
		public bool IsShowChineseColumnName
		{
			// Defaults to true, so QueryByCondition sets Chinese captions unless a caller clears
			// this flag first.
			get
			{
				return bChinese;
			}
			set
			{
				bChinese=value;
			}
		}

		#endregion

		#region 接口方法的实现

		/// <summary>
		/// 实体业务对象的主键值,返回返回实体业务对象的主键值（奖罚编号）
		/// </summary>
		public string IDValue
		{
			// UpdateRows sets this before each Delete call, so after a batch with deletions the
			// object's key is the key of the last deleted row.
			get
			{
				return rewardid;
			}
			set
			{
				rewardid=value;
			}
		}

		/// <summary>
		/// 自动获得主键值
		/// </summary>
		/// <returns>主键值（奖罚编号）</returns>
		public string NewID
		{
			get
			{
				// A value written through the setter is returned once and then cleared; e.g. after
				// NewID="R1" the first read yields "R1" and the second calls GetNewId("t_reward").
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_reward");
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
		/// 根据查询条件进行数据库检索，返回数据集
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				//t_reward
				//List all columns

				string strSql="SELECT rewardid,employeeid,rewardtype,amount,rewarddate,ispayed,description FROM t_reward";
				// A null or empty condition leaves out the WHERE clause, so every row of t_reward
				// is returned; any other condition text is appended as given.
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				dv=DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_reward");
				// Only the captions change for display; the column names that UpdateRows and
				// InsertRows look up stay the English ones.
				if(IsShowChineseColumnName)
				{
						dv.Table.Columns["rewardid"].Caption="奖罚编号";
						dv.Table.Columns["employeeid"].Caption="员工编号";
						dv.Table.Columns["rewardtype"].Caption="奖罚类型";
						dv.Table.Columns["amount"].Caption="金额";
						dv.Table.Columns["rewarddate"].Caption="日期";
						dv.Table.Columns["ispayed"].Caption="是否已付";
						dv.Table.Columns["description"].Caption="备注";
				}				
			}
			catch(Exception e)
			{
				// If the query itself throws, dv is still null and null is returned to the caller.
				ProcessException("检索数据集失败",e.Message);				
			}
			return dv;
		}

		/// <summary>
		/// 检索用户输入记录，将检索到的记录显示在界面
		/// </summary>
		/// <returns>true:成功，false:失败</returns>
		public virtual bool Retrieve()
		{
			bool rtnValue=false;
			try
			{
				// The selected column order must match the obj indexes read below.
				string strSql=@"SELECT rewardid,employeeid,rewardtype,amount,rewarddate,ispayed,description FROM t_reward WHERE rewardid='"+StringConvert.ToSqlString(this.REWARDID)+"'";
				object[] obj=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// A null record means no row was found: the properties keep their previous values
				// and false is returned.
				if(obj!=null)
				{
					// ToString turns DBNull into an empty string, so after a successful Retrieve
					// no property is null and a following Update writes every column.
					REWARDID=obj[0].ToString();
					EMPLOYEEID=obj[1].ToString();
					REWARDTYPE=obj[2].ToString();
					AMOUNT=obj[3].ToString();
					REWARDDATE=obj[4].ToString();
					ISPAYED=obj[5].ToString();
					DESCRIPTION=obj[6].ToString();
					
					rtnValue=true;
				}				
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return rtnValue;
		}

		/// <summary>
		/// GetCountByCondition
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_reward";
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				object[] obj=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);			
				// The count comes from the first column of the single result row; -1 below marks a
				// failed query or missing row, distinct from a real count of 0.
				if(obj!=null)
				{
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}

		
		/// <summary>
		/// 删除记录
		/// </summary>
		/// <returns>true:成功，false:失败</returns>
		public virtual bool Delete()
		{
			bool rtnValue=false;
			// Without a non-empty key no statement is sent and false is returned; a key of only
			// spaces still passes this test.
			if(this.REWARDID!=null&&this.REWARDID.Length>0)
			{
				try
				{
					string strSql="DELETE FROM t_reward WHERE rewardid='"+StringConvert.ToSqlString(this.REWARDID)+"'";					
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					rtnValue=true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return rtnValue;
		}

		/// <summary>
		/// 根据查询条件删除记录
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>true:成功，false:失败</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool rtnValue=false;
			try
			{
				string strSql="DELETE FROM t_reward";					
				// A null or empty condition removes every row in t_reward.
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				rtnValue=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return rtnValue;
		}

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <returns>true:成功,false:失败</returns>	
		public virtual bool Update()
		{
			bool rtnValue=false;
			// A non-blank key means the row is updated in place; a null or whitespace key sends
			// the call to Insert, which assigns a new key.
			if(this.REWARDID!=null&&this.REWARDID.Trim().Length>0)
			{
				//修改
				string strSql="UPDATE t_reward SET ";
				// This test always passes inside the branch, so rewardid is always the first SET
				// item and every later column can be prefixed with a comma.
				if(REWARDID!=null&&REWARDID.Trim().Length>0)
				{
				    strSql=strSql+"rewardid='"+StringConvert.ToSqlString(this.REWARDID)+"'";
				}
				// A null property is left out of SET and keeps its stored value, while an empty
				// string is written as ''; e.g. EMPLOYEEID null and REWARDTYPE "" give
				// ",rewardtype=''" with employeeid unchanged.
				if(EMPLOYEEID!=null)
				{
					strSql+=",";
					strSql=strSql+"employeeid='"+StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
				}
				if(REWARDTYPE!=null)
				{
					strSql+=",";
					strSql=strSql+"rewardtype='"+StringConvert.ToSqlString(this.REWARDTYPE)+"'";
				}
				// Amount is also skipped when it is blank after trimming, so an empty amount never
				// overwrites the stored one.
				if(AMOUNT!=null&&AMOUNT.Trim().Length>0)
				{
					strSql+=",";
					strSql=strSql+"amount='"+StringConvert.ToSqlString(this.AMOUNT)+"'";
				}
				if(REWARDDATE!=null)
				{
					strSql+=",";
					strSql=strSql+"rewarddate='"+StringConvert.ToSqlString(this.REWARDDATE)+"'";
				}
				if(ISPAYED!=null)
				{
					strSql+=",";
					strSql=strSql+"ispayed='"+StringConvert.ToSqlString(this.ISPAYED)+"'";
				}
				if(DESCRIPTION!=null)
				{
					strSql+=",";
					strSql=strSql+"description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
				}
				strSql=strSql+" WHERE rewardid='"+StringConvert.ToSqlString(this.REWARDID)+"'";

				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					rtnValue=true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}				
			else
			{
				rtnValue=Insert();
			}				
			return rtnValue;
		}

		/// <summary>
		/// 更新多条表记录
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>ture:成功,false:失败</returns>	
		public virtual bool UpdateRows(DataView dv)
		{			
			bool rtnValue=false;
			try
			{				
				ArrayList alTmp=new ArrayList();
				// Collects the column names from RewardEnColumn.Columns that the view's table has,
				// keeping the order of that list; other view columns are never written.
				for(int i=0;i<RewardEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[RewardEnColumn.Columns[i]]!=null)
						alTmp.Add(RewardEnColumn.Columns[i]);
				}
				
				// The update, insert and delete passes below share this transaction, which is
				// committed only after all three succeed.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();							

				// ModifiedCurrent narrows the view to edited rows and shows their current values.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				
				string strSql;				
				for(int i=0;i<dv.Count;i++)
				{
					// Edited rows whose key is blank are skipped.
					if(dv[i]["rewardid"].ToString().Trim().Length>0)
					{
						strSql="UPDATE t_reward SET ";
						for(int j=0;j<alTmp.Count;j++)
						{							
							if(j>0)
							{
								strSql+=",";
							}
							// Values are trimmed; a blank cell is written as SQL null rather than
							// ''.
							if(dv[i][alTmp[j].ToString()].ToString().Trim().Length>0)
							{
								strSql+=alTmp[j]+"='"+StringConvert.ToSqlString(dv[i][alTmp[j].ToString()].ToString().Trim())+"'";
							}
							else
							{
								strSql+=alTmp[j]+"=null";
							}
						}						
						// The WHERE uses the current, possibly edited, value of rewardid rather
						// than the original one.
						strSql+=" WHERE rewardid='"+StringConvert.ToSqlString(dv[i]["rewardid"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}

				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					strSql="INSERT INTO t_reward (";
					for(int j=0;j<alTmp.Count;j++)
					{						
						if(j>0)
						{
							strSql+=",";
						}
						strSql+=alTmp[j];
					}
					strSql+=") VALUES (";
					// A missing key is filled from NewID and written back into the row, so the
					// view shows the generated id afterwards.
					if(dv[i]["rewardid"].ToString().Length==0)
						dv[i]["rewardid"]=this.NewID;
					for(int j=0;j<alTmp.Count;j++)
					{						
						if(j>0)
						{
							strSql+=",";
						}
						// Unlike the update pass, non-blank values are inserted without trimming.
						if(dv[i][alTmp[j].ToString()].ToString().Trim().Length>0)
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][alTmp[j].ToString()].ToString())+"'";
						}
						else
						{
							strSql+="null";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}

				// Under the Deleted filter the row views expose original values, which is why the
				// key of a removed row can still be read.
				dv.RowStateFilter=DataViewRowState.Deleted;				
				for(int i=0;i<dv.Count;i++)
				{					
					IDValue=dv[i]["rewardid"].ToString();
					// Delete reports failure only through its return value, so false is turned
					// into an exception that rolls back the whole batch.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Accepting changes only after the commit resets the row states, so a repeated
				// call does not resend the same statements; on failure the states stay as they
				// were.
				dv.Table.AcceptChanges();
				rtnValue=true;
			}
			catch(Exception e)
			{
				// Rolls back every statement already sent in this batch.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Reset on both paths so the caller's view again shows all current rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return rtnValue;			
		}

		/// <summary>
		/// 插入一条新记录
		/// </summary>
		/// <returns>ture:成功,false:失败</returns>
		public virtual bool Insert()
		{
			bool rtnValue=false;		
			// Any key set before the call is replaced by NewID, so Insert writes either a preset
			// key or a newly generated one.
			REWARDID=this.NewID;
			string strSql="INSERT INTO t_reward(";
			string strTmp=") VALUES (";
			// The key is the first column and value with no comma before it; each later pair is
			// comma-prefixed, so the statement needs a non-blank key here.
			if(REWARDID!=null&&REWARDID.Trim().Length>0)
			{
				strSql+="rewardid";
				strTmp+="'"+StringConvert.ToSqlString(REWARDID)+"'";
			}
			if(EMPLOYEEID!=null)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="employeeid";
				strTmp+="'"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
			}
			if(REWARDTYPE!=null)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="rewardtype";
				strTmp+="'"+StringConvert.ToSqlString(REWARDTYPE)+"'";
			}
			if(AMOUNT!=null&&AMOUNT.Trim().Length>0)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="amount";
				strTmp+="'"+StringConvert.ToSqlString(AMOUNT)+"'";
			}
			if(REWARDDATE!=null)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="rewarddate";
				strTmp+="'"+StringConvert.ToSqlString(REWARDDATE)+"'";
			}
			if(ISPAYED!=null)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="ispayed";
				strTmp+="'"+StringConvert.ToSqlString(ISPAYED)+"'";
			}
			if(DESCRIPTION!=null)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="description";
				strTmp+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			// E.g. with only the key "R1" and EMPLOYEEID "E5" non-null this yields INSERT INTO
			// t_reward(rewardid,employeeid) VALUES ('R1','E5').
			strSql=strSql+strTmp+")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				rtnValue=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return rtnValue;
		}

		/// <summary>
		/// 插入多条新记录
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>ture:成功,false:失败</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool rtnValue=false;
			try
			{
				ArrayList alTmp=new ArrayList();
				// Only columns named in RewardEnColumn.Columns and present in the view are
				// inserted.
				for(int i=0;i<RewardEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[RewardEnColumn.Columns[i]]!=null)
						alTmp.Add(RewardEnColumn.Columns[i]);
				}				
				// Every row visible under the view's current RowStateFilter is inserted, all
				// inside this one transaction.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				for(int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_reward (";
					for(int j=0;j<alTmp.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						strSql+=alTmp[j];
					}
					strSql+=") VALUES (";
					// A DataRowView returns DBNull rather than null for an empty cell, and
					// DBNull.ToString() is "", so the length test is what catches a missing key.
					if(dv[i]["rewardid"]==null||dv[i]["rewardid"].ToString().Length==0)
						dv[i]["rewardid"]=this.NewID;
					for(int j=0;j<alTmp.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						if(dv[i][alTmp[j].ToString()].ToString().Trim().Length>0)
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][alTmp[j].ToString()].ToString())+"'";
						}
						else
						{
							strSql+="null";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				// Row states are not accepted here, so the inserted rows still count as Added in
				// the view afterwards.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				rtnValue=true;
			}
			catch(Exception e)
			{
				// Rolls back all rows inserted before the failure.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return rtnValue;
		}

		#endregion

	}
}
