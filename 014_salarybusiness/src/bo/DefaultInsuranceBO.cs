/*
 * Maps one record of table t_insurance onto this object as nine string fields, and builds SQL text
 * for querying, counting, inserting, updating and deleting through the access object from
 * DBAccessFactory. Retrieve, Delete, Update and Insert work on the current property values keyed
 * by INSURANCEID. UpdateRows and InsertRows walk a DataView inside one transaction. Failures are
 * caught and passed to ProcessException, which raises FireBusinessError; the constructor
 * subscribes OnFireBusinessError, so each raised error is logged. NewID returns a preset id once,
 * and otherwise asks the database layer for a new id for t_insurance.
 */
namespace salary.business.bo{
//{{BOManagerEdit
	using salary.business.bi;
/// <summary>
/// TDefaultInsuranceManager 的摘要说明。
/// </summary>
public class DefaultInsuranceBO : DefaultInsuranceBI,etier.business.BusinessInterface,etier.business.common.BaseBI
{
	/// <summary>
	/// Raised only by ProcessException; any handler added by a caller receives the same errors as
	/// the logging handler.
	/// </summary>
	public event etier.business.BusinessErrorEventHandler FireBusinessError;
	public DefaultInsuranceBO():base()
	{
		// Subscribing here gives the event a handler from construction onward, so invoking it in
		// ProcessException does not hit a null delegate.
		this.FireBusinessError+=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
	}
	protected void ProcessException(string strOperateInfo,string strErrMsg)
	{
		// The event args take the error message first and the operation text second, the reverse
		// of this method's parameter order.
		FireBusinessError(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
	}
	protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
	{
		// Only the error message is logged; the operation text carried in the args is not written.
		etier.business.Log.AddLog(e.ErrMsg);
	}
	#region 类成员
	//{{AFX_DATA(TDefaultInsurance)
 	private string insuranceid; //保险编号
	/// <summary>
	/// Every column value, numeric ones included, is held as a string, and Insert and Update treat
	/// null and blank differently for several of these fields.
	/// </summary>
	private string insurancename; //保险名称
	private string periods; //投保周期
	private string defaultamount; //默认投保金额
	private string personalrate; //个人支付比例(%)
	private string personalamount; //个人支付金额
	private string companyrate; //公司支付比例(%)
	private string companyamount; //公司支付金额
	private string description; //备注
	//}}AFX_DATA
	//}}
	private string newid;
	/// <summary>
	/// Defaults to true, so QueryByCondition sets the captions unless a caller turns this off.
	/// </summary>
	private bool bChinese=true;
	
	public string INSURANCEID //保险编号
	{
		get{return insuranceid;}
		set{insuranceid=value;}
	}
	public string INSURANCENAME //保险名称
	{
		get{return insurancename;}
		set{insurancename=value;}
	}
	public string PERIODS //投保周期
	{
		get{return periods;}
		set{periods=value;}
	}
	public string DEFAULTAMOUNT //默认投保金额
	{
		get{return defaultamount;}
		set{defaultamount=value;}
	}
	public string PERSONALRATE //个人支付比例(%)
	{
		get{return personalrate;}
		set{personalrate=value;}
	}
	public string PERSONALAMOUNT //个人支付金额
	{
		get{return personalamount;}
		set{personalamount=value;}
	}
	public string COMPANYRATE //公司支付比例(%)
	{
		get{return companyrate;}
		set{companyrate=value;}
	}
	public string COMPANYAMOUNT //公司支付金额
	{
		get{return companyamount;}
		set{companyamount=value;}
	}
	public string DESCRIPTION //备注
	{
		get{return description;}
		set{description=value;}
	}

	public bool IsShowChineseColumnName
	{
		get{return bChinese;}
		set{bChinese=value;}
	}



	
	/// <summary>
	/// Reads and writes the same field as INSURANCEID; UpdateRows sets it before calling Delete.
	/// </summary>
	public string IDValue 
	{
		get{return insuranceid;}
		set{insuranceid=value;}
	}	




	/// <summary>
	/// 新ID
	/// </summary>
	public virtual string NewID 
	{
		get
		{
			// A value set through the setter is handed out once and then cleared. For example,
			// after NewID="A01" the first read returns "A01" and the next read fetches a fresh id
			// from the database.
			if(newid!=null)
			{
				string sID=newid;
				newid=null;
				return sID;
			}
			else	
				return etier.db.DBAccessFactory.GetDBAccess().GetNewId("t_insurance");
		}
		set
		{
			newid=value;
		}
	}
	
 

	/// <summary>
	/// 本类检索函数(返回数据集)
	/// </summary>
	public virtual System.Data.DataView QueryByCondition(string strWhere)
	{
		// Stays null if the query throws, because errors are reported through the event rather
		// than rethrown.
		System.Data.DataView dv=null;
		try
		{  
			string sqlWhat="SELECT insuranceid,insurancename,periods,"
          +"defaultamount,personalrate,personalamount,companyrate,"
          +"companyamount,description"          +" FROM t_insurance";
			// A null or empty condition selects all rows; otherwise the text is appended as-is
			// after WHERE.
			if(strWhere!=null && strWhere.Length!=0)
			{
              sqlWhat+=" WHERE "+strWhere;
			}

			dv=etier.db.DBAccessFactory.GetDBAccess().QueryDataView(sqlWhat,"t_insurance");
	

			// Only the captions change; the column names stay the same, so code that indexes
			// columns by name keeps working.
			if(IsShowChineseColumnName)
			{
				dv.Table.Columns["insuranceid"].Caption="保险编号";
				dv.Table.Columns["insurancename"].Caption="保险名称";
				dv.Table.Columns["periods"].Caption="投保周期";
				dv.Table.Columns["defaultamount"].Caption="默认投保金额";
				dv.Table.Columns["personalrate"].Caption="个人支付比例(%)";
				dv.Table.Columns["personalamount"].Caption="个人支付金额";
				dv.Table.Columns["companyrate"].Caption="公司支付比例(%)";
				dv.Table.Columns["companyamount"].Caption="公司支付金额";
				dv.Table.Columns["description"].Caption="备注";
			}
			
		}
		catch(System.Exception e)
		{
			ProcessException("检索数据集失败",e.Message);
		}
		return dv;
	}

	/// <summary>
	/// 本类检索函数(返回本对象)
	/// </summary>
	public virtual bool Retrieve()
	{
		bool bReturn=false;
		try
		{
			string sqlWhat="SELECT insuranceid,insurancename,periods,"
          +"defaultamount,personalrate,personalamount,companyrate,"
          +"companyamount,description"          +" FROM t_insurance WHERE insuranceid='"+etier.util.StringConvert.ToSqlString(INSURANCEID)+"'";
			// The returned array follows the SELECT list, so indices 0 to 8 map to the nine
			// columns in that order.
			object[] ob=etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(sqlWhat);
			// When no row comes back, the properties keep their previous values and the method
			// returns false.
			if(ob!=null)
			{
			
				INSURANCEID=ob[0].ToString();
				INSURANCENAME=ob[1].ToString();
				PERIODS=ob[2].ToString();
				DEFAULTAMOUNT=ob[3].ToString();
				PERSONALRATE=ob[4].ToString();
				PERSONALAMOUNT=ob[5].ToString();
				COMPANYRATE=ob[6].ToString();
				COMPANYAMOUNT=ob[7].ToString();
				DESCRIPTION=ob[8].ToString();
			
				bReturn=true;
			}
		}
		catch(System.Exception e)
		{
			ProcessException("检索单条记录失败",e.Message);
		}
		return bReturn;
	}


	/// <summary>
	/// 获取本类的指定条件的记录数
	/// </summary>		
	public virtual int GetCountByCondition(string strWhere)
	{
		try
		{
			// Returns -1 when the query fails or yields no row, which keeps those cases apart from
			// a real count of 0.
			string sqlWhat="SELECT COUNT(*) FROM t_insurance";
			if(strWhere!=null && strWhere.Length!=0)
			{
				sqlWhat+=" WHERE "+strWhere;
			}
			object[] ob=etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(sqlWhat);
			if(ob!=null)
			{
				return System.Convert.ToInt32(ob[0].ToString());
			}
		}
		catch(System.Exception e)
		{
			ProcessException("根据条件删除记录失败",e.Message);
		}
		return -1;
	}




	/// <summary>
	/// 本类删除函数
	/// </summary>
	public virtual bool Delete()
	{
		bool bReturn=false;
		// A null or empty id returns false without touching the database.
		if(INSURANCEID!=null && INSURANCEID.Length!=0)
		{
			try
			{
				string strSql = "DELETE FROM t_insurance WHERE insuranceid='"+etier.util.StringConvert.ToSqlString(INSURANCEID)+"'";
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				// True means the statement ran, whether or not any row matched the id.
				bReturn=true;
			}
			catch(System.Exception e)
			{
				ProcessException("删除记录失败",e.Message);
			}
		}
		return bReturn;
	}
	
	/// <summary>
	/// 本类条件删除函数
	/// </summary>
	public virtual bool DeleteByCondition(string strWhere)
	{
		bool bReturn=false;	
		try
		{
			string strSql = "DELETE FROM t_insurance";
			// With a null or empty condition the statement has no WHERE clause and removes every
			// row of t_insurance.
			if(strWhere!=null && strWhere.Length!=0)
			{
				strSql+=" WHERE "+strWhere;
			}
			etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
			bReturn=true;
		}
		catch(System.Exception e)
		{
			ProcessException("根据条件删除记录失败",e.Message);
		}
		
		return bReturn;
	}
	
	/// <summary>	
	/// 本类更新函数，注意：INSURANCEID必须为主键才能正常运行
	/// </summary>
	public virtual bool Update()
	{
		bool bReturn=false;
		// A non-blank id leads to an UPDATE keyed on that id; a blank id falls through to Insert,
		// which assigns a new id.
		if(INSURANCEID!=null && INSURANCEID.Trim().Length!=0)
		{
			string strSql = "UPDATE t_insurance SET ";

		if(INSURANCEID!=null && INSURANCEID.Trim().Length!=0)
			{
				// The SET list starts by assigning insuranceid to itself, so every later clause
				// can begin with a comma.
				strSql+="insuranceid='"+etier.util.StringConvert.ToSqlString(INSURANCEID)+"'";
			}
			// Name, periods and description are written whenever they are non-null, so "" clears
			// them. The amount and rate fields are skipped when blank, so PERSONALRATE="" leaves
			// the stored rate unchanged.
			if(INSURANCENAME!=null)
			{
			   strSql+=",";
				strSql+="insurancename='"+etier.util.StringConvert.ToSqlString(INSURANCENAME)+"'";
			}
			if(PERIODS!=null)
			{
			   strSql+=",";
				strSql+="periods='"+etier.util.StringConvert.ToSqlString(PERIODS)+"'";
			}
			if(DEFAULTAMOUNT!=null && DEFAULTAMOUNT.Trim().Length!=0)
			{
			   strSql+=",";
				strSql+="defaultamount='"+etier.util.StringConvert.ToSqlString(DEFAULTAMOUNT)+"'";
			}
			if(PERSONALRATE!=null && PERSONALRATE.Trim().Length!=0)
			{
			   strSql+=",";
				strSql+="personalrate='"+etier.util.StringConvert.ToSqlString(PERSONALRATE)+"'";
			}
			if(PERSONALAMOUNT!=null && PERSONALAMOUNT.Trim().Length!=0)
			{
			   strSql+=",";
				strSql+="personalamount='"+etier.util.StringConvert.ToSqlString(PERSONALAMOUNT)+"'";
			}
			if(COMPANYRATE!=null && COMPANYRATE.Trim().Length!=0)
			{
			   strSql+=",";
				strSql+="companyrate='"+etier.util.StringConvert.ToSqlString(COMPANYRATE)+"'";
			}
			if(COMPANYAMOUNT!=null && COMPANYAMOUNT.Trim().Length!=0)
			{
			   strSql+=",";
				strSql+="companyamount='"+etier.util.StringConvert.ToSqlString(COMPANYAMOUNT)+"'";
			}
			if(DESCRIPTION!=null)
			{
			   strSql+=",";
				strSql+="description='"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			strSql+=" WHERE insuranceid='"+etier.util.StringConvert.ToSqlString(INSURANCEID)+"'";
			try
			{

				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bReturn=true;
			}
			catch(System.Exception e)
			{
				ProcessException("更新记录失败",e.Message);
			}
		}
		else
		{
			bReturn=Insert();
		}
		return bReturn;
	}

	/// <summary>	
	/// 本类批量更新函数
	/// </summary>
	public virtual bool UpdateRows(System.Data.DataView dv)
	{   
		bool bReturn=false;
		try
		{
			System.Collections.ArrayList arr=new System.Collections.ArrayList();
			int i;
			// Only columns that appear both in InsuranceEnColumn.Columns and in the view's table
			// take part, and their order here sets the column order in each statement.
			for(i=0;i<InsuranceEnColumn.Columns.Length;i++)
			{
				if(dv.Table.Columns[InsuranceEnColumn.Columns[i]]!=null)
					arr.Add(InsuranceEnColumn.Columns[i]);
			}
			string strSql;
			// From here on, the batch is either committed after the delete pass or rolled back in
			// the catch block.
			etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();

			// 处理修改
			dv.RowStateFilter=System.Data.DataViewRowState.ModifiedCurrent;
			for(i=0;i<dv.Count;i++)
			{
				// Modified rows with a blank id are skipped in this pass.
				if(dv[i]["insuranceid"].ToString().Trim().Length!=0)
				{
					strSql="UPDATE t_insurance SET ";
					for(int j=0;j<arr.Count;j++)
					{
						if(j>0)
							strSql+=",";
						// A cell that is blank after trimming is written as SQL null; otherwise
						// the trimmed text is quoted. The insert passes below quote the untrimmed
						// text.
						if(dv[i][arr[j].ToString()].ToString().Trim().Length==0)
							strSql+=arr[j]+"=null";
						else
						strSql+=arr[j]+"='"+etier.util.StringConvert.ToSqlString(dv[i][arr[j].ToString()].ToString().Trim())+"'";
					}
					// The WHERE clause uses the row's current id, so an edited key is matched by
					// its new value.
					strSql+=" WHERE insuranceid='"+etier.util.StringConvert.ToSqlString(dv[i]["insuranceid"].ToString())+"'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
			}
			// 处理新增
			dv.RowStateFilter=System.Data.DataViewRowState.Added;
			for(i=0;i<dv.Count;i++)
			{
				strSql="INSERT INTO t_insurance (";
				int j;
				for(j=0;j<arr.Count;j++)
				{
					if(j>0)
						strSql+=",";
					strSql+=arr[j];
				}
				// 带入主键
				strSql+=") VALUES (";

				// A missing id is filled from NewID and written back into the row, so the caller
				// sees the generated key. The check here does not trim.
				if(dv[i]["insuranceid"].ToString().Length==0)
					dv[i]["insuranceid"]=NewID;
				for(j=0;j<arr.Count;j++)
				{
					if(j>0)
						strSql+=",";
					if(dv[i][arr[j].ToString()].ToString().Trim().Length==0)
						strSql+="null";
					else
					strSql+="'"+etier.util.StringConvert.ToSqlString(dv[i][arr[j].ToString()].ToString())+"'";
				}
				strSql+=")";
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
			}

			// 处理删除
			dv.RowStateFilter=System.Data.DataViewRowState.Deleted;
			for(i=0;i<dv.Count;i++)
			{
				// Delete reports failure by returning false rather than throwing, so this line
				// turns it into an exception that rolls back the whole batch.
				IDValue=dv[i]["insuranceid"].ToString();
				if(!Delete()) throw new System.Exception("删除记录失败");
			}
			etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
			// Accepting changes only after the commit clears the row states so the same edits are
			// not sent again. On failure they stay pending.
			dv.Table.AcceptChanges();
			bReturn=true;
		}
		catch(System.Exception e)
		{
			etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
			ProcessException("更新多条记录失败",e.Message);
		}
		// Runs on success and on failure, so the view goes back to showing current rows either
		// way.
		dv.RowStateFilter=System.Data.DataViewRowState.CurrentRows;

		return bReturn;
	}

	/// <summary>
	/// 本类插入函数
	/// </summary>
	public virtual bool Insert()
	{
		bool bReturn=false;
		// Any INSURANCEID set before the call is replaced. To insert a chosen key, set it through
		// the NewID setter first.
		INSURANCEID=NewID;
		string strSql = "INSERT INTO t_insurance(";
		string tmpSql=") VALUES (";
		if(INSURANCEID!=null && INSURANCEID.Trim().Length!=0)
		{
			strSql+="insuranceid";
			tmpSql+="'"+etier.util.StringConvert.ToSqlString(INSURANCEID)+"'";
		}
		// Uses the same null-versus-blank rules as Update: name, periods and description go in
		// when non-null, and the other fields only when non-blank.
		if(INSURANCENAME!=null)
		{
			strSql+=",";
			tmpSql+=",";
			strSql+="insurancename";
			tmpSql+="'"+etier.util.StringConvert.ToSqlString(INSURANCENAME)+"'";
		}
		if(PERIODS!=null)
		{
			strSql+=",";
			tmpSql+=",";
			strSql+="periods";
			tmpSql+="'"+etier.util.StringConvert.ToSqlString(PERIODS)+"'";
		}
		if(DEFAULTAMOUNT!=null && DEFAULTAMOUNT.Trim().Length!=0)
		{
			strSql+=",";
			tmpSql+=",";
			strSql+="defaultamount";
			tmpSql+="'"+etier.util.StringConvert.ToSqlString(DEFAULTAMOUNT)+"'";
		}
		if(PERSONALRATE!=null && PERSONALRATE.Trim().Length!=0)
		{
			strSql+=",";
			tmpSql+=",";
			strSql+="personalrate";
			tmpSql+="'"+etier.util.StringConvert.ToSqlString(PERSONALRATE)+"'";
		}
		if(PERSONALAMOUNT!=null && PERSONALAMOUNT.Trim().Length!=0)
		{
			strSql+=",";
			tmpSql+=",";
			strSql+="personalamount";
			tmpSql+="'"+etier.util.StringConvert.ToSqlString(PERSONALAMOUNT)+"'";
		}
		if(COMPANYRATE!=null && COMPANYRATE.Trim().Length!=0)
		{
			strSql+=",";
			tmpSql+=",";
			strSql+="companyrate";
			tmpSql+="'"+etier.util.StringConvert.ToSqlString(COMPANYRATE)+"'";
		}
		if(COMPANYAMOUNT!=null && COMPANYAMOUNT.Trim().Length!=0)
		{
			strSql+=",";
			tmpSql+=",";
			strSql+="companyamount";
			tmpSql+="'"+etier.util.StringConvert.ToSqlString(COMPANYAMOUNT)+"'";
		}
		if(DESCRIPTION!=null)
		{
			strSql+=",";
			tmpSql+=",";
			strSql+="description";
			tmpSql+="'"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";
		}	

		// The column list and the value list are joined into one statement here.
		strSql+=tmpSql+")";
		try
		{

			etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
			bReturn=true;
		}
		catch(System.Exception e)
		{
			ProcessException("插入记录失败",e.Message);
		}
		return bReturn;
	
	}


	/// <summary>	
	/// 本类批量插入函数
	/// </summary>
	public virtual bool InsertRows(System.Data.DataView dv)
	{   
		bool bReturn=false;
		try
		{

			System.Collections.ArrayList arr=new System.Collections.ArrayList();
			int i;
			for(i=0;i<InsuranceEnColumn.Columns.Length;i++)
			{
				if(dv.Table.Columns[InsuranceEnColumn.Columns[i]]!=null)
					arr.Add(InsuranceEnColumn.Columns[i]);
			}

			etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
			string strSql;
			// Every row visible under the view's current filter is inserted, whatever its row
			// state.
			for(i=0;i<dv.Count;i++)
			{
				strSql="INSERT INTO t_insurance (";
				
				int j;
				for(j=0;j<arr.Count;j++)
				{
					if(j>0)
						strSql+=",";
					strSql+=arr[j];
				}
				// 带入主键
				strSql+=") VALUES (";

				// A row with a null or empty id gets a NewID value written back before its values
				// are added.
				if(dv[i]["insuranceid"]==null || dv[i]["insuranceid"].ToString().Length==0)
					dv[i]["insuranceid"]=NewID;
				for(j=0;j<arr.Count;j++)
				{
					if(j>0)
						strSql+=",";
					if(dv[i][arr[j].ToString()].ToString().Trim().Length==0)
						strSql+="null";
					else
						strSql+="'"+etier.util.StringConvert.ToSqlString(dv[i][arr[j].ToString()].ToString())+"'";
				}
				strSql+=")";
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
			}
			etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
			// After the commit the inserted rows are marked unchanged, so a later UpdateRows call
			// on the same view does not insert them again.
			dv.Table.AcceptChanges();
			bReturn=true;
		}
		catch(System.Exception e)
		{
			etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
			ProcessException("新增多条记录失败",e.Message);
		}
		return bReturn;
	}

	//}}

	#endregion



}
//}}BOManagerEdit
}
