/*
 * Maps one row of table s_biobject onto this object's string fields and moves data between those
 * fields, or a bound DataView, and the database. It builds SQL text and runs it through the object
 * returned by DBAccessFactory.GetDBAccess(). Retrieve, Update, Insert and Delete key on
 * BIOBJECTID. QueryByCondition, GetCountByCondition and DeleteByCondition take a raw WHERE
 * fragment. UpdateRows and InsertRows walk a DataView inside one transaction. Each method catches
 * exceptions and passes them to ProcessException, which raises FireBusinessError, and returns
 * null, false or -1 instead of rethrowing.
 */
using System;
using System.Collections;
using System.Data;
using etier.business.bi ;
using etier.util;
using etier.db;

namespace etier.business.bo {

///<summary>
///此类对于数据库表:s_biobject映射为DefaultBIObjectBO
///</summary>
public class DefaultBIObjectBO: DefaultBIObjectBI,BusinessInterface
{
#region 成员定义
private String biobjectid;
private String systemid;
private String moduleid;
private String biobjectname;
private String chinesename;
private String biobjecttype;
private String description;
private String builddate;
private String changedate;
private String manager;
private String newid;
/// <summary>
/// Backing delegate for FireBusinessError. ProcessException invokes it directly, so it must keep at
/// least one handler; the constructor's OnFireBusinessError is that handler unless a caller removes
/// it.
/// </summary>
private BusinessErrorEventHandler businessErrorHandler;

#endregion
//business bean事件扩展点
public event BusinessErrorEventHandler FireBusinessError
{
	add{businessErrorHandler += value;}
	remove{businessErrorHandler -= value;}
}

	//标识是否显示列的中文名称
	private Boolean bChinese = true;

#region 构造函数

	///<summary>
	///无参的构造函数
	///</summary>	
	public DefaultBIObjectBO()
	{
	    //业务异常接收者处理
         businessErrorHandler += new BusinessErrorEventHandler(this.OnFireBusinessError);
	}


#endregion

#region 业务异常处理
  /// <summary>
  /// Sends the error to every subscribed handler. BusinessErrorEventArgs receives the error message
  /// first and the operation label second, which is the reverse of this method's parameter order.
  /// </summary>
  protected void ProcessException(String strOperateInfo, String strErrMsg)
  {
    businessErrorHandler.Invoke(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
  }
  /// <summary>
  /// The default handler logs only ErrMsg, so the operation label passed to ProcessException does
  /// not reach the log.
  /// </summary>
  protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e)
  {
    //把业务层异常信息记入log文件    
    Log.AddLog( e.ErrMsg);
  }
#endregion

#region 属性定义
	///<summary>
	///属性对应于数据库字段:s_biobject.biobjectid
	///</summary>
	public String BIOBJECTID
	{
		get{return biobjectid;}
		set{biobjectid=value;}
	}
	///<summary>
	///属性对应于数据库字段:s_biobject.systemid
	///</summary>
	public String SYSTEMID
	{
		get{return systemid;}
		set{systemid=value;}
	}
	///<summary>
	///属性对应于数据库字段:s_biobject.moduleid
	///</summary>
	public String MODULEID
	{
		get{return moduleid;}
		set{moduleid=value;}
	}
	///<summary>
	///属性对应于数据库字段:s_biobject.biobjectname
	///</summary>
	public String BIOBJECTNAME
	{
		get{return biobjectname;}
		set{biobjectname=value;}
	}
	///<summary>
	///属性对应于数据库字段:s_biobject.chinesename
	///</summary>
	public String CHINESENAME
	{
		get{return chinesename;}
		set{chinesename=value;}
	}
	///<summary>
	///属性对应于数据库字段:s_biobject.biobjecttype
	///</summary>
	public String BIOBJECTTYPE
	{
		get{return biobjecttype;}
		set{biobjecttype=value;}
	}
	///<summary>
	///属性对应于数据库字段:s_biobject.description
	///</summary>
	public String DESCRIPTION
	{
		get{return description;}
		set{description=value;}
	}
	///<summary>
	///属性对应于数据库字段:s_biobject.builddate
	///</summary>
	public String BUILDDATE
	{
		get{return builddate;}
		set{builddate=value;}
	}
	///<summary>
	///属性对应于数据库字段:s_biobject.changedate
	///</summary>
	public String CHANGEDATE
	{
		get{return changedate;}
		set{changedate=value;}
	}
	///<summary>
	///属性对应于数据库字段:s_biobject.manager
	///</summary>
	public String MANAGER
	{
		get{return manager;}
		set{manager=value;}
	}

