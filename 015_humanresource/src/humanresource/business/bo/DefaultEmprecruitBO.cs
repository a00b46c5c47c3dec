/*
 * Reads and writes rows of the t_emprecruit table through one object that holds one record's 29
 * column values as string properties. Retrieve, Update, Insert and Delete work on that held record
 * and use RECRUITID as the key. QueryByCondition, GetCountByCondition and DeleteByCondition take a
 * raw WHERE text. UpdateRows and InsertRows write the pending changes of a DataView inside one
 * database transaction. All the methods catch their own exceptions and pass them to
 * ProcessException, which raises FireBusinessError, so callers see a failure only as a false, -1
 * or null result.
 */
using System;
using System.Data;
using etier.util;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// t_emprecruit
	/// </summary>
	public class DefaultEmprecruitBO :DefaultEmprecruitBI
	{
		#region 成员

		/// <summary>
		/// Key of the held row. Retrieve, Delete and Update use it in their WHERE clause, and
		/// IDValue reads and writes this same field.
		/// </summary>
		private string recruitid;	//简历编号
		private string deptid;	//部门编号
		private string employeeid;	//员工编号
		private string employeename;	//姓名
		private string idcardno;	//身份证号码
		private string sex;	//性别
		private string people;	//民族
		private string birthday;	//生日
		private string birthplace;	//籍贯
		private string tempidcardno;	//暂住证号
		private string politics;	//政治面貌
		private string degree;	//学历
		private string positionname;	//应聘职务
		private string telephone;	//电话号码
		private string mobile;	//手机
		private string email;	//email
		private string othercontact;	//其他联系
		private string address;	//家庭地址
		private string contactaddress;	//联机地址
		private string resume;	//简历
		private string indate;	//应聘日期
		private string currentstate;	//当前状态
		private string marriage;	//婚姻状况
		private string lastschool;	//毕业院校
		private string major;	//专业
		private string remark;	//备注
		private string netresumeno;	//网络编号
		private string recruitlistid;	//招聘编号
		private string sourcename;	//渠道来源

		/// <summary>
		/// A one-shot ID that a caller can preset. The NewID getter hands it out once and then
		/// clears it.
		/// </summary>
		private string newid;	//待使用的新的ID


		#endregion

		#region 事件
		/// <summary>
		/// The constructor subscribes OnFireBusinessError, so the event always has a handler when
		/// ProcessException raises it.
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		#endregion

		#region 构造函数
		/// <summary>
		/// Defaults to true, so QueryByCondition sets display captions on the result columns unless
		/// a caller turns this off.
		/// </summary>
		private bool bChinese = true;
		public DefaultEmprecruitBO()
		{
			//注册业务处理过程中抛出异常的事件路由
			FireBusinessError+=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion

		#region 方法
		/// <summary>
		/// 处理数据处理过程中抛出的异常
		/// </summary>
		/// <param name="strOperateInfo">操作信息</param>
		/// <param name="strErrMsg">错误信息</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			//抛出有用的错误事件
			FireBusinessError(this,
				new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		
		
		/// <summary>
		/// Logs only the error message. The operation text passed to ProcessException is carried in
		/// the event args but this handler does not write it.
		/// </summary>
		protected void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}

		#region 属性
		public string RECRUITID 
		{
			set{this.recruitid=value;}
			get{return this.recruitid;}
		}
		public string DEPTID 
		{
			set{this.deptid=value;}
			get{return this.deptid;}
		}
		public string EMPLOYEEID 
		{
			set{this.employeeid=value;}
			get{return this.employeeid;}
		}
		public string EMPLOYEENAME 
		{
			set{this.employeename=value;}
			get{return this.employeename;}
		}
		public string IDCARDNO 
		{
			set{this.idcardno=value;}
			get{return this.idcardno;}
		}
		public string SEX 
		{
			set{this.sex=value;}
			get{return this.sex;}
		}
		public string PEOPLE 
		{
			set{this.people=value;}
			get{return this.people;}
		}
		public string BIRTHDAY 
		{
			set{this.birthday=value;}
			get{return this.birthday;}
		}
		public string BIRTHPLACE 
		{
			set{this.birthplace=value;}
			get{return this.birthplace;}
		}
		public string TEMPIDCARDNO 
		{
			set{this.tempidcardno=value;}
			get{return this.tempidcardno;}
		}
		public string POLITICS 
		{
			set{this.politics=value;}
			get{return this.politics;}
		}
		public string DEGREE 
		{
			set{this.degree=value;}
			get{return this.degree;}
		}
		public string POSITIONNAME 
		{
			set{this.positionname=value;}
			get{return this.positionname;}
		}
		public string TELEPHONE 
		{
			set{this.telephone=value;}
			get{return this.telephone;}
		}
		public string MOBILE 
		{
			set{this.mobile=value;}
			get{return this.mobile;}
		}
		public string EMAIL 
		{
			set{this.email=value;}
			get{return this.email;}
		}
		public string OTHERCONTACT 
		{
			set{this.othercontact=value;}
			get{return this.othercontact;}
		}
		public string ADDRESS 
		{
			set{this.address=value;}
			get{return this.address;}
		}
		public string CONTACTADDRESS 
		{
			set{this.contactaddress=value;}
			get{return this.contactaddress;}
		}
		public string RESUME 
		{
			set{this.resume=value;}
			get{return this.resume;}
		}
		public string INDATE 
		{
			set{this.indate=value;}
			get{return this.indate;}
		}
		public string CURRENTSTATE 
		{
			set{this.currentstate=value;}
			get{return this.currentstate;}
		}
		public string MARRIAGE 
		{
			set{this.marriage=value;}
			get{return this.marriage;}
		}
		public string LASTSCHOOL 
		{
			set{this.lastschool=value;}
			get{return this.lastschool;}
		}
		public string MAJOR 
		{
			set{this.major=value;}
			get{return this.major;}
		}
		public string REMARK 
		{
			set{this.remark=value;}
			get{return this.remark;}
		}
		public string NETRESUMENO 
		{
			set{this.netresumeno=value;}
			get{return this.netresumeno;}
		}
		public string RECRUITLISTID 
		{
			set{this.recruitlistid=value;}
			get{return this.recruitlistid;}
		}
		public string SOURCENAME 
		{
			set{this.sourcename=value;}
			get{return this.sourcename;}
		}
		public bool IsShowChineseColumnName
		{
			set{this.bChinese=value;}
			get{return this.bChinese;}
		}

		#endregion

		#region 属性
		/// <summary>
		/// Another name for RECRUITID. UpdateRows uses it to target each deleted row, and Insert
		/// uses it to reset the key after a failure.
		/// </summary>
		public string IDValue
		{
			set{this.recruitid=value;}
			get{return this.recruitid;}
		}

		/// <summary>
		/// If nothing was preset, each read asks the database layer for a fresh ID for
		/// t_emprecruit. If a value was preset, the first read returns it and clears it, so a
		/// second read goes back to the database. For example, after NewID="A", reads give "A" and
		/// then a generated ID.
		/// </summary>
		public virtual string NewID
		{
			set{this.newid=value;}
			get
			{
				if(this.newid==null)
				{
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("t_emprecruit");
				}
				else
				{
					string strTemp=newid;
					newid=null;
					return strTemp;
				}
			}
		}
		#endregion

		#region QueryByCondition
		/// <summary>
		/// 按照条件语句查询符合条件的t_emprecruit表里的记录
		/// </summary>
		/// <param name="strWhere">条件语句</param>
		/// <returns></returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Stays null if the query call itself throws, so callers must check for null.
			DataView dv=null;
			try
			{
				// strWhere is appended verbatim after WHERE; null or "" returns every row. The
				// column order here matches the indices that Retrieve reads.
				string sql= "SELECT recruitid,deptid,employeeid,employeename,idcardno,sex,people,birthday,birthplace,tempidcardno,politics,degree,positionname,telephone,mobile,email,othercontact,address,contactaddress,resume,indate,currentstate,marriage,lastschool,major,remark,netresumeno,recruitlistid,sourcename FROM t_emprecruit";
				if(strWhere!=null && strWhere.Length>0)
				{
					sql=sql+" WHERE "+strWhere;
				}
				dv=etier.db.DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_emprecruit");
				// Only Caption changes; ColumnName stays the database name, so code that indexes
				// columns by name keeps working.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["recruitid"].Caption="简历编号";
					dv.Table.Columns["deptid"].Caption="部门编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["employeename"].Caption="姓名";
					dv.Table.Columns["idcardno"].Caption="身份证号码";
					dv.Table.Columns["sex"].Caption="性别";
					dv.Table.Columns["people"].Caption="民族";
					dv.Table.Columns["birthday"].Caption="生日";
					dv.Table.Columns["birthplace"].Caption="籍贯";
					dv.Table.Columns["tempidcardno"].Caption="暂住证号";
					dv.Table.Columns["politics"].Caption="政治面貌";
					dv.Table.Columns["degree"].Caption="学历";
					dv.Table.Columns["positionname"].Caption="应聘职务";
					dv.Table.Columns["telephone"].Caption="电话号码";
					dv.Table.Columns["mobile"].Caption="手机";
					dv.Table.Columns["email"].Caption="email";
					dv.Table.Columns["othercontact"].Caption="其他联系";
					dv.Table.Columns["address"].Caption="家庭地址";
					dv.Table.Columns["contactaddress"].Caption="联机地址";
					dv.Table.Columns["resume"].Caption="简历";
					dv.Table.Columns["indate"].Caption="应聘日期";
					dv.Table.Columns["currentstate"].Caption="当前状态";
					dv.Table.Columns["marriage"].Caption="婚姻状况";
					dv.Table.Columns["lastschool"].Caption="毕业院校";
					dv.Table.Columns["major"].Caption="专业";
					dv.Table.Columns["remark"].Caption="备注";
					dv.Table.Columns["netresumeno"].Caption="网络编号";
					dv.Table.Columns["recruitlistid"].Caption="招聘编号";
					dv.Table.Columns["sourcename"].Caption="渠道来源";
				}
			}
			catch(System.Exception err)
			{
				// If the failure happens after the query returned, dv is still returned, possibly
				// with only some captions set.
				ProcessException("检索数据集失败",err.Message);
			}
			return dv;
		}
		#endregion

		#region Retrieve
		/// <summary>
		/// 检索一条记录，没有为false，查询错误抛出异常，否则都返回true(不包括数据集)
		/// </summary>
		/// <returns></returns>
		public virtual bool Retrieve()
		{
			bool Flag=false;
			try
			{			
				// RECRUITID must be set before the call, because it is the only lookup key.
				string sql="SELECT recruitid,deptid,employeeid,employeename,idcardno,sex,people,birthday,birthplace,tempidcardno,politics,degree,positionname,telephone,mobile,email,othercontact,address,contactaddress,resume,indate,currentstate,marriage,lastschool,major,remark,netresumeno,recruitlistid,sourcename FROM t_emprecruit WHERE recruitid='"+StringConvert.ToSqlString(RECRUITID)+"'";

				// A null result means no matching row; the method then returns false and leaves
				// every property as it was.
				object[] objs=etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if(objs != null)
				{
					// The indices follow the SELECT column order. DBNull.ToString() yields "", so
					// database nulls come back as empty strings, and a later Update writes them
					// back as '' instead of skipping them.
					RECRUITID=objs[0].ToString();
					DEPTID=objs[1].ToString();
					EMPLOYEEID=objs[2].ToString();
					EMPLOYEENAME=objs[3].ToString();
					IDCARDNO=objs[4].ToString();
					SEX=objs[5].ToString();
					PEOPLE=objs[6].ToString();
					BIRTHDAY=objs[7].ToString();
					BIRTHPLACE=objs[8].ToString();
					TEMPIDCARDNO=objs[9].ToString();
					POLITICS=objs[10].ToString();
					DEGREE=objs[11].ToString();
					POSITIONNAME=objs[12].ToString();
					TELEPHONE=objs[13].ToString();
					MOBILE=objs[14].ToString();
					EMAIL=objs[15].ToString();
					OTHERCONTACT=objs[16].ToString();
					ADDRESS=objs[17].ToString();
					CONTACTADDRESS=objs[18].ToString();
					RESUME=objs[19].ToString();
					INDATE=objs[20].ToString();
					CURRENTSTATE=objs[21].ToString();
					MARRIAGE=objs[22].ToString();
					LASTSCHOOL=objs[23].ToString();
					MAJOR=objs[24].ToString();
					REMARK=objs[25].ToString();
					NETRESUMENO=objs[26].ToString();
					RECRUITLISTID=objs[27].ToString();
					SOURCENAME=objs[28].ToString();
					Flag=true;
				}
			}
			catch(System.Exception err)
			{
				ProcessException("检索单条记录失败",err.Message);
			}
			return Flag;
		}
		#endregion

		#region GetCountByCondition
		/// <summary>
		/// 根据条件检索记录数
		/// </summary>
		/// <returns></returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				// Returns the count. It returns -1 both when the query fails and when no record
				// comes back, so -1 never means zero rows.
				string sql="SELECT COUNT(*) FROM t_emprecruit";
				if(strWhere != null && strWhere.Length>0)
				{
					sql=sql+" WHERE "+strWhere;
				}

				object[] objs=etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if(objs != null)
				{
					// The scalar goes through ToString before Convert.ToInt32, so any numeric type
					// the provider returns for COUNT(*) is handled.
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(System.Exception err)
			{
				ProcessException("根据条件查询记录数失败",err.Message);
				return -1;
			}
			return -1;
		}
		#endregion

		#region Delete 
		/// <summary>
		/// 删除记录
		/// </summary>
		/// <returns></returns>
		public virtual bool Delete()
		{
			bool Flag=false;
			// A null or empty key returns false without touching the database. A whitespace-only
			// key passes this check, unlike in Update.
			if(RECRUITID!=null && RECRUITID.Length>0)
			{
				try
				{
					string sql="DELETE FROM t_emprecruit WHERE recruitid='"+StringConvert.ToSqlString(RECRUITID)+"'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					// True means the statement ran, not that a row existed; the affected row count
					// is not read.
					Flag=true;
				}
				catch(System.Exception err)
				{
					ProcessException("删除记录失败",err.Message);
				}
			}
			return Flag;
		}
		#endregion

		#region DeleteByCondition 
		/// <summary>
		/// 删除记录
		/// </summary>
		/// <returns></returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool Flag=false;
			try
			{
				// With a null or empty strWhere the statement has no WHERE and removes every row
				// in the table.
				string sql="DELETE FROM t_emprecruit";
				if(strWhere != null && strWhere.Length>0)
				{
					sql=sql+" WHERE "+strWhere;
				}
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				Flag=true;
			}
			catch(System.Exception err)
			{
				ProcessException("根据条件删除记录失败",err.Message);

			}
			return Flag;
		}
		#endregion

		#region Update 
		/// <summary>
		/// A null or whitespace-only RECRUITID sends the call to Insert, which generates a key.
		/// Otherwise an UPDATE is built in which null properties are left out, so they keep their
		/// database values, while "" overwrites with an empty string.
		/// </summary>
		public virtual bool Update()
		{
			bool Flag=false;
			if(RECRUITID!=null && RECRUITID.Trim().Length>0)
			{
				string sql="UPDATE t_emprecruit SET ";
				if(RECRUITID != null)
				{
					// recruitid is always non-null here, so it opens the SET list and every later
					// column can safely begin with a comma.
					sql+="recruitid='"+StringConvert.ToSqlString(RECRUITID)+"'";
				}
				if(DEPTID != null)
				{
					sql+=",";
					sql+="deptid='"+StringConvert.ToSqlString(DEPTID)+"'";
				}
				if(EMPLOYEEID != null)
				{
					sql+=",";
					sql+="employeeid='"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
				}
				if(EMPLOYEENAME != null)
				{
					sql+=",";
					sql+="employeename='"+StringConvert.ToSqlString(EMPLOYEENAME)+"'";
				}
				if(IDCARDNO != null)
				{
					sql+=",";
					sql+="idcardno='"+StringConvert.ToSqlString(IDCARDNO)+"'";
				}
				if(SEX != null)
				{
					sql+=",";
					sql+="sex='"+StringConvert.ToSqlString(SEX)+"'";
				}
				if(PEOPLE != null)
				{
					sql+=",";
					sql+="people='"+StringConvert.ToSqlString(PEOPLE)+"'";
				}
				if(BIRTHDAY != null)
				{
					sql+=",";
					sql+="birthday='"+StringConvert.ToSqlString(BIRTHDAY)+"'";
				}
				if(BIRTHPLACE != null)
				{
					sql+=",";
					sql+="birthplace='"+StringConvert.ToSqlString(BIRTHPLACE)+"'";
				}
				if(TEMPIDCARDNO != null)
				{
					sql+=",";
					sql+="tempidcardno='"+StringConvert.ToSqlString(TEMPIDCARDNO)+"'";
				}
				if(POLITICS != null)
				{
					sql+=",";
					sql+="politics='"+StringConvert.ToSqlString(POLITICS)+"'";
				}
				if(DEGREE != null)
				{
					sql+=",";
					sql+="degree='"+StringConvert.ToSqlString(DEGREE)+"'";
				}
				if(POSITIONNAME != null)
				{
					sql+=",";
					sql+="positionname='"+StringConvert.ToSqlString(POSITIONNAME)+"'";
				}
				if(TELEPHONE != null)
				{
					sql+=",";
					sql+="telephone='"+StringConvert.ToSqlString(TELEPHONE)+"'";
				}
				if(MOBILE != null)
				{
					sql+=",";
					sql+="mobile='"+StringConvert.ToSqlString(MOBILE)+"'";
				}
				if(EMAIL != null)
				{
					sql+=",";
					sql+="email='"+StringConvert.ToSqlString(EMAIL)+"'";
				}
				if(OTHERCONTACT != null)
				{
					sql+=",";
					sql+="othercontact='"+StringConvert.ToSqlString(OTHERCONTACT)+"'";
				}
				if(ADDRESS != null)
				{
					sql+=",";
					sql+="address='"+StringConvert.ToSqlString(ADDRESS)+"'";
				}
				if(CONTACTADDRESS != null)
				{
					sql+=",";
					sql+="contactaddress='"+StringConvert.ToSqlString(CONTACTADDRESS)+"'";
				}
				if(RESUME != null)
				{
					sql+=",";
					sql+="resume='"+StringConvert.ToSqlString(RESUME)+"'";
				}
				if(INDATE != null)
				{
					sql+=",";
					sql+="indate='"+StringConvert.ToSqlString(INDATE)+"'";
				}
				if(CURRENTSTATE != null)
				{
					sql+=",";
					sql+="currentstate='"+StringConvert.ToSqlString(CURRENTSTATE)+"'";
				}
				if(MARRIAGE != null)
				{
					sql+=",";
					sql+="marriage='"+StringConvert.ToSqlString(MARRIAGE)+"'";
				}
				if(LASTSCHOOL != null)
				{
					sql+=",";
					sql+="lastschool='"+StringConvert.ToSqlString(LASTSCHOOL)+"'";
				}
				if(MAJOR != null)
				{
					sql+=",";
					sql+="major='"+StringConvert.ToSqlString(MAJOR)+"'";
				}
				if(REMARK != null)
				{
					sql+=",";
					sql+="remark='"+StringConvert.ToSqlString(REMARK)+"'";
				}
				if(NETRESUMENO != null)
				{
					sql+=",";
					sql+="netresumeno='"+StringConvert.ToSqlString(NETRESUMENO)+"'";
				}
				// Unlike the other columns, a whitespace-only value is skipped here too, so a
				// blank recruitlistid never overwrites the stored one.
				if(RECRUITLISTID != null && RECRUITLISTID.Trim().Length>0)
				{
					sql+=",";
					sql+="recruitlistid='"+StringConvert.ToSqlString(RECRUITLISTID)+"'";
				}
				if(SOURCENAME != null)
				{
					sql+=",";
					sql+="sourcename='"+StringConvert.ToSqlString(SOURCENAME)+"'";
				}

				// The key is both set to itself and used as the filter, so this method cannot
				// change a row's key.
				sql+=" WHERE recruitid='"+StringConvert.ToSqlString(RECRUITID)+"'";			
				try
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					Flag=true;			
					
				}
				catch(System.Exception err)
				{
					ProcessException("更新记录失败",err.Message);
				}
			}
			else
			{
				Flag=Insert();
			}
			
			return Flag;
		}	

		#endregion
		#region 多记录更新
		/// <summary>
		/// Writes the modified, added and deleted rows of dv in that order inside one transaction.
		/// Only column names from EmprecruitEnColumn.Columns that also exist in dv's table are
		/// written, and the key is kept out of the SET and value lists.
		/// </summary>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool Flag=false;
			try
			{
				System.Collections.ArrayList arr=new System.Collections.ArrayList();
				for(int i=0;i<EmprecruitEnColumn.Columns.Length;i++)
				{
					if(EmprecruitEnColumn.Columns[i]!="recruitid")
					{
						if(dv.Table.Columns[EmprecruitEnColumn.Columns[i]]!=null)
						{
							arr.Add(EmprecruitEnColumn.Columns[i]);
						}
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				//修改
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				// Under the ModifiedCurrent filter only edited rows are visible. A row whose key
				// is blank is skipped silently.
				for(int i=0;i<dv.Count;i++)
				{
					if(dv[i]["recruitid"].ToString().Trim().Length>0)
					{
						string strSql="UPDATE t_emprecruit SET ";
						for(int j=0;j<arr.Count;j++)
						{
							if(j>0)
							{
								strSql+=",";
							}
							// Blank or whitespace-only cells are written as SQL null. Other values
							// are trimmed before quoting.
							if(dv[i][arr[j].ToString()].ToString().Trim().Length==0)
							{
								strSql+=arr[j]+"=null";
							}
							else
							{
								strSql+=arr[j]+"='"+StringConvert.ToSqlString(dv[i][arr[j].ToString()].ToString().Trim())+"'";
							}
						}
						strSql+=" WHERE recruitid='"+StringConvert.ToSqlString(dv[i]["recruitid"].ToString())+"'";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				//插入
				dv.RowStateFilter=DataViewRowState.Added;
				if(dv.Count>0)
				{
					// One ID is fetched per added row and paired by position. For example, with 3
					// added rows where the second already has key "X", strIDS[1] goes unused.
					string[] strIDS=etier.db.DBAccessFactory.GetDBAccess().GetNewIds("t_emprecruit",dv.Count);
					for(int i=0;i<dv.Count;i++)
					{
						string strSql="INSERT INTO t_emprecruit (recruitid";
						for(int j=0;j<arr.Count;j++)
						{
							strSql+=",";
							strSql+=arr[j];
						}
						// The key counts as missing only when it has length zero; a whitespace key
						// is inserted as it is. The generated key is written back into the row, so
						// the caller sees it.
						if(dv[i]["recruitid"].ToString().Length==0)
						{
							dv[i]["recruitid"]=strIDS[i];
						}
						strSql+=") VALUES ('"+StringConvert.ToSqlString(dv[i]["recruitid"].ToString())+"'";
						for(int j=0;j<arr.Count;j++)
						{
							strSql+=",";
							if(dv[i][arr[j].ToString()].ToString().Trim().Length==0)
							{
								strSql+="null";
							}
							else
							{
								// Inserted values are quoted untrimmed, unlike the trimmed values
								// in the modify loop.
								strSql+="'"+StringConvert.ToSqlString(dv[i][arr[j].ToString()].ToString())+"'";
							}				
						}
						strSql+=")";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}	
				}
				//删除
				dv.RowStateFilter=DataViewRowState.Deleted;
				// Rows under the Deleted filter are read through their original version, so the
				// key read here is the one stored in the database.
				for(int i=0;i<dv.Count;i++)
				{
					// Leaves IDValue set to the last deleted key after the loop.
					this.IDValue=dv[i]["recruitid"].ToString();
					// Delete swallows its own errors and returns false. The throw turns that into
					// an exception so the catch rolls back the whole batch.
					if(!this.Delete()) throw new Exception("删除记录失败");
				}
				// The commit comes before AcceptChanges. A failure skips AcceptChanges, which
				// keeps the row states so the same DataView can be saved again.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				Flag=true;				
			}
			catch(System.Exception err)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",err.Message);
			}
			// Runs on both paths, restoring the normal view that the three filter changes
			// replaced.
			dv.RowStateFilter=DataViewRowState.CurrentRows;	

			return Flag;
		}
		#endregion
		#region Insert
		/// <summary>
		/// 插入记录
		/// </summary>
		/// <returns></returns>
		public virtual bool Insert()
		{
			bool Flag=false;

			// Any RECRUITID the caller set is overwritten, so a specific key can only be supplied
			// by presetting NewID.
			RECRUITID=NewID;		

			string sql="INSERT INTO t_emprecruit(";
			string sqlValue=") VALUES (";	

			// recruitid opens the column list, so each later column begins with a comma in both
			// the name list and the value list.
			if(RECRUITID != null)
			{
                sql+="recruitid";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(RECRUITID) + "'";
			}
			if(DEPTID != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="deptid";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(DEPTID) + "'";
			}
			if(EMPLOYEEID != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="employeeid";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if(EMPLOYEENAME != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="employeename";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(EMPLOYEENAME) + "'";
			}
			if(IDCARDNO != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="idcardno";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(IDCARDNO) + "'";
			}
			if(SEX != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="sex";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(SEX) + "'";
			}
			if(PEOPLE != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="people";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(PEOPLE) + "'";
			}
			if(BIRTHDAY != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="birthday";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(BIRTHDAY) + "'";
			}
			if(BIRTHPLACE != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="birthplace";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(BIRTHPLACE) + "'";
			}
			if(TEMPIDCARDNO != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="tempidcardno";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(TEMPIDCARDNO) + "'";
			}
			if(POLITICS != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="politics";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(POLITICS) + "'";
			}
			if(DEGREE != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="degree";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(DEGREE) + "'";
			}
			if(POSITIONNAME != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="positionname";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(POSITIONNAME) + "'";
			}
			if(TELEPHONE != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="telephone";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(TELEPHONE) + "'";
			}
			if(MOBILE != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="mobile";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(MOBILE) + "'";
			}
			if(EMAIL != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="email";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(EMAIL) + "'";
			}
			if(OTHERCONTACT != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="othercontact";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(OTHERCONTACT) + "'";
			}
			if(ADDRESS != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="address";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(ADDRESS) + "'";
			}
			if(CONTACTADDRESS != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="contactaddress";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(CONTACTADDRESS) + "'";
			}
			if(RESUME != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="resume";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(RESUME) + "'";
			}
			if(INDATE != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="indate";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(INDATE) + "'";
			}
			if(CURRENTSTATE != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="currentstate";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(CURRENTSTATE) + "'";
			}
			if(MARRIAGE != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="marriage";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(MARRIAGE) + "'";
			}
			if(LASTSCHOOL != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="lastschool";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(LASTSCHOOL) + "'";
			}
			if(MAJOR != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="major";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(MAJOR) + "'";
			}
			if(REMARK != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="remark";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(REMARK) + "'";
			}
			if(NETRESUMENO != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="netresumeno";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(NETRESUMENO) + "'";
			}
			// As in Update, a blank recruitlistid is left out, so the column takes whatever value
			// the database gives it.
			if(RECRUITLISTID != null && RECRUITLISTID.Trim().Length>0)
			{
				sql+=",";
				sqlValue+=",";
				sql+="recruitlistid";
				sqlValue=sqlValue+"'" + StringConvert.ToSqlString(RECRUITLISTID) + "'";
			}
			if(SOURCENAME != null)
			{
				sql+=",";
				sqlValue+=",";
				sql+="sourcename";
                sqlValue=sqlValue+"'" + StringConvert.ToSqlString(SOURCENAME) + "'";
			}

			sql=sql+sqlValue+")";
			try
			{
                etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				Flag=true;
			}
			catch(System.Exception err)
			{
				ProcessException("插入记录失败",err.Message);
			}
			// Clearing the key after a failure means a later Update call takes the Insert path
			// again and gets a fresh ID.
			if(!Flag)
			{
				this.IDValue=null;
			}
			return Flag;
		}			
		#endregion
		#region 多记录插入
		/// <summary>
		/// Inserts every visible row of dv in one transaction and returns false at once for a null
		/// or empty view. Unlike UpdateRows, the column list here includes recruitid if dv's table
		/// has that column.
		/// </summary>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool Flag=false;
			if(dv==null || dv.Count==0)
			{
				return false;
			}
			try
			{
				System.Collections.ArrayList arr=new System.Collections.ArrayList();
				// IDs are fetched before the transaction starts, one per row, and are used only
				// for rows whose key is empty.
				string[] strIDS=etier.db.DBAccessFactory.GetDBAccess().GetNewIds("t_emprecruit",dv.Count);
				for(int i=0;i<EmprecruitEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[EmprecruitEnColumn.Columns[i]]!=null)
					{
						arr.Add(EmprecruitEnColumn.Columns[i]);
					}
				}
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				//插入
				for(int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_emprecruit (";
					for(int j=0;j<arr.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						strSql+=arr[j];
					}
					strSql+=") VALUES (";
					// The generated key is written into the DataView row, so after success the
					// caller can read the assigned IDs.
					if(dv[i]["recruitid"]==null ||dv[i]["recruitid"].ToString().Length==0)
					{
						dv[i]["recruitid"]=strIDS[i];
					}
					for(int j=0;j<arr.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						// Blank or whitespace cells become SQL null. Other values are quoted
						// untrimmed.
						if(dv[i][arr[j].ToString()].ToString().Trim().Length==0)
						{
							strSql+="null";
						}
						else
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][arr[j].ToString()].ToString())+"'";
						}				
					}
					strSql+=")";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}	
				// The commit comes before AcceptChanges. On failure the transaction is rolled back
				// and row states stay pending, but generated keys already written into dv stay in
				// the rows.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				Flag=true;				
			}
			catch(System.Exception err)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",err.Message);
			}
			return Flag;
		}			
		#endregion


		#endregion

	}
}
