/*
 * Maps one row of t_recommend onto seven string properties and builds SQL text from them to query,
 * retrieve, count, delete, update and insert records. Every value, key included, is passed through
 * StringConvert.ToSqlString and wrapped in single quotes. Update inserts instead when RECOMMENDID
 * is blank, and Insert draws its key from NewID, which returns a preset value once or else a new
 * id from the database access layer. UpdateRows saves an edited DataView in one transaction by
 * walking its modified, added and deleted rows in turn, reusing Delete for removals. Caught
 * failures go through ProcessException to the FireBusinessError event, which the constructor ties
 * to the log.
 */
using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.util;
namespace humanresource.business.bo
{
	/// <summary>
	/// 推荐人和被推荐人对应关系Default Business Object Layer 
	/// </summary>
	public class DefaultRecommendBO : humanresource.business.bi.DefaultRecommendBI
	{
		#region  BO 构造函数

		public DefaultRecommendBO()
		{
			// Gives the event a handler before ProcessException can raise it; each handled error
			// is written to the log by its message only.
			this.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
		}
		#endregion
		
		#region  BO 属性变量
	
		private string recommendid;
		private string recommendeeid;//  被推荐人员工编号
		private string recommenderid;//  推荐人员工编号
		private string recommendername;//  推荐人姓名
		private string telephone;//  联系电话
		private string address;//  联系地址
		private string description;//  描述
		/// <summary>
		/// 异常触发事件
		/// 设计模式:观察者模式
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
				
		/// <summary>
		/// 异常处理方法
		/// </summary>
		/// <param name="strOperateInfo">异常指向什么</param>
		/// <param name="strErrMsg">异常的具体信息</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}
		/// <summary>
		/// 异常触发的动作
		/// </summary>
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}

		#endregion
	
		#region  BO 属性
    
        public string RECOMMENDID
		{
			get { return this.recommendid ; }
			set { this.recommendid = value; }
		}
      
		/// <summary>
		/// 被推荐人员工编号
		/// </summary>
        public string RECOMMENDEEID
		{
			get { return this.recommendeeid ; }
			set { this.recommendeeid = value; }
		}
      
		/// <summary>
		/// 推荐人员工编号
		/// </summary>
        public string RECOMMENDERID
		{
			get { return this.recommenderid ; }
			set { this.recommenderid = value; }
		}
      
		/// <summary>
		/// 推荐人姓名
		/// </summary>
        public string RECOMMENDERNAME
		{
			get { return this.recommendername ; }
			set { this.recommendername = value; }
		}
      
		/// <summary>
		/// 联系电话
		/// </summary>
        public string TELEPHONE
		{
			get { return this.telephone ; }
			set { this.telephone = value; }
		}
      
		/// <summary>
		/// 联系地址
		/// </summary>
        public string ADDRESS
		{
			get { return this.address ; }
			set { this.address = value; }
		}
      
		/// <summary>
		/// 描述
		/// </summary>
        public string DESCRIPTION
		{
			get { return this.description ; }
			set { this.description = value; }
		}
      