	///<summary>
	///标识是否显式列的中文名称
	///</summary>
	public bool IsShowChineseColumnName
	{
		// Read only by QueryByCondition, and true by default. Turning it off leaves the captions
		// as the raw column names.
		get{return bChinese;}
		set{bChinese=value;}
	}

	///<summary>
	///识别值，该属性可由客户端直接设置，此时，客户端可不设置表中各具体字段的值。
	///此属性主要用来获取查询条件，供查询函数调用
	///例如：string sql="select * from tb_A where id="+biobject.IDValue;
	///	 注此时必须设置biobject.IDValue="123";	
	///界面上可使用此属性查询特定的实体记录
	///</summary>
	public String IDValue
	{
		// Alias for BIOBJECTID. UpdateRows sets the key through it before calling Delete, so it
		// changes this object's own key.
		get {return BIOBJECTID;}
		set {BIOBJECTID=value;}
	}	
 
	///<summary>
	///新ID	
	///</summary>
	public virtual String NewID
	{
		// With no value set, each read asks the database for a fresh id for s_biobject. A value
		// that was set is returned once and then cleared: after NewID = "X1", the first read gives
		// "X1" and the second gives a generated id.
		get
		{
		    if (newid == null)
			  return DBAccessFactory.GetDBAccess().GetNewId("s_biobject");
		    String newstr = newid;
		    newid = null;
		    return newstr;
		}
		set
		{
		  newid = value;
		}
	}	
#endregion


#region 对于biobject类基本方法的定义
	///<summary>
	///检索用于绑定页面数据视图控件的数据集s_biobject所有字段
	///</summary>
	///<param="strWhere">数据过滤条件</param>
	///<returns>如发生异常，异常信息通过返回的数据集的extendedProperty["ErrorMsg"]传出</returns>
	public virtual DataView QueryByCondition(String strWhere)
	{
		// Stays null if the query throws, so callers get null rather than a DataView when an error
		// occurs.
		DataView dv=null;
		try
		{
			String strSql="SELECT biobjectid,systemid,moduleid,biobjectname,chinesename,biobjecttype,description,builddate,changedate,manager FROM s_biobject";
		
			// A null or empty condition selects the whole table. Any other value is appended
			// verbatim after WHERE, so the caller writes the full condition syntax.
			if(strWhere!=null && strWhere.Length!=0)
			{
				strSql += " WHERE " + strWhere;
			}
            dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"s_biobject");
            // Only Caption changes; the column names stay the same, and UpdateRows and InsertRows
            // look columns up by those names.
            if (IsShowChineseColumnName)
            {
                dv.Table.Columns["biobjectid"].Caption = "业务对象编号";
                dv.Table.Columns["systemid"].Caption = "系统编号";
                dv.Table.Columns["moduleid"].Caption = "模块编号";
                dv.Table.Columns["biobjectname"].Caption = "业务对象名称";
                dv.Table.Columns["chinesename"].Caption = "中文名称";
                dv.Table.Columns["biobjecttype"].Caption = "业务对象类型";
                dv.Table.Columns["description"].Caption = "备注";
                dv.Table.Columns["builddate"].Caption = "创建日期";
                dv.Table.Columns["changedate"].Caption = "最后修改日期";
                dv.Table.Columns["manager"].Caption = "管理员";
            }
            
             
		}
		catch(Exception e)
		{
	  		ProcessException("检索数据集失败",e.Message);
		}
		return dv;
	}
	///<summary>
	///检索biobject成员描述的记录
	///</summary>
	///<returns>如发生异常，异常信息通过该数据集的extendedProperty["ErrorMsg"]传出</returns>
	public virtual Boolean Retrieve()
	{
	  Boolean bRetrieve=false; 
	  try
	  { 
		// A null BIOBJECTID is queried as an empty string, so no exception is thrown for it; the
		// query simply finds no record or a blank-keyed one.
		String strSql="SELECT biobjectid,systemid,moduleid,biobjectname,chinesename,biobjecttype,description,builddate,changedate,manager FROM s_biobject WHERE "+
		"biobjectid='"+StringConvert.ToSqlString(BIOBJECTID ?? "")+"'";
		Object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
		// The indexes 0 to 9 follow the SELECT column order, so both lists must change together.
		// When there is no record, the fields keep their old values and false is returned.
		if(objs!=null){
	        BIOBJECTID=objs[0].ToString();
	        SYSTEMID=objs[1].ToString();
	        MODULEID=objs[2].ToString();
	        BIOBJECTNAME=objs[3].ToString();
	        CHINESENAME=objs[4].ToString();
	        BIOBJECTTYPE=objs[5].ToString();
	        DESCRIPTION=objs[6].ToString();
	        BUILDDATE=objs[7].ToString();
	        CHANGEDATE=objs[8].ToString();
	        MANAGER=objs[9].ToString();
	        bRetrieve=true;
		}
	  }
	  catch(Exception e)
	  {
	  		ProcessException("检索单条记录失败",e.Message);
	  }
	  return bRetrieve;
	}

