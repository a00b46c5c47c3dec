/*
 * Maps one row of the t_recruitlist table onto string properties and builds the SQL to read,
 * count, insert, update and delete rows, with every call going through
 * DBAccessFactory.GetDBAccess(null). The single-record methods (Retrieve, Update, Insert, Delete)
 * work on the values held in the properties and key on RECRUITLISTID. Set that property before
 * calling Retrieve, Update or Delete. The batch methods take a DataView and turn its rows into
 * INSERT, UPDATE or DELETE statements between BeginTransaction and EndTransaction. Failures are
 * caught and passed to ProcessException, which raises FireBusinessError, and the caller sees them
 * only as false, -1 or null.
 */
using System;
using System.Data;
using System.Collections;
using etier;
using etier.util;
using etier.db;
using etier.business;
using hr.business.bi;

namespace hr.business.bo
{
	/// <SUMMARY>
	/// Checked by codesmith tool summaryTools的模板
	/// </SUMMARY>
	public class DefaultRecruitListBO : DefaultRecruitListBI 
	{
		//====================自动映射表所有字段
		private string	recruitlistid;
		/// <summary>
		/// Every column is held as a string, whatever its database type. A null value means "not
		/// set", and Update and Insert then leave that column out of their statements.
		/// </summary>
		private string	deptpositionid;
		private string	recruitcount;
		private string	recruitreason;
		private string	startdate;
		private string	sex;
		private string	marriage;
		private string	agefrom;
		private string	ageto;
		private string	degree;
		private string	major;
		private string	language;
		private string	languagelevel;
		private string	computerlevel;
		private string	experience;
		private string	relatedexperience;
		private string	character;
		private string	technical;
		private string	others;
		private string	validdate;
		private string	netjobno;

		//======异常相关

		public event etier.business.BusinessErrorEventHandler FireBusinessError;