		private bool bChinese = true;
		/// <summary>
		/// 是否显示中文列名
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese = value;}
		}

		/// <summary>
		/// Hides the inherited IDValue and shares the recommendid field with RECOMMENDID;
		/// UpdateRows sets it before each call to Delete.
		/// </summary>
		public new string IDValue
		{
			get{return recommendid;}
			set{recommendid= value;}
		}

		//for get newid
		private string newid;
	
		public new string NewID
		{
			get
			{
				// A preset id is handed out once and then cleared; otherwise a new t_recommend id
				// is requested, so each read without a preset asks the database again.
				if (newid == null)
				{
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("t_recommend");
				}
				else
				{
					string temp = newid;
					newid = null;
					return temp;
				}
			}
			set {newid = value; }
		}

		#endregion

		#region  BO 公开方法

		/// <summary>
		/// 根据条件检索数据集
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSQL = "SELECT recommendid,recommendeeid,recommenderid,recommendername,telephone,address,description FROM t_recommend";
				// A null or empty condition returns the whole table; any other text is appended
				// after WHERE as given.
				if (strWhere!= null && strWhere.Length != 0)
				{
					strSQL = strSQL + " WHERE "  + strWhere ;
				}
				
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"t_recommend");
				// Only each column's Caption changes, so the column names stay as selected and
				// lookups by name such as recommendid keep working.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["recommendid"].Caption = "推荐编号";
					dv.Table.Columns["recommendeeid"].Caption = "被推荐人员工编号";
					dv.Table.Columns["recommenderid"].Caption = "推荐人员工编号";
					dv.Table.Columns["recommendername"].Caption = "推荐人姓名";
					dv.Table.Columns["telephone"].Caption = "联系电话";
					dv.Table.Columns["address"].Caption = "联系地址";
					dv.Table.Columns["description"].Caption = "描述";
				}
			}
			catch (Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			// Null if the query failed; if setting a caption failed instead, the view comes back
			// without the remaining captions.
			return dv;
		}
		
		/// <summary>
		/// 检索单条记录 
		/// </summary>
		public virtual bool Retrieve()
		{
			bool result=false;
			try
			{
				string strSQL= "SELECT recommendid,recommendeeid,recommenderid,recommendername,telephone,address,description FROM t_recommend WHERE recommendid='" +StringConvert.ToSqlString(RECOMMENDID)+"'";

				object[] objs = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				// When no row matches, the properties keep their values and false is returned;
				// DBNull columns come back as empty strings, not null.
				if (objs != null)
				{
					RECOMMENDID = objs[0].ToString() ;
					RECOMMENDEEID = objs[1].ToString() ;
					RECOMMENDERID = objs[2].ToString() ;
					RECOMMENDERNAME = objs[3].ToString() ;
					TELEPHONE = objs[4].ToString() ;
					ADDRESS = objs[5].ToString() ;
					DESCRIPTION = objs[6].ToString() ;
					result = true;
				}
			}
			catch (Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return result;
		}
		
		/// <summary>
		/// 根据条件获取记录集计数 
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSQL = "SELECT COUNT(*) FROM t_recommend";
				if (strWhere!= null && strWhere.Length != 0)
				{
					strSQL = strSQL + " WHERE "  + strWhere ;
				}
				object[] objs =etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objs != null)
				{
					// The count on success; -1 covers both no row returned and a failed query.
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch (Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}
		/// <summary>
		/// 删除单条记录
		/// </summary>
		public virtual bool Delete()
		{
			bool result = false;
			// Without a key nothing is executed and false comes back without an error being
			// raised; UpdateRows turns any false into an exception so the transaction rolls back.
			if (RECOMMENDID  != null && RECOMMENDID.Length != 0)
			{
				try
				{
					string strSQL = "DELETE FROM t_recommend WHERE recommendid='" + StringConvert.ToSqlString(RECOMMENDID)+"'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					result = true;
				}
				catch (Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return result;
		}
		/// <summary>
		/// 根据条件删除记录
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool result = false;
			try
			{
				string strSQL = "DELETE FROM t_recommend";
				if (strWhere!= null && strWhere.Length != 0)
				{
					strSQL = strSQL + " WHERE "  + strWhere ;
				}
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				result = true;
			}
			catch (Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return result;
		}
		/// <summary>
		/// 更新单条记录
		/// </summary>
		public virtual bool Update()
		{
			bool result = false;
			// This check trims, unlike Delete, so a key of only spaces counts as new and goes to
			// Insert.
			if (RECOMMENDID  != null && RECOMMENDID .Trim().Length != 0)
			{
				string strSQL = "UPDATE t_recommend SET ";
				
				// Always true here, so recommendid is the first SET item and every later item can
				// start with a comma.
				if (RECOMMENDID  != null)
				{
					strSQL = strSQL + "recommendid='" + StringConvert.ToSqlString(RECOMMENDID) +"'";
				}			
				// A null property is left out of SET, while an empty string is written as ''.
				if (RECOMMENDEEID != null)
				{
					strSQL += ",";
					strSQL = strSQL + "recommendeeid='" + StringConvert.ToSqlString(RECOMMENDEEID) +"'";
				}			
				if (RECOMMENDERID != null)
				{
					strSQL += ",";
					strSQL = strSQL + "recommenderid='" + StringConvert.ToSqlString(RECOMMENDERID) +"'";
				}			
				if (RECOMMENDERNAME != null)
				{
					strSQL += ",";
					strSQL = strSQL + "recommendername='" + StringConvert.ToSqlString(RECOMMENDERNAME) +"'";
				}			
				if (TELEPHONE != null)
				{
					strSQL += ",";
					strSQL = strSQL + "telephone='" + StringConvert.ToSqlString(TELEPHONE) +"'";
				}			
				if (ADDRESS != null)
				{
					strSQL += ",";
					strSQL = strSQL + "address='" + StringConvert.ToSqlString(ADDRESS) +"'";
				}			
				if (DESCRIPTION != null)
				{
					strSQL += ",";
					strSQL = strSQL + "description='" + StringConvert.ToSqlString(DESCRIPTION) +"'";
				}			
				strSQL = strSQL + " WHERE recommendid='" + StringConvert.ToSqlString(RECOMMENDID)+ "'";
		
				// Only the execution is inside the try; exceptions raised while building the
				// statement above are not caught here.
				try
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					result = true;
				}
				catch (Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				result = this.Insert();
			}
			return result;
		}
		
		/// <summary>
		/// 更新多条记录集
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool result=false;
			try
			{
				ArrayList arr = new ArrayList();
				// Keeps, in order, the names from RecommendEnColumn.Columns that exist in the
				// view's table; the column collection's indexer returns null for an absent name,
				// so missing names are skipped and extra view columns are ignored.
				for(int m=0;m<humanresource.business.bi.RecommendEnColumn.Columns.Length;m++)
				{
					if(dv.Table.Columns[humanresource.business.bi.RecommendEnColumn.Columns[m]]!=null)
					{
						arr.Add(humanresource.business.bi.RecommendEnColumn.Columns[m]);
					}
				}
				// One transaction covers the update, insert and delete passes below; any exception
				// ends it with false so none of the three passes stay.
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				// First pass: only edited rows, in their current version, are visible.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				{
					string strSQL ="";
					for(int j =0;j<dv.Count;j++)
					{
						// A modified row with a blank key is skipped rather than updated.
						if(dv[j]["recommendid"].ToString().Trim().Length!=0)
						{
							strSQL = "UPDATE t_recommend SET ";
							for(int i=0;i<arr.Count;i++)
							{
								if(i>0)
								{
									strSQL +=",";
								}
								// Blank or whitespace-only cells are written as SQL null; others
								// are trimmed, escaped and quoted, so " Li " is stored as 'Li'.
								if(dv[j][arr[i].ToString()].ToString().Trim().Length==0)
								{
									strSQL+=arr[i]+"=null";
								}
								else
								{
									strSQL +=arr[i]+"='"+StringConvert.ToSqlString(dv[j][arr[i].ToString()].ToString().Trim())+"'";
								}
							}
							strSQL +=" WHERE recommendid='"+StringConvert.ToSqlString(dv[j]["recommendid"].ToString())+"'";
							etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
						}
					}
				}
				// Second pass: rows added to the view since it was loaded or its changes were last
				// accepted are inserted.
				dv.RowStateFilter=DataViewRowState.Added;
				{
					string strSQL ="";
					for(int j =0;j<dv.Count;j++)
					{
						strSQL = "INSERT INTO t_recommend (";
						for(int i=0;i<arr.Count;i++)
						{
							if(i>0)
							{
								strSQL +=",";
							}
							strSQL +=arr[i];
						}
						
						strSQL +=") VALUES (";
						// The generated key is stored in the row before the values are built, so
						// it is sent to the database and kept in the caller's view; reading NewID
						// here also consumes any preset id.
						if(dv[j]["recommendid"].ToString().Length==0)//由于此主键采用代码生成，所以当返回主键为空时
						{
							dv[j]["recommendid"]=NewID;
						}
						for(int i=0;i<arr.Count;i++)
						{
							if(i>0)
							{
								strSQL +=",";
							}
							if(dv[j][arr[i].ToString()].ToString().Trim().Length==0)
							{
								strSQL +="null";
							}
							else
							{
								// Unlike the update pass, inserted values are escaped but not
								// trimmed.
								strSQL +="'"+StringConvert.ToSqlString(dv[j][arr[i].ToString()].ToString())+"'";
							}
						}
						strSQL +=")";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}
				// Last pass: the view exposes deleted rows through their original values, so each
				// removed record's key is still readable.
				dv.RowStateFilter=DataViewRowState.Deleted;
				{
					for(int j =0;j<dv.Count;j++)
					{
						IDValue = dv[j]["recommendid"].ToString();
						// Delete reports its own failure and returns false instead of throwing, so
						// this throw is what reaches the catch and rolls back.
						if (!this.Delete()) throw new Exception("删除记录失败");
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				result = true;
			}
			catch (Exception e)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on success and on failure, so the caller's view always ends up showing its
			// current rows again.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return result;
		}

		/// <summary>
		/// 插入新记录
		/// </summary>
		public virtual bool Insert()
		{ 
			bool result = false;
			// Replaces any key already set, so a specific key has to be given through NewID before
			// calling Insert.
			RECOMMENDID = this.NewID;

			string strSQL = "INSERT INTO t_recommend(";
			string strSQL1 = ") VALUES (";

			// recommendid goes first without a comma; each later non-null property adds a comma to
			// both lists, keeping columns and values aligned.
			if (RECOMMENDID  != null)
			{
				strSQL += "recommendid";
				strSQL1 =strSQL1 + "'" + StringConvert.ToSqlString(RECOMMENDID)+"'";
			}
			if (RECOMMENDEEID != null)
			{
				strSQL += ",";
				strSQL1 += ",";
				strSQL += "recommendeeid";
				strSQL1 =strSQL1 + "'" + StringConvert.ToSqlString(RECOMMENDEEID)+"'";
			}
			if (RECOMMENDERID != null)
			{
				strSQL += ",";
				strSQL1 += ",";
				strSQL += "recommenderid";
				strSQL1 =strSQL1 + "'" + StringConvert.ToSqlString(RECOMMENDERID)+"'";
			}
			if (RECOMMENDERNAME != null)
			{
				strSQL += ",";
				strSQL1 += ",";
				strSQL += "recommendername";
				strSQL1 =strSQL1 + "'" + StringConvert.ToSqlString(RECOMMENDERNAME)+"'";
			}
			if (TELEPHONE != null)
			{
				strSQL += ",";
				strSQL1 += ",";
				strSQL += "telephone";
				strSQL1 =strSQL1 + "'" + StringConvert.ToSqlString(TELEPHONE)+"'";
			}
			if (ADDRESS != null)
			{
				strSQL += ",";
				strSQL1 += ",";
				strSQL += "address";
				strSQL1 =strSQL1 + "'" + StringConvert.ToSqlString(ADDRESS)+"'";
			}
			if (DESCRIPTION != null)
			{
				strSQL += ",";
				strSQL1 += ",";
				strSQL += "description";
				strSQL1 =strSQL1 + "'" + StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			strSQL = strSQL + strSQL1 + ")";
			
			try
			{
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				result = true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return result;
		}
		
		
		/// <summary>
		/// 插入多条记录集
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool result=false;
			try
			{
				ArrayList arr = new ArrayList();
				// Same column selection as UpdateRows, but here every row in the view is inserted
				// whatever its state.
				for(int m=0;m<humanresource.business.bi.RecommendEnColumn.Columns.Length;m++)
				{
					if(dv.Table.Columns[humanresource.business.bi.RecommendEnColumn.Columns[m]]!=null)
					{
						arr.Add(humanresource.business.bi.RecommendEnColumn.Columns[m]);
					}
				}
				
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					string strSQL ="";
					for(int j =0;j<dv.Count;j++)
					{
						//由于此主键采用代码生成，所以当返回主键为空时
						strSQL = "INSERT INTO t_recommend (";
						for(int i=0;i<arr.Count;i++)
						{
							if(i>0)
							{
								strSQL +=",";
							}
							strSQL +=arr[i];
						}
							
						strSQL +=") VALUES (";
						// A blank key is filled from NewID before the values are emitted, and the
						// new id is written back into the caller's row.
						if(dv[j]["recommendid"]==null||dv[j]["recommendid"].ToString().Length==0)//由于此主键采用代码生成，所以当返回主键为空时
						{
							dv[j]["recommendid"]=NewID;
						}
						for(int i=0;i<arr.Count;i++)
						{
							if(i>0)
							{
								strSQL +=",";
							}
							// Whitespace-only cells become null; others are escaped and quoted
							// without trimming.
							if(dv[j][arr[i].ToString()].ToString().Trim().Length==0)
							{
								strSQL +="null";
							}
							else
							{
								strSQL +="'"+StringConvert.ToSqlString(dv[j][arr[i].ToString()].ToString())+"'";
							}
						}
						strSQL +=")";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				result = true;
			}
			catch (Exception e)
			{
				// Rolls back every insert made in this call before the error is reported.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return result;
		}

		#endregion
	}
}