	///<summary>
	///根据WHERE条件，得到记录数
	///</summary>
	///<param="strWhere">String 类型 数据过滤条件</param>
	///<returns>需要数据的记录数</returns>
	public virtual int GetCountByCondition(String strWhere)
	{
	  try
	  {
		String strSql="SELECT COUNT(*) FROM s_biobject";
		if(strWhere!=null && strWhere.Length!=0)
		{
		  strSql=strSql+" WHERE "+strWhere;
		}
		  Object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
		  if(objs!=null){
		    // COUNT(*) comes back as the first value of the single row. -1 means no row or an
		    // error, never a real count.
		    return Convert.ToInt32(objs[0].ToString());
		  }
	  }
	  catch(Exception e)
	  {
	  		ProcessException("根据条件删除记录失败",e.Message);
	  }
	  return -1;
	}

	///<summary>
	///删除biobject成员描述的记录
	///</summary>
	///<returns>如果成功执行了删除操作，则返回true，否则返回false</returns>
	public virtual Boolean Delete()
	{
	 Boolean bDelete=false;
	 // A null or empty key makes this return false without touching the database and without
	 // raising an error. UpdateRows relies on that by checking IDValue's length itself.
	 if(BIOBJECTID!=null && BIOBJECTID.Length!=0)
	 {
	  try
	  {
		String strSql="DELETE FROM s_biobject WHERE biobjectid='"+StringConvert.ToSqlString(BIOBJECTID)+"'";
	
		DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
        bDelete=true;
	  }
	  catch(Exception e)
	  {
	  		ProcessException("删除记录失败",e.Message);
	  }
	 }
	 return bDelete;
	}
	///<summary>
	///根据WHERE条件删除符合条件的记录
	///</summary>
	///<param="strWhere">String 数据过滤条件</param>
	///<returns>如果成功执行了删除操作，则返回true，否则返回false</returns>
	public virtual Boolean DeleteByCondition(String strWhere)
	{
	  Boolean bDelete=false;
	  try
	  {
		String strSql="DELETE FROM s_biobject";
		// With a null or empty condition, the statement deletes every row in s_biobject.
		if(strWhere!=null && strWhere.Length!=0)
		{
		  strSql=strSql+" WHERE "+strWhere;
		}
		DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
        bDelete=true;
	  }
	  catch(Exception e)
	  {
	  		ProcessException("根据条件删除记录失败",e.Message);
	  }
	 return bDelete;
	}