		//======构造函数
		public DefaultRecruitListBO() 
		{
			//注册消息中心异常消息
			this.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		//======异常处理函数

		protected void ProcessException (string strOperateInfo,string strErrMsg)
		{	
			// Raises the event synchronously, so the handler added in the constructor has logged
			// the message before the calling method returns its failure result.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// Subscribed in the constructor. It logs only ErrMsg, so the operation text passed as
		/// strOperateInfo is not written by this handler.
		/// </summary>
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{		
			etier.business.Log.AddLog(e.ErrMsg);
		}

		//======自动映射的属性
		public string RECRUITLISTID{get{return recruitlistid;} set {recruitlistid=value;}}
		public string DEPTPOSITIONID{get{return deptpositionid;} set {deptpositionid=value;}}
		public string RECRUITCOUNT{get{return recruitcount;} set {recruitcount=value;}}
		public string RECRUITREASON{get{return recruitreason;} set {recruitreason=value;}}
		public string STARTDATE{get{return startdate;} set {startdate=value;}}
		public string SEX{get{return sex;} set {sex=value;}}
		public string MARRIAGE{get{return marriage;} set {marriage=value;}}
		public string AGEFROM{get{return agefrom;} set {agefrom=value;}}
		public string AGETO{get{return ageto;} set {ageto=value;}}
		public string DEGREE{get{return degree;} set {degree=value;}}
		public string MAJOR{get{return major;} set {major=value;}}
		public string LANGUAGE{get{return language;} set {language=value;}}
		public string LANGUAGELEVEL{get{return languagelevel;} set {languagelevel=value;}}
		public string COMPUTERLEVEL{get{return computerlevel;} set {computerlevel=value;}}
		public string EXPERIENCE{get{return experience;} set {experience=value;}}
		public string RELATEDEXPERIENCE{get{return relatedexperience;} set {relatedexperience=value;}}
		public string CHARACTER{get{return character;} set {character=value;}}
		public string TECHNICAL{get{return technical;} set {technical=value;}}
		public string OTHERS{get{return others;} set {others=value;}}
		public string VALIDDATE{get{return validdate;} set {validdate=value;}}
		public string NETJOBNO{get{return netjobno;} set {netjobno=value;}}
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
		/// off first.
		/// </summary>
		private bool bChinese=true;
		public bool IsShowChineseColumnName{ set{bChinese=value;} get{return bChinese;}}

		/// <SUMMARY>
		/// 该列用于缺省Sequence产生及列表重获, 缺省为recruitlistid，如果是复合主键请根据情况分别扩展该属性(重写该属性),
		/// 适用例如： 2个列组成 ID firstfieldvalue || ',' || secondfieldvalue, GetAllRows时需要MyID.IndexOf(',')分解成2个列。
		/// </SUMMARY>
		public string IDValue{get{return RECRUITLISTID;} set{RECRUITLISTID=value;}}

		/// <summary>
		/// Hands out an id for a new row. A value assigned through the setter is returned once and
		/// then cleared; otherwise a new id for t_recruitlist is requested from the database access
		/// layer. Example: after NewID = "R7", the first read gives "R7" and the next read asks the
		/// database again. Insert, UpdateRows and InsertRows all read it, so a preset value is
		/// consumed by whichever of them runs first.
		/// </summary>
		public virtual string	NewID
		{
			get
			{
				if (newid == null)
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_recruitlist");
				else
				{
					// Copy before clearing so the preset id is given out only once.
					string newidTemp = newid;
					newid = null;
					return newidTemp;
				}
			}
			set
			{
				newid = value;
			}
		}

		private string newid=null;

		#region 批量
		/// <summary>
		/// Appends strWhere verbatim after WHERE, and a null or empty strWhere returns every row.
		/// Returns null if the query throws. If setting a caption throws, the view that was already
		/// filled is still returned.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				// The SQL text brackets character, but the result column is still named character,
				// which is why the caption lookup below uses the plain name.
				string sql = "SELECT " + 
					"recruitlistid," +
					"deptpositionid," +
					"recruitcount," +
					"recruitreason," +
					"startdate," +
					"sex," +
					"marriage," +
					"agefrom," +
					"ageto," +
					"degree," +
					"major," +
					"language," +
					"languagelevel," +
					"computerlevel," +
					"experience," +
					"relatedexperience," +
					"[character]," +
					"technical," +
					"others," +
					"validdate," +
					"netjobno" +
					" FROM t_recruitlist";
				if( strWhere !=null && strWhere.Length > 0)
					sql += " WHERE " + strWhere;
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(sql,"t_recruitlist");
				// Captions change only display text. Column names stay the English field names, so
				// code that looks columns up by name still works.
				if(IsShowChineseColumnName){
					dv.Table.Columns["recruitlistid"].Caption="招聘编号";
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
					dv.Table.Columns["language"].Caption="语言";
					dv.Table.Columns["languagelevel"].Caption="语言程度";
					dv.Table.Columns["computerlevel"].Caption="计算机程度";
					dv.Table.Columns["experience"].Caption="一般经验";
					dv.Table.Columns["relatedexperience"].Caption="相关经验";
					dv.Table.Columns["character"].Caption="性格";
					dv.Table.Columns["technical"].Caption="技能";
					dv.Table.Columns["others"].Caption="特殊要求";
					dv.Table.Columns["validdate"].Caption="招聘有效期限";
					dv.Table.Columns["netjobno"].Caption="网络编号";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}
		/// <summary>
		/// Loads the row whose id equals RECRUITLISTID into every property, overwriting them.
		/// Returns false and leaves the properties unchanged when no row matches or the query
		/// fails.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try
			{
				// Same column list and order as QueryByCondition. The values below are read by
				// index, so any reordering here must be mirrored in the assignments.
				string sql = "SELECT " + 
					"recruitlistid," +
					"deptpositionid," +
					"recruitcount," +
					"recruitreason," +
					"startdate," +
					"sex," +
					"marriage," +
					"agefrom," +
					"ageto," +
					"degree," +
					"major," +
					"language," +
					"languagelevel," +
					"computerlevel," +
					"experience," +
					"relatedexperience," +
					"[character]," +
					"technical," +
					"others," +
					"validdate," +
					"netjobno" +
					" FROM t_recruitlist" +
					" WHERE recruitlistid='" + StringConvert.ToSqlString(RECRUITLISTID) + "'";
				object[] objs = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if(objs!=null){
					// A database null becomes an empty string through ToString, so after Retrieve
					// no property is null and Update will write every column.
					RECRUITLISTID = objs[0].ToString();
					DEPTPOSITIONID = objs[1].ToString();
					RECRUITCOUNT = objs[2].ToString();
					RECRUITREASON = objs[3].ToString();
					STARTDATE = objs[4].ToString();
					SEX = objs[5].ToString();
					MARRIAGE = objs[6].ToString();
					AGEFROM = objs[7].ToString();
					AGETO = objs[8].ToString();
					DEGREE = objs[9].ToString();
					MAJOR = objs[10].ToString();
					LANGUAGE = objs[11].ToString();
					LANGUAGELEVEL = objs[12].ToString();
					COMPUTERLEVEL = objs[13].ToString();
					EXPERIENCE = objs[14].ToString();
					RELATEDEXPERIENCE = objs[15].ToString();
					CHARACTER = objs[16].ToString();
					TECHNICAL = objs[17].ToString();
					OTHERS = objs[18].ToString();
					VALIDDATE = objs[19].ToString();
					NETJOBNO = objs[20].ToString();
					bResult = true;
				}
					
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bResult;
		}
    
		/// <summary>
		/// Returns the row count for the optional raw WHERE clause, or -1 when the query fails or
		/// returns no record. Callers can therefore tell a failure apart from a count of 0.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			int iCount=-1;
			try
			{
				string sql = "SELECT COUNT(*) FROM t_recruitlist";
				if( strWhere !=null && strWhere.Length > 0)
					sql += " WHERE " + strWhere;
				object[] objs= DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if(objs!=null)
					iCount = Convert.ToInt32(objs[0].ToString());
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return iCount;
		}

		public virtual bool Delete()
		{
			bool bResult = false;
			// A null or empty id returns false without issuing any SQL.
			if(RECRUITLISTID != null && RECRUITLISTID.Length > 0)
			{
				try
				{
					string sql = "DELETE FROM t_recruitlist WHERE recruitlistid='" + StringConvert.ToSqlString(RECRUITLISTID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery (sql);
					bResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bResult;
		}
    
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				// With a null or empty strWhere there is no WHERE clause, so every row of
				// t_recruitlist is deleted.
				string sql = "DELETE FROM t_recruitlist";
				if( strWhere !=null && strWhere.Length > 0)
					sql += " WHERE " + strWhere;
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				bResult = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bResult;
		}

		/// <summary>
		/// With a non-blank RECRUITLISTID this builds an UPDATE of that row. Otherwise it falls
		/// through to Insert, which assigns a new id. Returns true once ExecNonQuery returns
		/// without throwing.
		/// </summary>
		public virtual bool Update()
		{
			bool bResult = false;

			if(RECRUITLISTID != null && RECRUITLISTID.Trim().Length > 0)
			{
				string sql = "UPDATE t_recruitlist SET ";
				if(RECRUITLISTID != null && RECRUITLISTID.Trim().Length > 0)
				{
					// recruitlistid is known to be non-blank here and is always written first, so
					// each later column can simply be prefixed with a comma.
					sql += "recruitlistid='" + StringConvert.ToSqlString(RECRUITLISTID) + "'";
				}
				// There are two kinds of guard. deptpositionid, recruitcount, agefrom and ageto
				// are written only when non-blank, while the other columns are written whenever
				// they are non-null. Example: SEX = "" writes sex='', but SEX = null leaves sex
				// unchanged.
				if(DEPTPOSITIONID != null && DEPTPOSITIONID.Trim().Length > 0)
				{
					sql += ",";
					sql += "deptpositionid='" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
				}
				if(RECRUITCOUNT != null && RECRUITCOUNT.Trim().Length > 0)
				{
					sql += ",";
					sql += "recruitcount='" + StringConvert.ToSqlString(RECRUITCOUNT) + "'";
				}
				if(RECRUITREASON != null)
				{
					sql += ",";
					sql += "recruitreason='" + StringConvert.ToSqlString(RECRUITREASON) + "'";
				}
				if(STARTDATE != null)
				{
					sql += ",";
					sql += "startdate='" + StringConvert.ToSqlString(STARTDATE) + "'";
				}
				if(SEX != null)
				{
					sql += ",";
					sql += "sex='" + StringConvert.ToSqlString(SEX) + "'";
				}
				if(MARRIAGE != null)
				{
					sql += ",";
					sql += "marriage='" + StringConvert.ToSqlString(MARRIAGE) + "'";
				}
				if(AGEFROM != null && AGEFROM.Trim().Length > 0)
				{
					sql += ",";
					sql += "agefrom='" + StringConvert.ToSqlString(AGEFROM) + "'";
				}
				if(AGETO != null && AGETO.Trim().Length > 0)
				{
					sql += ",";
					sql += "ageto='" + StringConvert.ToSqlString(AGETO) + "'";
				}
				if(DEGREE != null)
				{
					sql += ",";
					sql += "degree='" + StringConvert.ToSqlString(DEGREE) + "'";
				}
				if(MAJOR != null)
				{
					sql += ",";
					sql += "major='" + StringConvert.ToSqlString(MAJOR) + "'";
				}
				if(LANGUAGE != null)
				{
					sql += ",";
					sql += "language='" + StringConvert.ToSqlString(LANGUAGE) + "'";
				}
				if(LANGUAGELEVEL != null)
				{
					sql += ",";
					sql += "languagelevel='" + StringConvert.ToSqlString(LANGUAGELEVEL) + "'";
				}
				if(COMPUTERLEVEL != null)
				{
					sql += ",";
					sql += "computerlevel='" + StringConvert.ToSqlString(COMPUTERLEVEL) + "'";
				}
				if(EXPERIENCE != null)
				{
					sql += ",";
					sql += "experience='" + StringConvert.ToSqlString(EXPERIENCE) + "'";
				}
				if(RELATEDEXPERIENCE != null)
				{
					sql += ",";
					sql += "relatedexperience='" + StringConvert.ToSqlString(RELATEDEXPERIENCE) + "'";
				}
				if(CHARACTER != null)
				{
					sql += ",";
					sql += "[character]='" + StringConvert.ToSqlString(CHARACTER) + "'";
				}
				if(TECHNICAL != null)
				{
					sql += ",";
					sql += "technical='" + StringConvert.ToSqlString(TECHNICAL) + "'";
				}
				if(OTHERS != null)
				{
					sql += ",";
					sql += "others='" + StringConvert.ToSqlString(OTHERS) + "'";
				}
				if(VALIDDATE != null)
				{
					sql += ",";
					sql += "validdate='" + StringConvert.ToSqlString(VALIDDATE) + "'";
				}
				if(NETJOBNO != null)
				{
					sql += ",";
					sql += "netjobno='" + StringConvert.ToSqlString(NETJOBNO) + "'";
				}
				sql += " WHERE recruitlistid='" + StringConvert.ToSqlString(RECRUITLISTID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
					bResult = true;					
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
				bResult = Insert();
			return bResult;
		} 
		
		/// <summary>
		/// Writes the pending changes of the view's table to t_recruitlist in three passes:
		/// modified rows as UPDATEs, added rows as INSERTs, then deleted rows through Delete. On
		/// success the changes are accepted. On any failure EndTransaction(false) is called and the
		/// row states are kept.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList al = new ArrayList();
				// Only names in RecruitListEnColumn.Columns that also exist in the view's table
				// are written. Extra table columns are ignored, and absent ones are left out of
				// every statement.
				for(int iCol=0;iCol<RecruitListEnColumn.Columns.Length;iCol++)
				{
					if(dv.Table.Columns[RecruitListEnColumn.Columns[iCol]] != null)
						al.Add(RecruitListEnColumn.Columns[iCol]);
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				//处理修改的部分
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank id are skipped, because the WHERE clause needs an
					// id.
					if ((dv[i]["recruitlistid"]).ToString().Trim().Length > 0)
					{
						string sql = "UPDATE t_recruitlist SET ";
						for(int j=0;j<al.Count;j++)
						{
							if(j>0)
                      sql += ",";
						    // Blank or whitespace-only values are written as SQL null. Other
						    // values are trimmed before quoting.
						    if((dv[i][al[j].ToString()]).ToString().Trim().Length == 0)
							   sql += "[" + al[j] + "]=null"; 
						    else
							   sql += "[" + al[j] + "]='" + 
								  StringConvert.ToSqlString((dv[i][al[j].ToString()]).ToString().Trim()) +
								  "'";
						}
						sql += " WHERE recruitlistid='" + StringConvert.ToSqlString(dv[i]["recruitlistid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery (sql);
					}
				}
				//处理新增的部分
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					string sql = "INSERT INTO t_recruitlist (";
					for(int j=0;j<al.Count;j++)
					{
						if(j>0)
						   sql += ",";
						sql += "[" + al[j] + "]"; 
					}
					sql += ") VALUES (";
     					// A new row without an id gets one from NewID. The id is written into the
     					// row itself, so the caller can read it after the call.
     					if(dv[i]["recruitlistid"].ToString().Length == 0)
						dv[i]["recruitlistid"] = NewID;
					for(int j=0;j<al.Count;j++)
					{
						if(j>0)
							sql += ",";
						// Blank values become null. Unlike the update pass, non-blank values are
						// inserted untrimmed.
						if((dv[i][al[j].ToString()]).ToString().Trim().Length == 0)
							sql += "null";
						else
							sql += "'" + 
								StringConvert.ToSqlString((dv[i][al[j].ToString()]).ToString()) +
								"'";
					}
					sql += ")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery (sql);
				}
				//处理需要删除的行
				dv.RowStateFilter = DataViewRowState.Deleted;
				// With the Deleted filter the view exposes the rows' original values, so their ids
				// can still be read.
				for(int i=0;i<dv.Count;i++)
				{
					// Overwrites this object's RECRUITLISTID for each deleted row. After a batch
					// with deletions it holds the last deleted id.
					IDValue = dv[i]["recruitlistid"].ToString();
					// Delete catches its own errors and returns false. Throwing here turns that
					// result into EndTransaction(false) for the whole batch.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// AcceptChanges runs only after EndTransaction(true). After a failure the rows
				// keep their states, so the same view can be passed in again.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Resets the filter after both success and failure, so the caller's view shows current
			// rows again.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bResult;
     	}
        #endregion    

		#region 单个
		/// <summary>
		/// Builds the column list and the VALUES list as two parallel strings, adding to both under
		/// the same guard so their counts match, and joins them at the end. The guards follow
		/// Update: four columns need a non-blank value, and the rest need only a non-null one.
		/// </summary>
		public virtual bool Insert()
		{
			bool bResult = false;
			// Any id already in RECRUITLISTID is replaced, so only an id preset through NewID
			// survives. The id becomes the leading column, which lets each following column start
			// with a comma.
			RECRUITLISTID = NewID;
			string sql = "INSERT INTO t_recruitlist(";
			string strValues =") VALUES (";
			if(RECRUITLISTID != null && RECRUITLISTID.Trim().Length > 0)
			{
				sql += "recruitlistid";
				strValues += "'" + StringConvert.ToSqlString(RECRUITLISTID) + "'";
			}
			if(DEPTPOSITIONID != null && DEPTPOSITIONID.Trim().Length > 0)
			{
				sql += ",";
				strValues += ",";
				sql += "deptpositionid";
				strValues += "'" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
			}
			if(RECRUITCOUNT != null && RECRUITCOUNT.Trim().Length > 0)
			{
				sql += ",";
				strValues += ",";
				sql += "recruitcount";
				strValues += "'" + StringConvert.ToSqlString(RECRUITCOUNT) + "'";
			}
			if(RECRUITREASON != null)
			{
				sql += ",";
				strValues += ",";
				sql += "recruitreason";
				strValues += "'" + StringConvert.ToSqlString(RECRUITREASON) + "'";
			}
			if(STARTDATE != null)
			{
				sql += ",";
				strValues += ",";
				sql += "startdate";
				strValues += "'" + StringConvert.ToSqlString(STARTDATE) + "'";
			}
			if(SEX != null)
			{
				sql += ",";
				strValues += ",";
				sql += "sex";
				strValues += "'" + StringConvert.ToSqlString(SEX) + "'";
			}
			if(MARRIAGE != null)
			{
				sql += ",";
				strValues += ",";
				sql += "marriage";
				strValues += "'" + StringConvert.ToSqlString(MARRIAGE) + "'";
			}
			if(AGEFROM != null && AGEFROM.Trim().Length > 0)
			{
				sql += ",";
				strValues += ",";
				sql += "agefrom";
				strValues += "'" + StringConvert.ToSqlString(AGEFROM) + "'";
			}
			if(AGETO != null && AGETO.Trim().Length > 0)
			{
				sql += ",";
				strValues += ",";
				sql += "ageto";
				strValues += "'" + StringConvert.ToSqlString(AGETO) + "'";
			}
			if(DEGREE != null)
			{
				sql += ",";
				strValues += ",";
				sql += "degree";
				strValues += "'" + StringConvert.ToSqlString(DEGREE) + "'";
			}
			if(MAJOR != null)
			{
				sql += ",";
				strValues += ",";
				sql += "major";
				strValues += "'" + StringConvert.ToSqlString(MAJOR) + "'";
			}
			if(LANGUAGE != null)
			{
				sql += ",";
				strValues += ",";
				sql += "language";
				strValues += "'" + StringConvert.ToSqlString(LANGUAGE) + "'";
			}
			if(LANGUAGELEVEL != null)
			{
				sql += ",";
				strValues += ",";
				sql += "languagelevel";
				strValues += "'" + StringConvert.ToSqlString(LANGUAGELEVEL) + "'";
			}
			if(COMPUTERLEVEL != null)
			{
				sql += ",";
				strValues += ",";
				sql += "computerlevel";
				strValues += "'" + StringConvert.ToSqlString(COMPUTERLEVEL) + "'";
			}
			if(EXPERIENCE != null)
			{
				sql += ",";
				strValues += ",";
				sql += "experience";
				strValues += "'" + StringConvert.ToSqlString(EXPERIENCE) + "'";
			}
			if(RELATEDEXPERIENCE != null)
			{
				sql += ",";
				strValues += ",";
				sql += "relatedexperience";
				strValues += "'" + StringConvert.ToSqlString(RELATEDEXPERIENCE) + "'";
			}
			if(CHARACTER != null)
			{
				sql += ",";
				strValues += ",";
				sql += "[character]";
				strValues += "'" + StringConvert.ToSqlString(CHARACTER) + "'";
			}
			if(TECHNICAL != null)
			{
				sql += ",";
				strValues += ",";
				sql += "technical";
				strValues += "'" + StringConvert.ToSqlString(TECHNICAL) + "'";
			}
			if(OTHERS != null)
			{
				sql += ",";
				strValues += ",";
				sql += "others";
				strValues += "'" + StringConvert.ToSqlString(OTHERS) + "'";
			}
			if(VALIDDATE != null)
			{
				sql += ",";
				strValues += ",";
				sql += "validdate";
				strValues += "'" + StringConvert.ToSqlString(VALIDDATE) + "'";
			}
			if(NETJOBNO != null)
			{
				sql += ",";
				strValues += ",";
				sql += "netjobno";
				strValues += "'" + StringConvert.ToSqlString(NETJOBNO) + "'";
			}
			sql += strValues + ")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				bResult = true;					
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return bResult;
		} 
		
		/// <summary>
		/// Inserts every row visible through the view's current RowStateFilter, whatever its row
		/// state, between BeginTransaction and EndTransaction. The filter is neither set nor reset
		/// here. Blank cells become null.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList al = new ArrayList();
				for(int iCol=0;iCol<RecruitListEnColumn.Columns.Length;iCol++)
				{
					if(dv.Table.Columns[RecruitListEnColumn.Columns[iCol]] != null)
						al.Add(RecruitListEnColumn.Columns[iCol]);
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				//处理新增的部分
				for(int i=0;i<dv.Count;i++)
				{
					string sql = "INSERT INTO t_recruitlist (";
					for(int j=0;j<al.Count;j++)
					{
						if(j>0)
							sql += ",";
						sql += "[" + al[j] + "]"; 
					}
					sql += ") VALUES (";
      				// Checks for both a null reference and an empty string. A DBNull cell gives an
      				// empty string through ToString, so it is replaced by NewID as well.
      				if(dv[i]["recruitlistid"] ==null || dv[i]["recruitlistid"].ToString().Length == 0)
						dv[i]["recruitlistid"] = NewID;
					for(int j=0;j<al.Count;j++)
					{
						if(j>0)
							sql += ",";
						if((dv[i][al[j].ToString()]).ToString().Trim().Length == 0)
							sql += "null";
						else
							sql += "'" + 
								StringConvert.ToSqlString((dv[i][al[j].ToString()]).ToString()) +
								"'";
					}
					sql += ")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery (sql);
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Runs only after EndTransaction(true). On failure the catch below calls
				// EndTransaction(false) and leaves the row states as they were.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return bResult;
		}
         #endregion
	}
}
