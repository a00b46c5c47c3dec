/*
 * Maps one row of table t_recruitapply (a staffing request tied to a department position) onto
 * string properties and reads or writes it through DBAccessFactory.GetDBAccess(). Single-record
 * work goes through the properties: Retrieve loads them by RECRUITAPPLYID, Update writes them back
 * or falls through to Insert when the ID is blank, and Delete removes the row. Batch work takes a
 * DataView instead. QueryByCondition and GetCountByCondition read rows, and UpdateRows and
 * InsertRows write them inside one transaction. Failures are not thrown to the caller: every
 * method catches, passes the message to ProcessException, which raises FireBusinessError (logged
 * by default), and returns false, -1 or null.
 */
using System;
using System.Data;

using etier.util;
using etier.business.common;  
using etier.business;
using etier.db;  
using hr.business.bi;

namespace hr.business.bo
{
	public class DefaultRecruitApplyBO : DefaultRecruitApplyBI
	{
		#region  成员变量
		/// <summary>
		/// Each field holds one column value as text; null means "not set", which Update and Insert
		/// read as "leave this column out of the statement".
		/// </summary>
		private System.String recruitapplyid;
		private System.String deptpositionid;
		private System.String recruitcount;
		private System.String recruitreason;
		private System.String startdate;
		private System.String sex;
		private System.String marriage;
		private System.String agefrom;
		private System.String ageto;
		private System.String degree;
		private System.String major;
		private System.String language;
		private System.String languagelevel;
		private System.String computerlevel;
		private System.String experience;
		private System.String relatedexperience;
		private System.String character;
		private System.String technical;
		private System.String others;
		private System.String status;
		private System.String description;
		private System.String validdate;
		
		/// <summary>
		/// One-shot override for the next NewID read; null means the next read asks the database
		/// for a fresh key.
		/// </summary>
		private String newid=null;
		#endregion 成员变量

		#region  回调函数
    
		/// <summary>
		/// Starts with the logging handler added by the constructor, so ProcessException has at
		/// least that subscriber unless it is removed.
		/// </summary>
		private BusinessErrorEventHandler ResultEvent = null;
		public event BusinessErrorEventHandler FireBusinessError
		{
			add 
			{ 
				// Add and remove lock on the instance so concurrent subscribers do not lose each
				// other's delegate combination.
				lock(this)
				{
					ResultEvent += value;
				}
			}
			remove
			{
				lock(this)
				{
					ResultEvent -= value;
				}
			}
		}
	  

		public DefaultRecruitApplyBO()
		{
			// Every instance logs its own business errors, before any outside handler is attached.
			this.ResultEvent += new BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Invokes all subscribers synchronously with the message and the operation
			// description, then returns so the caller can produce its failure value.
			ResultEvent(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));  // 抛出异常。
		}

		protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg); 
		}
		#endregion 回调函数
		
		#region  公共属性
		public System.String RECRUITAPPLYID
		{
			set{recruitapplyid=value;}
			get{return recruitapplyid;}
		}
		public System.String DEPTPOSITIONID
		{
			set{deptpositionid=value;}
			get{return deptpositionid;}
		}
		public System.String RECRUITCOUNT
		{
			set{recruitcount=value;}
			get{return recruitcount;}
		}
		public System.String RECRUITREASON
		{
			set{recruitreason=value;}
			get{return recruitreason;}
		}
		public System.String STARTDATE
		{
			set{startdate=value;}
			get{return startdate;}
		}
		public System.String SEX
		{
			set{sex=value;}
			get{return sex;}
		}
		public System.String MARRIAGE
		{
			set{marriage=value;}
			get{return marriage;}
		}
		public System.String AGEFROM
		{
			set{agefrom=value;}
			get{return agefrom;}
		}
		public System.String AGETO
		{
			set{ageto=value;}
			get{return ageto;}
		}
		public System.String DEGREE
		{
			set{degree=value;}
			get{return degree;}
		}
		public System.String MAJOR
		{
			set{major=value;}
			get{return major;}
		}
		public System.String LANGUAGE
		{
			set{language=value;}
			get{return language;}
		}
		public System.String LANGUAGELEVEL
		{
			set{languagelevel=value;}
			get{return languagelevel;}
		}
		public System.String COMPUTERLEVEL
		{
			set{computerlevel=value;}
			get{return computerlevel;}
		}
		public System.String EXPERIENCE
		{
			set{experience=value;}
			get{return experience;}
		}
		public System.String RELATEDEXPERIENCE
		{
			set{relatedexperience=value;}
			get{return relatedexperience;}
		}
		public System.String CHARACTER
		{
			set{character=value;}
			get{return character;}
		}
		public System.String TECHNICAL
		{
			set{technical=value;}
			get{return technical;}
		}
		public System.String OTHERS
		{
			set{others=value;}
			get{return others;}
		}
		public System.String STATUS
		{
			set{status=value;}
			get{return status;}
		}
		public System.String DESCRIPTION
		{
			set{description=value;}
			get{return description;}
		}
		public System.String VALIDDATE
		{
			set{validdate=value;}
			get{return validdate;}
		}

		#endregion 公共属性

		#region  字段名称返回中文与否标志
		/// <summary>
		/// When true (the default), QueryByCondition gives the returned columns Chinese captions;
		/// column names themselves are never changed.
		/// </summary>
		private bool bChinese=true;
		public bool IsShowChineseColumnName 
		{
			set{bChinese=value;}
			get{return bChinese;}
		}	
		#endregion  字段名称返回中文与否标志

		#region  属性
		/// <summary>
		/// Another name for the same field as RECRUITAPPLYID; UpdateRows sets the key through it
		/// before calling Delete.
		/// </summary>
		public String IDValue
		{
			set {recruitapplyid=value; }
			get {return recruitapplyid;}
		}
	    
		public virtual String NewID
		{
			get 
			{ 
				// No pending override, so every read issues a new GetNewId call for
				// t_recruitapply; reading the property twice yields two different keys.
				if (newid==null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_recruitapply");
				}
				else
				{
					// The stored value is returned once and then cleared, e.g. after NewID="A1"
					// the first read gives "A1" and the second goes back to the database.
					String s=newid;
					newid=null;
					return s;
				}
			}
			set{newid = value;}
		}
		#endregion

		#region  方法
		
		/// <summary>
		/// 根据输入的查询条件检索数据集
		/// 变量名全部为小写
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns></returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				// [character] is bracket-quoted in every statement in this class; any new column
				// list must keep the same order and quoting.
				String sql="SELECT "
					+"recruitapplyid"
					+",deptpositionid"
					+",recruitcount"
					+",recruitreason"
					+",startdate"
					+",sex"
					+",marriage"
					+",agefrom"
					+",ageto"
					+",degree"
					+",major"
					+",language"
					+",languagelevel"
					+",computerlevel"
					+",experience"
					+",relatedexperience"
					+",[character]"
					+",technical"
					+",others"
					+",status"
					+",description"
					+",validdate"
				    +" FROM t_recruitapply";
				// strWhere is appended verbatim after WHERE, so it must already be a valid SQL
				// condition; null or empty selects every row.
				if (strWhere!=null && strWhere.Length>0)
				{
					sql=sql+" WHERE "+strWhere;
				}
				// The name "t_recruitapply" is passed as the table name for the returned view.
				dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_recruitapply");
				// Captions are looked up by column name, so these names must match the SELECT list
				// above or the lookup returns null and the call fails.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["recruitapplyid"].Caption="招人申请编号";
					dv.Table.Columns["deptpositionid"].Caption="部门岗位编号";
					dv.Table.Columns["recruitcount"].Caption="增补名额";
					dv.Table.Columns["recruitreason"].Caption="增补理由";
					dv.Table.Columns["startdate"].Caption="希望到岗日期";
					dv.Table.Columns["sex"].Caption="性别";
					dv.Table.Columns["marriage"].Caption="婚姻";
					dv.Table.Columns["agefrom"].Caption="年龄从";
					dv.Table.Columns["ageto"].Caption="年龄到";
					dv.Table.Columns["degree"].Caption="学历";
					dv.Table.Columns["major"].Caption="专业";
					dv.Table.Columns["language"].Caption="外文";
					dv.Table.Columns["languagelevel"].Caption="外文程度";
					dv.Table.Columns["computerlevel"].Caption="计算机程度";
					dv.Table.Columns["experience"].Caption="一般经验";
					dv.Table.Columns["relatedexperience"].Caption="相关经验";
					dv.Table.Columns["character"].Caption="性格";
					dv.Table.Columns["technical"].Caption="技能";
					dv.Table.Columns["others"].Caption="特殊要求";
					dv.Table.Columns["status"].Caption="当前状态";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["validdate"].Caption="有效期限";
				}
			}
			catch (Exception e){ProcessException("检索数据集失败",e.Message);}
			// Null when the query itself failed; if only the caption step failed, the view is
			// still returned.
			return dv;
		}

		/// <summary>
		/// 根据该BO对象中对应的数据库表的主键检索一条记录，把该记录中的各字段分别赋给该BO实例对象的属性作为其初值
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bRet=false;
			try
			{
				String sql="SELECT "
						+"recruitapplyid"
						+",deptpositionid"
						+",recruitcount"
						+",recruitreason"
						+",startdate"
						+",sex"
						+",marriage"
						+",agefrom"
						+",ageto"
						+",degree"
						+",major"
						+",language"
						+",languagelevel"
						+",computerlevel"
						+",experience"
						+",relatedexperience"
						+",[character]"
						+",technical"
						+",others"
						+",status"
						+",description"
						+",validdate"
					    +" FROM t_recruitapply WHERE recruitapplyid='"+StringConvert.ToSqlString(RECRUITAPPLYID)+"'";
				
				// The key is taken from RECRUITAPPLYID after passing through
				// StringConvert.ToSqlString; an unknown key makes oReturn null and leaves every
				// property untouched.
				Object[] oReturn=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if(oReturn!=null)
				{
					// Array positions follow the SELECT list order exactly, so index 16 is
					// [character] and 21 is validdate; reordering one requires reordering the
					// other.
					RECRUITAPPLYID=oReturn[0].ToString();
					DEPTPOSITIONID=oReturn[1].ToString();
					RECRUITCOUNT=oReturn[2].ToString();
					RECRUITREASON=oReturn[3].ToString();
					STARTDATE=oReturn[4].ToString();
					SEX=oReturn[5].ToString();
					MARRIAGE=oReturn[6].ToString();
					AGEFROM=oReturn[7].ToString();
					AGETO=oReturn[8].ToString();
					DEGREE=oReturn[9].ToString();
					MAJOR=oReturn[10].ToString();
					LANGUAGE=oReturn[11].ToString();
					LANGUAGELEVEL=oReturn[12].ToString();
					COMPUTERLEVEL=oReturn[13].ToString();
					EXPERIENCE=oReturn[14].ToString();
					RELATEDEXPERIENCE=oReturn[15].ToString();
					CHARACTER=oReturn[16].ToString();
					TECHNICAL=oReturn[17].ToString();
					OTHERS=oReturn[18].ToString();
					STATUS=oReturn[19].ToString();
					DESCRIPTION=oReturn[20].ToString();
					VALIDDATE=oReturn[21].ToString();
					bRet=true;
				}	
			}
			catch (Exception e){ProcessException("检索单条记录失败",e.Message);}
			// False means either no row with that key or a caught error; callers cannot tell which
			// from the return value.
			return bRet;
		}

		/// <summary>
		/// 根据输入的查询条件返回符合条件的记录数。
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns></returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				// Uses the same verbatim condition rule as QueryByCondition.
				string sql="SELECT COUNT(*) FROM t_recruitapply";
				if (strWhere!=null && strWhere.Length>0)
				{
					sql=sql+" WHERE "+strWhere;
				}
				Object[] oReturn=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if(oReturn!=null)
				{
					return Convert.ToInt32(oReturn[0].ToString());
				}
			}
			catch (Exception e){ProcessException("根据条件删除记录失败",e.Message);}
			// -1 signals failure or an empty result, so a count of zero is distinguishable from an
			// error.
			return -1;
		}
		/// <summary>
		/// 根据该BO对象中对应的数据库表的主键，删除该BO对象中对应的数据库表的一条记录。
		/// </summary>
		public virtual bool Delete()
		{
			bool bRet=false;
			// Without a non-empty key nothing is executed and false is returned.
			if(RECRUITAPPLYID!=null && RECRUITAPPLYID.Length>0)
			{
				try
				{
					string sql="DELETE FROM t_recruitapply WHERE recruitapplyid='"+StringConvert.ToSqlString(RECRUITAPPLYID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					// True once the statement runs, even if no row matched the key.
					bRet = true;
				}
				catch (Exception e){ProcessException("删除记录失败",e.Message);}
			}
			return bRet;
		}

		/// <summary>
		/// 根据输入的查询条件删除满足条件的记录。
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet=false;
			try
			{
				string sql="DELETE FROM t_recruitapply";
				// With a null or empty condition the statement has no WHERE and removes every row
				// in the table.
				if (strWhere!=null && strWhere.Length>0)
				{
					sql=sql+" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				bRet = true;
			}
			catch (Exception e){ProcessException("根据条件删除记录失败",e.Message);}
			return bRet;
		}

		/// <summary>
		/// 根据该BO对象中对应的数据库表的主键，更新该BO对象中对应的数据库表的一条记录,否则插入一条记录
		/// </summary>
		public virtual bool Update()
		{
			bool bRet=false;
			// A key that is null or only whitespace, e.g. "  ", skips the UPDATE and goes to
			// Insert, which assigns a new key.
			if(RECRUITAPPLYID != null && RECRUITAPPLYID.Trim().Length>0 )
			{
				String sql="UPDATE t_recruitapply SET ";
				if(RECRUITAPPLYID != null && RECRUITAPPLYID.Trim().Length>0 )
				{
					// The key is always written first so each later clause can begin with a comma;
					// the WHERE below uses the same key, so it is effectively unchanged.
					sql=sql+"recruitapplyid="+"'"+StringConvert.ToSqlString(RECRUITAPPLYID)+"'"; 
				}
				// deptpositionid, recruitcount, agefrom and ageto are skipped when blank; the
				// other columns below are skipped only when null, so an empty string overwrites
				// them with ''.
				if(DEPTPOSITIONID != null && DEPTPOSITIONID.Trim().Length>0 )
				{
					sql +=","; 
					sql=sql+"deptpositionid="+"'"+StringConvert.ToSqlString(DEPTPOSITIONID)+"'"; 
				}
				if(RECRUITCOUNT != null && RECRUITCOUNT.Trim().Length>0 )
				{
					sql +=","; 
					sql=sql+"recruitcount="+"'"+StringConvert.ToSqlString(RECRUITCOUNT)+"'"; 
				}
				if(RECRUITREASON != null )
				{
					sql +=","; 
					sql=sql+"recruitreason="+"'"+StringConvert.ToSqlString(RECRUITREASON)+"'"; 
				}
				if(STARTDATE != null )
				{
					sql +=","; 
					sql=sql+"startdate="+"'"+StringConvert.ToSqlString(STARTDATE)+"'"; 
				}
				if(SEX != null )
				{
					sql +=","; 
					sql=sql+"sex="+"'"+StringConvert.ToSqlString(SEX)+"'"; 
				}
				if(MARRIAGE != null )
				{
					sql +=","; 
					sql=sql+"marriage="+"'"+StringConvert.ToSqlString(MARRIAGE)+"'"; 
				}
				if(AGEFROM != null && AGEFROM.Trim().Length>0 )
				{
					sql +=","; 
					sql=sql+"agefrom="+"'"+StringConvert.ToSqlString(AGEFROM)+"'"; 
				}
				if(AGETO != null && AGETO.Trim().Length>0 )
				{
					sql +=","; 
					sql=sql+"ageto="+"'"+StringConvert.ToSqlString(AGETO)+"'"; 
				}
				if(DEGREE != null )
				{
					sql +=","; 
					sql=sql+"degree="+"'"+StringConvert.ToSqlString(DEGREE)+"'"; 
				}
				if(MAJOR != null )
				{
					sql +=","; 
					sql=sql+"major="+"'"+StringConvert.ToSqlString(MAJOR)+"'"; 
				}
				if(LANGUAGE != null )
				{
					sql +=","; 
					sql=sql+"language="+"'"+StringConvert.ToSqlString(LANGUAGE)+"'"; 
				}
				if(LANGUAGELEVEL != null )
				{
					sql +=","; 
					sql=sql+"languagelevel="+"'"+StringConvert.ToSqlString(LANGUAGELEVEL)+"'"; 
				}
				if(COMPUTERLEVEL != null )
				{
					sql +=","; 
					sql=sql+"computerlevel="+"'"+StringConvert.ToSqlString(COMPUTERLEVEL)+"'"; 
				}
				if(EXPERIENCE != null )
				{
					sql +=","; 
					sql=sql+"experience="+"'"+StringConvert.ToSqlString(EXPERIENCE)+"'"; 
				}
				if(RELATEDEXPERIENCE != null )
				{
					sql +=","; 
					sql=sql+"relatedexperience="+"'"+StringConvert.ToSqlString(RELATEDEXPERIENCE)+"'"; 
				}
				if(CHARACTER != null )
				{
					sql +=","; 
					sql=sql+"[character]="+"'"+StringConvert.ToSqlString(CHARACTER)+"'"; 
				}
				if(TECHNICAL != null )
				{
					sql +=","; 
					sql=sql+"technical="+"'"+StringConvert.ToSqlString(TECHNICAL)+"'"; 
				}
				if(OTHERS != null )
				{
					sql +=","; 
					sql=sql+"others="+"'"+StringConvert.ToSqlString(OTHERS)+"'"; 
				}
				if(STATUS != null )
				{
					sql +=","; 
					sql=sql+"status="+"'"+StringConvert.ToSqlString(STATUS)+"'"; 
				}
				if(DESCRIPTION != null )
				{
					sql +=","; 
					sql=sql+"description="+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'"; 
				}
				if(VALIDDATE != null )
				{
					sql +=","; 
					sql=sql+"validdate="+"'"+StringConvert.ToSqlString(VALIDDATE)+"'"; 
				}
				// The row is matched on the current RECRUITAPPLYID; a key with no row executes
				// without error and still returns true.
				sql=sql+" WHERE recruitapplyid='"+StringConvert.ToSqlString(RECRUITAPPLYID)+"'";
				
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					bRet = true;
				}
				catch (Exception e){ProcessException("更新记录失败",e.Message);}
			}
			else	//do insert
			{
				// Insert replaces RECRUITAPPLYID with a value from NewID, so after this call the
				// property holds the new key.
				bRet=Insert();			
			}
			return bRet;
		}

		/// <summary>
		/// 将DataView中的修改后更新到数据库里
		/// </summary>
		/// <param name="dv">需要更新的集合</param>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bRet = false;
			try
			{
				System.Collections.ArrayList colList = new System.Collections.ArrayList();
				int i;
				// Only columns listed in RecruitApplyEnColumn.Columns that also exist in the
				// view's table take part, so extra view columns are ignored.
				for (i=0;i<RecruitApplyEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[RecruitApplyEnColumn.Columns[i]] != null)
						colList.Add(RecruitApplyEnColumn.Columns[i]);
				}
				// All updates, inserts and deletes below run between BeginTransaction and
				// EndTransaction; any exception ends it with false.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Changing the filter changes which rows dv[i] indexes, so each pass re-reads
				// dv.Count under its own filter.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(i=0;i < dv.Count;i++)
				{
					// Modified rows with a blank key are passed over rather than inserted.
					if(dv[i]["recruitapplyid"].ToString().Trim().Length>0)  //do update
					{
						string sql="UPDATE t_recruitapply SET ";
						for(int j=0;j<colList.Count;j++)
						{
							if(j > 0)
								sql += ",";
							// Blank or whitespace-only values become SQL null; others are written
							// trimmed and quoted.
							if(dv[i][colList[j].ToString()].ToString().Trim().Length==0)
								sql += colList[j] + "=null";
							else
								sql += colList[j] + "='" + StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString().Trim()) + "'";
						}
						sql +=" WHERE recruitapplyid='"+ StringConvert.ToSqlString(dv[i]["recruitapplyid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}
				// Added rows are inserted with the same column list; their values are not trimmed,
				// only tested for blankness.
				dv.RowStateFilter=DataViewRowState.Added;
				for(i=0;i < dv.Count;i++)
				{
					string sql = "INSERT INTO t_recruitapply (";
					for (int j=0;j<colList.Count;j++)
					{
						if (j > 0)
							sql += ",";
						sql += colList[j];
					}
					sql += ") VALUES (";
					// The generated key is written back into the DataView row, so the caller sees
					// it after the call; a key of spaces is kept, not replaced.
					if(dv[i]["recruitapplyid"].ToString().Length==0)
					{
						dv[i]["recruitapplyid"] = NewID; 
					}
					for (int j=0;j<colList.Count;j++)
					{
						if (j > 0)
							sql += ",";
						if(dv[i][colList[j].ToString()].ToString().Trim().Length==0)
							sql +="null";
						else
							sql += "'" + StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString()) + "'";
					}
					sql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);				 
				}
				// Deleted rows are visited last, after updates and inserts.
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(i=0;i<dv.Count;i++)
				{
					// Reuses this object's own Delete, which leaves RECRUITAPPLYID set to the last
					// deleted key.
					IDValue=dv[i]["recruitapplyid"].ToString();
					// Delete reports its own error and returns false; throwing here turns that
					// into a failure of the whole batch.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRet=true;
			}
			catch (Exception e){DBAccessFactory.GetDBAccess().EndTransaction(false);ProcessException("更新多条记录失败",e.Message);}
			
			// Runs on both success and failure so the caller gets the normal view back; row states
			// are not accepted here, so the changes stay pending in the DataTable.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bRet;
		}

		/// <summary>
		/// 执行相应的SQL插入该BO对象中对应的数据库表的一条记录。
		/// </summary>
		public virtual bool Insert()
		{
			bool bRet=false;
			// Any key already in RECRUITAPPLYID is overwritten; to insert with a chosen key,
			// assign it to NewID before calling.
			RECRUITAPPLYID=NewID;
			String sql="INSERT INTO t_recruitapply(";
			String sql2=") VALUES (";
			// Later columns each add a leading comma, which relies on the key being present as the
			// first column.
			if(RECRUITAPPLYID != null && RECRUITAPPLYID.Trim().Length>0 )
			{
				sql += "recruitapplyid";
				sql2 += "'" + StringConvert.ToSqlString(RECRUITAPPLYID) + "'";
			}
			if(DEPTPOSITIONID != null && DEPTPOSITIONID.Trim().Length>0 )
			{
				sql +=","; sql2 +=",";
				sql += "deptpositionid";
				sql2 += "'" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
			}
			if(RECRUITCOUNT != null && RECRUITCOUNT.Trim().Length>0 )
			{
				sql +=","; sql2 +=",";
				sql += "recruitcount";
				sql2 += "'" + StringConvert.ToSqlString(RECRUITCOUNT) + "'";
			}
			if(RECRUITREASON != null )
			{
				sql +=","; sql2 +=",";
				sql += "recruitreason";
				sql2 += "'" + StringConvert.ToSqlString(RECRUITREASON) + "'";
			}
			if(STARTDATE != null )
			{
				sql +=","; sql2 +=",";
				sql += "startdate";
				sql2 += "'" + StringConvert.ToSqlString(STARTDATE) + "'";
			}
			if(SEX != null )
			{
				sql +=","; sql2 +=",";
				sql += "sex";
				sql2 += "'" + StringConvert.ToSqlString(SEX) + "'";
			}
			if(MARRIAGE != null )
			{
				sql +=","; sql2 +=",";
				sql += "marriage";
				sql2 += "'" + StringConvert.ToSqlString(MARRIAGE) + "'";
			}
			if(AGEFROM != null && AGEFROM.Trim().Length>0 )
			{
				sql +=","; sql2 +=",";
				sql += "agefrom";
				sql2 += "'" + StringConvert.ToSqlString(AGEFROM) + "'";
			}
			if(AGETO != null && AGETO.Trim().Length>0 )
			{
				sql +=","; sql2 +=",";
				sql += "ageto";
				sql2 += "'" + StringConvert.ToSqlString(AGETO) + "'";
			}
			if(DEGREE != null )
			{
				sql +=","; sql2 +=",";
				sql += "degree";
				sql2 += "'" + StringConvert.ToSqlString(DEGREE) + "'";
			}
			if(MAJOR != null )
			{
				sql +=","; sql2 +=",";
				sql += "major";
				sql2 += "'" + StringConvert.ToSqlString(MAJOR) + "'";
			}
			if(LANGUAGE != null )
			{
				sql +=","; sql2 +=",";
				sql += "language";
				sql2 += "'" + StringConvert.ToSqlString(LANGUAGE) + "'";
			}
			if(LANGUAGELEVEL != null )
			{
				sql +=","; sql2 +=",";
				sql += "languagelevel";
				sql2 += "'" + StringConvert.ToSqlString(LANGUAGELEVEL) + "'";
			}
			if(COMPUTERLEVEL != null )
			{
				sql +=","; sql2 +=",";
				sql += "computerlevel";
				sql2 += "'" + StringConvert.ToSqlString(COMPUTERLEVEL) + "'";
			}
			if(EXPERIENCE != null )
			{
				sql +=","; sql2 +=",";
				sql += "experience";
				sql2 += "'" + StringConvert.ToSqlString(EXPERIENCE) + "'";
			}
			if(RELATEDEXPERIENCE != null )
			{
				sql +=","; sql2 +=",";
				sql += "relatedexperience";
				sql2 += "'" + StringConvert.ToSqlString(RELATEDEXPERIENCE) + "'";
			}
			if(CHARACTER != null )
			{
				sql +=","; sql2 +=",";
				sql += "[character]";
				sql2 += "'" + StringConvert.ToSqlString(CHARACTER) + "'";
			}
			if(TECHNICAL != null )
			{
				sql +=","; sql2 +=",";
				sql += "technical";
				sql2 += "'" + StringConvert.ToSqlString(TECHNICAL) + "'";
			}
			if(OTHERS != null )
			{
				sql +=","; sql2 +=",";
				sql += "others";
				sql2 += "'" + StringConvert.ToSqlString(OTHERS) + "'";
			}
			if(STATUS != null )
			{
				sql +=","; sql2 +=",";
				sql += "status";
				sql2 += "'" + StringConvert.ToSqlString(STATUS) + "'";
			}
			if(DESCRIPTION != null )
			{
				sql +=","; sql2 +=",";
				sql += "description";
				sql2 += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if(VALIDDATE != null )
			{
				sql +=","; sql2 +=",";
				sql += "validdate";
				sql2 += "'" + StringConvert.ToSqlString(VALIDDATE) + "'";
			}
			// Joins the column list and value list, e.g. "INSERT INTO
			// t_recruitapply(recruitapplyid,sex) VALUES ('K','M')".
			sql=sql+sql2+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				bRet = true;
			}
			catch (Exception e){ProcessException("插入记录失败",e.Message);}
			return bRet;
		}
		/// <summary>
		/// 将DataView中的修改插入到数据库里
		/// </summary>
		/// <param name="dv">需要更新的集合</param>
		public virtual bool InsertRows(DataView dv)
		{
			bool bRet = false;
			try
			{
				System.Collections.ArrayList colList = new System.Collections.ArrayList();
				// Builds the same column list as UpdateRows from RecruitApplyEnColumn.Columns.
				for (int i=0;i<RecruitApplyEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[RecruitApplyEnColumn.Columns[i]] != null)
						colList.Add(RecruitApplyEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Every row visible under the view's current RowStateFilter is inserted, whatever
				// its row state; nothing here changes the filter.
				for(int i=0;i<dv.Count;i++)
				{
					string sql = "INSERT INTO t_recruitapply (";
					for (int j=0;j<colList.Count;j++)
					{
						if (j > 0)
							sql += ",";
						sql += colList[j];
					}
					sql += ") VALUES (";
					// Rows without a key get one from NewID, written back into the view before the
					// values are read.
					if(dv[i]["recruitapplyid"]==null || dv[i]["recruitapplyid"].ToString().Length==0)
					{
						dv[i]["recruitapplyid"] = NewID; 
					}
					for (int j=0;j<colList.Count;j++)
					{
						if (j > 0)
							sql += ",";
						if(dv[i][colList[j].ToString()].ToString().Trim().Length==0)
							sql +="null";
						else
							sql += "'" + StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString()) + "'";
					}
					sql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);				 
				}
				// True only after every row's INSERT has run; the first failure ends the
				// transaction with false and stops the loop.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRet=true;
			}
			catch (Exception e){DBAccessFactory.GetDBAccess().EndTransaction(false);ProcessException("新增多条记录失败",e.Message);}
			return bRet;	
		}	
		#endregion
	}
}