	///<summary>
	///更新biobject成员描述的记录
    ///注意:修改时将用主键作为条件,在DataSet表中不需要设主键.
	///</summary>
	///<returns>如果成功执行了更新操作，则返回true，否则返回false</returns>
	public virtual Boolean Update()
	{
	  Boolean bUpdate=false;	  
	  // A key that is null or only whitespace sends the call to Insert, which replaces BIOBJECTID
	  // with NewID.
	  if(BIOBJECTID!=null && BIOBJECTID.Trim().Length!=0)
	  {
		String strSql="UPDATE s_biobject SET ";
		if(BIOBJECTID!=null){
			// The key is always written first, so each later column can prepend its comma. Null
			// fields are left out and keep their database values, while empty strings are written
			// as empty strings.
			strSql = strSql + "biobjectid='"+StringConvert.ToSqlString(BIOBJECTID)+"'";
		}
		if(SYSTEMID!=null){
			strSql=strSql+",";
			strSql = strSql + "systemid='"+StringConvert.ToSqlString(SYSTEMID)+"'";
		}
		if(MODULEID!=null){
			strSql=strSql+",";
			strSql = strSql + "moduleid='"+StringConvert.ToSqlString(MODULEID)+"'";
		}
		if(BIOBJECTNAME!=null){
			strSql=strSql+",";
			strSql = strSql + "biobjectname='"+StringConvert.ToSqlString(BIOBJECTNAME)+"'";
		}
		if(CHINESENAME!=null){
			strSql=strSql+",";
			strSql = strSql + "chinesename='"+StringConvert.ToSqlString(CHINESENAME)+"'";
		}
		if(BIOBJECTTYPE!=null){
			strSql=strSql+",";
			strSql = strSql + "biobjecttype='"+StringConvert.ToSqlString(BIOBJECTTYPE)+"'";
		}
		if(DESCRIPTION!=null){
			strSql=strSql+",";
			strSql = strSql + "description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
		}
		if(BUILDDATE!=null){
			strSql=strSql+",";
			strSql = strSql + "builddate='"+StringConvert.ToSqlString(BUILDDATE)+"'";
		}
		if(CHANGEDATE!=null){
			strSql=strSql+",";
			strSql = strSql + "changedate='"+StringConvert.ToSqlString(CHANGEDATE)+"'";
		}
		if(MANAGER!=null){
			strSql=strSql+",";
			strSql = strSql + "manager='"+StringConvert.ToSqlString(MANAGER)+"'";
		}
		// The same key appears in SET and WHERE, so the row's key itself never changes here.
		strSql=strSql+" WHERE "+"biobjectid='"+StringConvert.ToSqlString(BIOBJECTID)+"'";
		try
		{
		  DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
          bUpdate=true;
		}
		catch(Exception e)
		{
	  		ProcessException("更新记录失败",e.Message);
		}
	}else{
	  // 主键不存在时，插入记录
      bUpdate=Insert();
    }
	return bUpdate;
	}

