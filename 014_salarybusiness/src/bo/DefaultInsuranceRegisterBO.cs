/*
 * Maps one row of the t_insuranceregister table onto a business object and runs single-row and
 * batch reads and writes against it. The string fields mirror the table's columns and are filled
 * by Retrieve. Update and Insert read those fields back and build SQL text in the same column
 * order. The batch methods take a DataView, walk its rows by row state and wrap their statements
 * in one transaction. Every failure is caught and sent through ProcessException to the
 * FireBusinessError event, so callers only see a false, null or -1 result.
 */
using System;
using System.Data; 
using System.Collections;
using etier.business;
using etier.db;
using etier.util;
using salary.business.bi ;
namespace salary.business.bo
{	
	/// <summary>
	/// InsuranceRegister 的摘要说明。
	/// </summary>
	public class DefaultInsuranceRegisterBO:DefaultInsuranceRegisterBI
	{
	    		
		/// <summary>
		/// Each field holds one column's value as text. In Update and Insert a null field means the
		/// column is left out of the statement, so an empty string and null lead to different SQL.
		/// </summary>
		private string insuranceregisterid;
		private string registerdate;
		private string employeeid;
		private string insurancename;
		private string insuranceno;
		private string defaultamount;
		private string personalamount;
		private string companyamount;
		private string lasteffectdate;
		private string expirationdate;
		private string description;
		private string iscancel;
		private string canceldate;
		private string cancelcause;
		private string periods;

		////业务实体的错误事件
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// One-shot id override: set through NewID's setter, returned by the next get, then
		/// cleared.
		/// </summary>
		private string newid;
		/// <summary>
		/// Defaults to true, so QueryByCondition assigns the Chinese captions unless a caller turns
		/// this off.
		/// </summary>
		private bool bChinese=true;