	///<summary>
	///更新传入的DataView
	///</summary>
	///<returns>如果成功执行了更新操作，则返回true，否则返回false</returns>
	public virtual Boolean UpdateRows(DataView dv)
	{
	  Boolean bUpdate=false;
	
	  try
	  {
		ArrayList columns = new ArrayList();
		// Keeps only those names from BIObjectEnColumn.Columns that exist in the view's table, in
		// that array's order. The same list drives both the SET lists and the INSERT column lists.
		for (int j = 0; j < BIObjectEnColumn.Columns.Length; j++)
		{
			if(dv.Table.Columns[BIObjectEnColumn.Columns[j]]!=null)
			{
				columns.Add(BIObjectEnColumn.Columns[j]);
			}
		}

		// All three phases share one transaction. It is committed only after every statement
		// succeeds; otherwise the catch ends it with false.
		DBAccessFactory.GetDBAccess().BeginTransaction();
		//处理修改的记录
		dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
		for(int i = 0;i < dv.Count ;i ++)
		{
		  // Modified rows whose key is blank produce no statement.
		  if(dv[i]["biobjectid"].ToString().Trim().Length!=0)
		  {
			String strSql="UPDATE s_biobject SET ";
			for(int j=0;j<columns.Count; j++)
			{
				if(j>0)
				{
					strSql+= ",";
				}
				// Blank or whitespace values become SQL null; other values are trimmed before
				// quoting.
				if(dv[i][columns[j].ToString()].ToString().Trim().Length==0){
					strSql=strSql+columns[j]+"=null";
				}else{
					strSql = strSql +columns[j]+ "='"+StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString().Trim())+"'";
				}
			}
			strSql=strSql+" WHERE "+"biobjectid='"+StringConvert.ToSqlString(dv[i]["biobjectid"].ToString())+"'";
			DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
		  }
		}
		//处理新增的记录
		dv.RowStateFilter=DataViewRowState.Added;
		for(int i = 0;i < dv.Count ;i++)
		{
			String strSql="INSERT INTO s_biobject (";
			for(int j=0;j<columns.Count; j++)
			{
				if(j>0)
				{
					strSql+= ",";
				}
				strSql+= columns[j];
			}
			strSql+=") VALUES (";
                // A blank key is filled from NewID and written back into the row, so the caller's
                // view holds the generated id afterwards.
                if(dv[i]["biobjectid"].ToString().Length==0)
                {
                  dv[i]["biobjectid"] = NewID;
                }
			for(int j=0;j<columns.Count; j++)
			{
				if(j>0)
				{
					strSql+= ",";
				}
				if(dv[i][columns[j].ToString()].ToString().Trim().Length==0){
					strSql=strSql+"null";
				}else{
					// The blank test trims, but the stored value is written untrimmed.
					strSql = strSql +"'"+StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString())+"'";
				}
					
			}
			strSql=strSql+")";
			DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
		}
		//处理删除的记录
		dv.RowStateFilter=DataViewRowState.Deleted;
		for(int i = 0;i < dv.Count ;i ++)
		{
			// For rows in the Deleted state the view returns original values, so the key is still
			// readable here. Going through IDValue overwrites this object's BIOBJECTID.
			IDValue = dv[i]["biobjectid"].ToString();
            // Delete reports its own exception and returns false. Throwing here, for a non-blank
            // key, makes the catch below roll back and report a second time.
            if(!Delete() && IDValue.Length!=0) throw new Exception("删除记录失败");	
		}
		
		DBAccessFactory.GetDBAccess().EndTransaction(true);
		bUpdate=true;
	  }
	  catch(Exception e)
	  {
	    DBAccessFactory.GetDBAccess().EndTransaction(false);
	  	ProcessException("更新多条记录失败",e.Message);
	  }
		// The filter is reset to all changed rows whether or not the save worked. No AcceptChanges
		// is called, so the row states stay as they were.
		dv.RowStateFilter=
			DataViewRowState.Added
	    |DataViewRowState.ModifiedCurrent
	    |DataViewRowState.Deleted;
	  return bUpdate;
	}


	///<summary>
	///新增数据,把biobject成员描述的记录插入到数据库
	///</summary>	
	///<returns>如果成功执行了插入操作，则返回true，否则返回false</returns>
    public virtual Boolean Insert()
	{
	  Boolean bInsert=false;  
      // Any key the caller set is replaced: to insert with a chosen id, assign it to NewID first,
      // not to BIOBJECTID.
      BIOBJECTID=NewID;
      
	  String strSql="INSERT INTO s_biobject(";
	  String strSqlValue=") VALUES (";
	  // The key column is the first one listed and takes no leading comma; each later non-null
	  // field adds a comma to both the column list and the value list.
	  if(BIOBJECTID!=null){
	 	strSql=strSql+"biobjectid";
		strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(BIOBJECTID)+"'";
	  }
	  if(SYSTEMID!=null){
	    strSql=strSql+",";
	    strSqlValue=strSqlValue+",";
	 	strSql=strSql+"systemid";
		strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(SYSTEMID)+"'";
	  }
	  if(MODULEID!=null){
	    strSql=strSql+",";
	    strSqlValue=strSqlValue+",";
	 	strSql=strSql+"moduleid";
		strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(MODULEID)+"'";
	  }
	  if(BIOBJECTNAME!=null){
	    strSql=strSql+",";
	    strSqlValue=strSqlValue+",";
	 	strSql=strSql+"biobjectname";
		strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(BIOBJECTNAME)+"'";
	  }
	  if(CHINESENAME!=null){
	    strSql=strSql+",";
	    strSqlValue=strSqlValue+",";
	 	strSql=strSql+"chinesename";
		strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(CHINESENAME)+"'";
	  }
	  if(BIOBJECTTYPE!=null){
	    strSql=strSql+",";
	    strSqlValue=strSqlValue+",";
	 	strSql=strSql+"biobjecttype";
		strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(BIOBJECTTYPE)+"'";
	  }
	  if(DESCRIPTION!=null){
	    strSql=strSql+",";
	    strSqlValue=strSqlValue+",";
	 	strSql=strSql+"description";
		strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
	  }
	  if(BUILDDATE!=null){
	    strSql=strSql+",";
	    strSqlValue=strSqlValue+",";
	 	strSql=strSql+"builddate";
		strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(BUILDDATE)+"'";
	  }
	  if(CHANGEDATE!=null){
	    strSql=strSql+",";
	    strSqlValue=strSqlValue+",";
	 	strSql=strSql+"changedate";
		strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(CHANGEDATE)+"'";
	  }
	  if(MANAGER!=null){
	    strSql=strSql+",";
	    strSqlValue=strSqlValue+",";
	 	strSql=strSql+"manager";
		strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(MANAGER)+"'";
	  }
	  // Joins the column list and the value list into a single statement, for example INSERT INTO
	  // s_biobject(biobjectid,systemid) VALUES ('A','B').
	  strSql=strSql+strSqlValue+")";
		try
		{
		    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
            bInsert=true;
		}
		catch(Exception e)
		{
	  		ProcessException("插入记录失败",e.Message);
		}
	 return bInsert;
	}

	///<summary>
	///把传入的DataView插入到数据库
	///</summary>	
	///<returns>如果成功执行了插入操作，则返回true，否则返回false</returns>
	public virtual Boolean InsertRows(DataView dv)
	{
	  Boolean bInsert=false;
	
	  try
	  {
		ArrayList columns = new ArrayList();
		// Same column selection as UpdateRows, so only columns present in the view are inserted.
		for (int j = 0; j < BIObjectEnColumn.Columns.Length; j++)
		{
			if(dv.Table.Columns[BIObjectEnColumn.Columns[j]]!=null)
			{
				columns.Add(BIObjectEnColumn.Columns[j]);
			}
		}
		// Every row visible under the view's current RowStateFilter is inserted, whatever its row
		// state. All inserts commit together or roll back together.
		DBAccessFactory.GetDBAccess().BeginTransaction();
		//处理新增的记录
		for(int i = 0;i < dv.Count ;i++)
		{
			String strSql="INSERT INTO s_biobject (";
			for(int j=0;j<columns.Count; j++)
			{
				if(j>0)
				{
					strSql+= ",";
				}
				strSql+= columns[j];
			}
			strSql+=") VALUES (";
			// A null or empty key gets a NewID value, which is also stored back into the row.
			if(dv[i]["biobjectid"]==null || dv[i]["biobjectid"].ToString().Length==0)
			{
            	dv[i]["biobjectid"] = NewID;
        	}
			for(int j=0;j<columns.Count; j++)
			{
				if(j>0)
				{
					strSql+= ",";
				}
				if(dv[i][columns[j].ToString()].ToString().Trim().Length==0){
					strSql=strSql+"null";
				}else{
					strSql = strSql +"'"+StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString())+"'";
				}
					
			}
			strSql=strSql+")";
			DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
        }
        
		DBAccessFactory.GetDBAccess().EndTransaction(true);
		bInsert=true;
	  }
	  catch(Exception e)
	  {
	    DBAccessFactory.GetDBAccess().EndTransaction(false);
	  	ProcessException("新增多条记录失败",e.Message);
	  }
	  return bInsert;
	}

#endregion
}
}