		public DefaultInsuranceRegisterBO()
		{   
			// Subscribing the logger here means the event has a handler, so ProcessException can
			// raise it without a null check as long as this handler stays attached.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		#region 处理业务实体的异常
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Raising the event, rather than throwing, is what lets every data method below
			// swallow exceptions and report failure through its return value.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#endregion


		#region 属性
		public string INSURANCEREGISTERID
		{   
			get
			{
				return this.insuranceregisterid;
			}
			set
			{
				this.insuranceregisterid=value;
			}
		}

		public string REGISTERDATE
		{   
			get
			{
				return this.registerdate;
			}
			set
			{
				this.registerdate=value;
			}
		}
		public string EMPLOYEEID
		{   
			get
			{
				return this.employeeid;
			}
			set
			{
				this.employeeid=value;
			}
		}
		public string INSURANCENAME
		{   
			get
			{
				return this.insurancename;
			}
			set
			{
				this.insurancename=value;
			}
		}
		public string INSURANCENO
		{   
			get
			{
				return this.insuranceno;
			}
			set
			{
				this.insuranceno=value;
			}
		}
		public string DEFAULTAMOUNT
		{   
			get
			{
				return this.defaultamount;
			}
			set
			{
				this.defaultamount=value;
			}
		}
		public string PERSONALAMOUNT
		{   
			get
			{
				return this.personalamount;
			}
			set
			{
				this.personalamount=value;
			}
		}
		public string COMPANYAMOUNT
		{   
			get
			{
				return this.companyamount;
			}
			set
			{
				this.companyamount=value;
			}
		}
		public string LASTEFFECTDATE
		{   
			get
			{
				return this.lasteffectdate;
			}
			set
			{
				this.lasteffectdate=value;
			}
		}
		public string EXPIRATIONDATE
		{   
			get
			{
				return this.expirationdate;
			}
			set
			{
				this.expirationdate=value;
			}
		}
		public string DESCRIPTION
		{   
			get
			{
				return this.description;
			}
			set
			{
				this.description=value;
			}
		}
		public string ISCANCEL
		{   
			get
			{
				return this.iscancel;
			}
			set
			{
				this.iscancel=value;
			}
		}
		public string CANCELDATE
		{   
			get
			{
				return this.canceldate;
			}
			set
			{
				this.canceldate=value;
			}
		}
		public string CANCELCAUSE
		{   
			get
			{
				return this.cancelcause;
			}
			set
			{
				this.cancelcause=value;
			}
		}
		public string PERIODS
		{   
			get
			{
				return this.periods;
			}
			set
			{
				this.periods=value;
			}
		}
		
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
		#endregion
		

		/// 返回表的主键属性，如果是多值主键，属性间用分号分开（；）
		public string IDValue
		{
			// Reads and writes the same field as INSURANCEREGISTERID. UpdateRows sets it just
			// before calling Delete, so a batch delete leaves this object holding the last deleted
			// id.
			get
			{
				return this.insuranceregisterid;
			}
			set
			{
				this.insuranceregisterid=value;
			}
		}
		

		/// 获取表唯一的标识符。
		public virtual string  NewID
		{
			get
			{
				// With no override pending, each get asks the database access layer for a fresh id
				// for t_insuranceregister. After NewID = "A7" is set, the next get returns "A7"
				// and clears it, and the get after that goes back to the database.
				if (newid==null) 
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_insuranceregister");
				else
				{
					string strReturn;
					strReturn=newid;
					newid=null;
					return strReturn;
				}
			}
			set
			{
				this.newid=value;
			}
		}

		/// 根据条件检索数据集
		public virtual DataView QueryByCondition(string strWhere)
		{   
			DataView dvReturn=null;
			try
			{
				string strSql="SELECT insuranceregisterid,registerdate,employeeid,insurancename,insuranceno,defaultamount,personalamount,companyamount,lasteffectdate,expirationdate,description,iscancel,canceldate,cancelcause,periods "+
							" FROM t_insuranceregister";
  				// A null or empty condition drops the WHERE clause, so every row of the table is
  				// returned.
  				if (strWhere!=null && strWhere.Length >0 )
				{
					strSql+=" WHERE "+strWhere;
				}
				dvReturn=DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_insuranceregister");

				// Captions are set on the view's underlying DataTable, so they also apply to any
				// other view over the same table.
				if (IsShowChineseColumnName)
				{
					dvReturn.Table.Columns["insuranceregisterid"].Caption="登记编号";
					dvReturn.Table.Columns["registerdate"].Caption="登记日期";
					dvReturn.Table.Columns["employeeid"].Caption="员工编号";
					dvReturn.Table.Columns["insurancename"].Caption="保险名称";
					dvReturn.Table.Columns["insuranceno"].Caption="保险单号";
					dvReturn.Table.Columns["defaultamount"].Caption="默认投保基数";
					dvReturn.Table.Columns["personalamount"].Caption="个人支付金额";
					dvReturn.Table.Columns["companyamount"].Caption="公司支付金额";
					dvReturn.Table.Columns["lasteffectdate"].Caption="最新投保日期";
					dvReturn.Table.Columns["expirationdate"].Caption="最新失效日期";
					dvReturn.Table.Columns["description"].Caption="备注";
					dvReturn.Table.Columns["iscancel"].Caption="是否退保";
					dvReturn.Table.Columns["canceldate"].Caption="退保日期";
					dvReturn.Table.Columns["cancelcause"].Caption="退保原因";
					dvReturn.Table.Columns["periods"].Caption="投保周期";
				}
			}
			catch(Exception e)
			{
				// On failure the method returns null, not an empty view, so callers must check for
				// null.
				ProcessException("检索数据集失败",e.Message);	}

			return dvReturn;
		}


		/// 根据表的主键为InsuranceRegister的各属性赋数据库中的值;
		public virtual bool Retrieve()
		{
			bool bReturn=false;
			try
			{
				// The lookup key is the current INSURANCEREGISTERID, so it must be set before this
				// call.
				string strSql="SELECT insuranceregisterid,registerdate,employeeid,insurancename,insuranceno,defaultamount,personalamount,companyamount,lasteffectdate,expirationdate,description,iscancel,canceldate,cancelcause,periods FROM t_insuranceregister WHERE insuranceregisterid='"+StringConvert.ToSqlString(this.INSURANCEREGISTERID)+"'";
				object[] objReturn=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// A null result means no matching row. In that case the properties are left
				// unchanged and false is returned.
				if (objReturn!=null)
				{
					// Indexes follow the SELECT column order above. A database null turns into an
					// empty string through DBNull.ToString, not into a null property.
					INSURANCEREGISTERID=objReturn[0].ToString();
					REGISTERDATE=objReturn[1].ToString();
					EMPLOYEEID=objReturn[2].ToString();
					INSURANCENAME=objReturn[3].ToString();
					INSURANCENO=objReturn[4].ToString();
					DEFAULTAMOUNT=objReturn[5].ToString();
					PERSONALAMOUNT=objReturn[6].ToString();
					COMPANYAMOUNT=objReturn[7].ToString();
					LASTEFFECTDATE=objReturn[8].ToString();
					EXPIRATIONDATE=objReturn[9].ToString();
					DESCRIPTION=objReturn[10].ToString();
					ISCANCEL=objReturn[11].ToString();
					CANCELDATE=objReturn[12].ToString();
					CANCELCAUSE=objReturn[13].ToString();
					PERIODS=objReturn[14].ToString();
					bReturn=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bReturn;
		}


		/// 获得表的记录数
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_insuranceregister";
				// A null or empty condition counts every row.
				if (strWhere!=null && strWhere.Length >0 )
				{
					strSql+=" WHERE "+strWhere;
				}
				object[] objReturn=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (objReturn!=null)
				{
					return Convert.ToInt32(objReturn[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			// Reached when the query fails or returns no row, so -1 means "unknown" and never a
			// real count.
			return -1;
		}
		/// 根据表的主键删除一条记录。
		public virtual bool Delete()
		{
			bool bReturn=false;
			// Without a non-empty id nothing is sent and false is returned. The whitespace-only
			// check used by Update is not applied here.
			if (this.INSURANCEREGISTERID!=null && this.INSURANCEREGISTERID.Length!=0)
			{
				try
				{
					string strSql= "DELETE FROM t_insuranceregister WHERE insuranceregisterid='"+StringConvert.ToSqlString(INSURANCEREGISTERID)+"'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					// Returns true once the statement runs, even if no row matched the id.
					bReturn= true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bReturn;	
		}

		
		/// 根据条件删除多条记录。
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bReturn=false;
			try
			{
				string strSql="DELETE FROM t_insuranceregister";
				// A null or empty condition leaves out the WHERE clause and deletes every row in
				// the table.
				if (strWhere!=null && strWhere.Length >0 )
				{
					strSql+=" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bReturn=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);	
			}
			return bReturn;
		}


		/// 更新表的一条记录
		public virtual bool Update()
		{
			bool bReturn=false;
			// A non-blank id selects the UPDATE path. A null or blank id falls through to Insert,
			// which gives the record a new id.
			if (this.INSURANCEREGISTERID!=null && this.INSURANCEREGISTERID.Trim().Length!=0)
			{
				string strSql = "UPDATE t_insuranceregister SET ";
                // icount counts the assignments already written, so a comma is added before every
                // assignment but the first.
                int icount=0;
				// This repeats the outer check, so the key always goes first and every later
				// assignment gets a leading comma. With only the id "X" and EMPLOYEEID "E" set,
				// the result is UPDATE t_insuranceregister SET
				// insuranceregisterid='X',employeeid='E' WHERE insuranceregisterid='X'.
				if (this.INSURANCEREGISTERID!=null && this.INSURANCEREGISTERID.Trim().Length >0)
				{
					if (icount>0)
						strSql+=",";
					strSql+="insuranceregisterid='"+StringConvert.ToSqlString(this.INSURANCEREGISTERID)+"'";
					icount++;
				}
				// A null property is skipped, so its column keeps its stored value. An empty
				// string is written as '' instead.
				if (this.REGISTERDATE!=null)
				{
					if (icount>0)
						strSql+=",";
					strSql+="registerdate='"+StringConvert.ToSqlString(this.REGISTERDATE)+"'";
					icount++;
				}
				if (this.EMPLOYEEID!=null)
				{
					if (icount>0)
						strSql+=",";
					strSql+="employeeid='"+StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
					icount++;
				}
				if (this.INSURANCENAME!=null)
				{
					if (icount>0)
						strSql+=",";
					strSql+="insurancename='"+StringConvert.ToSqlString(this.INSURANCENAME)+"'";
					icount++;
				}
				if (this.INSURANCENO!=null)
				{
					if (icount>0)
						strSql+=",";
					strSql+="insuranceno='"+StringConvert.ToSqlString(this.INSURANCENO)+"'";
					icount++;
				}
				// The three amount columns are also skipped when blank or whitespace, so they
				// cannot be cleared to an empty value through this method.
				if (this.DEFAULTAMOUNT!=null && this.DEFAULTAMOUNT.Trim().Length >0)
				{
					if (icount>0)
						strSql+=",";
					strSql+="defaultamount='"+StringConvert.ToSqlString(this.DEFAULTAMOUNT)+"'";
					icount++;
				}
				if (this.PERSONALAMOUNT!=null && this.PERSONALAMOUNT.Trim().Length >0)
				{
					if (icount>0)
						strSql+=",";
					strSql+="personalamount='"+StringConvert.ToSqlString(this.PERSONALAMOUNT)+"'";
					icount++;
				}
				if (this.COMPANYAMOUNT!=null && this.COMPANYAMOUNT.Trim().Length >0)
				{
					if (icount>0)
						strSql+=",";
					strSql+="companyamount='"+StringConvert.ToSqlString(this.COMPANYAMOUNT)+"'";
					icount++;
				}
				if (this.LASTEFFECTDATE!=null)
				{
					if (icount>0)
						strSql+=",";
					strSql+="lasteffectdate='"+StringConvert.ToSqlString(this.LASTEFFECTDATE)+"'";
					icount++;
				}
				if (this.EXPIRATIONDATE!=null)
				{
					if (icount>0)
						strSql+=",";
					strSql+="expirationdate='"+StringConvert.ToSqlString(this.EXPIRATIONDATE)+"'";
					icount++;
				}
				if (this.DESCRIPTION!=null)
				{
					if (icount>0)
						strSql+=",";
					strSql+="description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
					icount++;
				}
				if (this.ISCANCEL!=null)
				{
					if (icount>0)
						strSql+=",";
					strSql+="iscancel='"+StringConvert.ToSqlString(this.ISCANCEL)+"'";
					icount++;
				}
				if (this.CANCELDATE!=null)
				{
					if (icount>0)
						strSql+=",";
					strSql+="canceldate='"+StringConvert.ToSqlString(this.CANCELDATE)+"'";
					icount++;
				}
				if (this.CANCELCAUSE!=null)
				{
					if (icount>0)
						strSql+=",";
					strSql+="cancelcause='"+StringConvert.ToSqlString(this.CANCELCAUSE)+"'";
					icount++;
				}
				if (this.PERIODS!=null)
				{
					if (icount>0)
						strSql+=",";
					strSql+="periods='"+StringConvert.ToSqlString(this.PERIODS)+"'";
					icount++;
				}
				strSql+=" WHERE insuranceregisterid='"+StringConvert.ToSqlString(this.INSURANCEREGISTERID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bReturn= true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
				bReturn=Insert();
			return bReturn;
		}


		/// 更新表的多条记录（注：使用这个方法前请先置数据集的状态[ROWSTATE]。）
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn=false;
			try
			{
				ArrayList arrlstColumnsName=new ArrayList();
				// Only the columns from InsuranceRegisterEnColumn.Columns that also exist in the
				// view's table are written. Other columns in the view are ignored, and missing
				// ones are left out of both UPDATE and INSERT.
				for (int i=0;i<InsuranceRegisterEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[InsuranceRegisterEnColumn.Columns[i]]!=null)
					{
						arrlstColumnsName.Add(InsuranceRegisterEnColumn.Columns[i]);
					}
				}
				// All modifications, additions and deletions below share this transaction. Any
				// exception rolls it back in the catch block.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				//修改一个集合中的全部数据
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for (int i=0;i<dv.Count;i++)
				{
					// A modified row with a blank id is skipped without error, because there is no
					// key for the WHERE clause.
					if (dv[i]["insuranceregisterid"].ToString().Trim().Length!=0 )
					{
						string strModSql="UPDATE t_insuranceregister SET ";						
						for (int k=0;k<arrlstColumnsName.Count;k++)
						{
							if(k>0)
							{
								strModSql+=",";
							}
							// Empty or whitespace cells are written as SQL null. Non-empty values
							// are trimmed before quoting.
							if (dv[i][arrlstColumnsName[k].ToString()].ToString().Trim().Length==0)
							{
								strModSql+=arrlstColumnsName[k]+"=null";
							}
							else
							{
								strModSql+=arrlstColumnsName[k]+"='"+StringConvert.ToSqlString(dv[i][arrlstColumnsName[k].ToString()].ToString().Trim())+"'";
							}
						}
						// The WHERE clause uses the row's current id value. If the id itself was
						// edited, it matches the new value, not the stored one.
						strModSql+=" WHERE insuranceregisterid='"+StringConvert.ToSqlString(dv[i]["insuranceregisterid"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strModSql);
					}
				}

				//增加一个集合中的全部数据
				dv.RowStateFilter=DataViewRowState.Added;
				for (int i=0;i<dv.Count;i++)
				{
					string strNewSql="INSERT INTO t_insuranceregister (";
					for (int k=0;k<arrlstColumnsName.Count;k++)
					{
						if(k>0)
						{
							strNewSql+=",";
						}
						strNewSql+=arrlstColumnsName[k];
					}
					strNewSql+=") VALUES (";
					// A blank id gets a new value from NewID before the VALUES list is built, so
					// the generated id is both inserted and written back into the row.
					if(dv[i]["insuranceregisterid"].ToString().Length==0)
					{
						dv[i]["insuranceregisterid"]=NewID;
					}
					for (int k=0;k<arrlstColumnsName.Count;k++)
					{
						if(k>0)
						{
							strNewSql+=",";
						}
						if (dv[i][arrlstColumnsName[k].ToString()].ToString().Trim().Length==0)
						{
							strNewSql+="null";
						}
						else
						{
							// Unlike the modified pass, added values are checked in trimmed form
							// but quoted untrimmed.
							strNewSql+="'"+StringConvert.ToSqlString(dv[i][arrlstColumnsName[k].ToString()].ToString())+"'";
						}
					}
					strNewSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strNewSql);
				}
				//删除一个集合中的全部数据
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// In a Deleted-filtered view, DataRowView reads the row's original version, so
					// the original id is used. Delete only reports failure through false, so the
					// throw is what makes a failed delete roll back the whole batch.
					this.IDValue=dv[i]["insuranceregisterid"].ToString();
					if (!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// AcceptChanges clears the row states once the commit succeeds, so a second call
				// does not send the same changes again. On failure the states stay as they were.
				dv.Table.AcceptChanges();
				bReturn=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// The filter is reset on both success and failure, so the caller gets the view back
			// showing its current rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bReturn;
		}


		/// 插入记录。
		public virtual bool Insert()
		{
			bool bReturn=false;
			// The id is always replaced with NewID here, so a value set on INSURANCEREGISTERID is
			// lost. The only way to insert a chosen id is to set it through NewID's setter first.
			this.INSURANCEREGISTERID=NewID;
			string strSql="INSERT INTO t_insuranceregister(";
			// Column names and values are built as two parallel lists and joined at the end. Each
			// later field adds a comma to both, so the two lists stay the same length.
			string strSqlValues=") VALUES (";

			if (this.INSURANCEREGISTERID!=null && this.INSURANCEREGISTERID.Trim().Length >0)
			{
				strSql+="insuranceregisterid";
				strSqlValues+="'"+StringConvert.ToSqlString(this.INSURANCEREGISTERID)+"'";
			}
			// Null properties are left out of the INSERT, so those columns get whatever the table
			// supplies by default.
			if (this.REGISTERDATE!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="registerdate";
				strSqlValues+="'"+StringConvert.ToSqlString(this.REGISTERDATE)+"'";
			}
			if (this.EMPLOYEEID!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="employeeid";
				strSqlValues+="'"+StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
			}
			if (this.INSURANCENAME!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="insurancename";
				strSqlValues+="'"+StringConvert.ToSqlString(this.INSURANCENAME)+"'";
			}
			if (this.INSURANCENO!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="insuranceno";
				strSqlValues+="'"+StringConvert.ToSqlString(this.INSURANCENO)+"'";
			}
			// Blank amount values are left out, just as in Update.
			if (this.DEFAULTAMOUNT!=null && this.DEFAULTAMOUNT.Trim().Length >0)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="defaultamount";
				strSqlValues+="'"+StringConvert.ToSqlString(this.DEFAULTAMOUNT)+"'";
			}
			if (this.PERSONALAMOUNT!=null && this.PERSONALAMOUNT.Trim().Length >0)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="personalamount";
				strSqlValues+="'"+StringConvert.ToSqlString(this.PERSONALAMOUNT)+"'";
			}
			if (this.COMPANYAMOUNT!=null && this.COMPANYAMOUNT.Trim().Length >0)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="companyamount";
				strSqlValues+="'"+StringConvert.ToSqlString(this.COMPANYAMOUNT)+"'";
			}
			if (this.LASTEFFECTDATE!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="lasteffectdate";
				strSqlValues+="'"+StringConvert.ToSqlString(this.LASTEFFECTDATE)+"'";
			}
			if (this.EXPIRATIONDATE!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="expirationdate";
				strSqlValues+="'"+StringConvert.ToSqlString(this.EXPIRATIONDATE)+"'";
			}
			if (this.DESCRIPTION!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="description";
				strSqlValues+="'"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
			}
			if (this.ISCANCEL!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="iscancel";
				strSqlValues+="'"+StringConvert.ToSqlString(this.ISCANCEL)+"'";
			}
			if (this.CANCELDATE!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="canceldate";
				strSqlValues+="'"+StringConvert.ToSqlString(this.CANCELDATE)+"'";
			}
			if (this.CANCELCAUSE!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="cancelcause";
				strSqlValues+="'"+StringConvert.ToSqlString(this.CANCELCAUSE)+"'";
			}
			if (this.PERIODS!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="periods";
				strSqlValues+="'"+StringConvert.ToSqlString(this.PERIODS)+"'";
			}
			strSql=strSql+strSqlValues+")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bReturn= true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bReturn;
		}


		/// 插入多行记录（注：使用这个方法前请先置数据集的状态[ROWSTATE]。）
		public virtual bool InsertRows(DataView dv)
		{
			bool bReturn=false;
			try
			{
				ArrayList arrlstColumnsName=new ArrayList();
				for (int i=0;i<InsuranceRegisterEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[InsuranceRegisterEnColumn.Columns[i]]!=null)
					{
						arrlstColumnsName.Add(InsuranceRegisterEnColumn.Columns[i]);
					}
				}
                DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// Every row visible under the view's current RowStateFilter is inserted, whatever
				// its row state. This differs from UpdateRows, which only looks at Added rows.
				for (int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_insuranceregister (";
					for (int k=0;k<arrlstColumnsName.Count;k++)
					{
						if(k>0)
						{
							strSql+=",";
						}
						strSql+=arrlstColumnsName[k];
					}
					strSql+=") VALUES (";
					// DataRowView returns DBNull rather than null for a missing value. Its
					// ToString is empty, so the length test is what catches a database null id.
					if(dv[i]["insuranceregisterid"]==null || dv[i]["insuranceregisterid"].ToString().Length==0)
					{
						dv[i]["insuranceregisterid"]=NewID;
					}
					for (int k=0;k<arrlstColumnsName.Count;k++)
					{
						if(k>0)
						{
							strSql+=",";
						}
						// Each empty or whitespace cell becomes an unquoted null in the VALUES
						// list. Other values are quoted without trimming.
						if (dv[i][arrlstColumnsName[k].ToString()].ToString().Trim().Length==0)
						{
							strSql+="null";
						}
						else
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][arrlstColumnsName[k].ToString()].ToString())+"'";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
                // The commit happens only after every row's INSERT has run. One failed row rolls
                // back all of them, and AcceptChanges is skipped.
                DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				dv.Table.AcceptChanges();
				bReturn=true;
			}
			catch(Exception e)
			{
                DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bReturn;
		}
	}
}
