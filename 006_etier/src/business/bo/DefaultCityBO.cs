/*
 * Maps one row of table d_city, with the columns cityid and cityname, onto this object and moves
 * data between those fields, or a DataView, and the database. The methods build SQL text and run
 * it through DBAccessFactory.GetDBAccess(). Single-record methods key on CITYID, the condition
 * methods append a raw WHERE fragment, and UpdateRows and InsertRows run inside one transaction.
 * Errors are caught and raised through FireBusinessError, which logs them by default, and the
 * methods return null, false or -1 instead of rethrowing.
 */
using System;
using System.Collections;
using System.Data;
using etier.business.bi ;
using etier.util;
using etier.db;

namespace etier.business.bo {

///<summary>
///此类对于数据库表:d_city映射为DefaultCityBO
///</summary>
public class DefaultCityBO: DefaultCityBI,BusinessInterface
{
#region 成员定义
private String cityid;
private String cityname;
private String newid;
/// <summary>
/// Backing delegate for FireBusinessError. ProcessException invokes it directly, so it must keep at
/// least one handler, normally the one the constructor adds.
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
	public DefaultCityBO()
	{
	    //业务异常接收者处理
         businessErrorHandler += new BusinessErrorEventHandler(this.OnFireBusinessError);
	}


#endregion

#region 业务异常处理
  protected void ProcessException(String strOperateInfo, String strErrMsg)
  {
    // Forwards the error to every handler, with the error message first and the operation label
    // second.
    businessErrorHandler.Invoke(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
  }
  protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e)
  {
    //把业务层异常信息记入log文件    
    Log.AddLog( e.ErrMsg);
  }
#endregion

#region 属性定义
///<summary>
///属性对应于数据库字段:d_city.cityid
///</summary>
public String CITYID
{
	get{return cityid;}
	set{cityid=value;}
}
///<summary>
///属性对应于数据库字段:d_city.cityname
///</summary>
public String CITYNAME
{
	get{return cityname;}
	set{cityname=value;}
}
	///<summary>
	///标识是否显式列的中文名称
	///</summary>
	public bool IsShowChineseColumnName
	{
		// Checked only by QueryByCondition; when true, which is the default, the two columns get
		// Chinese captions.
		get{return bChinese;}
		set{bChinese=value;}
	}
	///<summary>
	///识别值，该属性可由客户端直接设置，此时，客户端可不设置表中各具体字段的值。
	///此属性主要用来获取查询条件，供查询函数调用
	///例如：string sql="select * from tb_A where id="+city.IDValue;
	///	 注此时必须设置city.IDValue="123";	
	///界面上可使用此属性查询特定的实体记录
	///</summary>
	public String IDValue
	{
		// Alias for CITYID. UpdateRows sets the key through it before calling Delete.
		get {return CITYID;}
		set {CITYID=value;}
	}	
 
	///<summary>
	///新ID	
	///</summary>
	public String NewID
	{
		get
		{
		    // With no value set, each read asks the database for a new d_city id. A value that was
		    // set is returned once and then cleared.
		    if (newid == null)
			  return DBAccessFactory.GetDBAccess().GetNewId("d_city");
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


#region 对于city类基本方法的定义
	///<summary>
	///检索用于绑定页面数据视图控件的数据集d_city所有字段
	///</summary>
	///<param="strWhere">数据过滤条件</param>
	///<returns>如发生异常，异常信息通过返回的数据集的extendedProperty["ErrorMsg"]传出</returns>
	public virtual DataView QueryByCondition(String strWhere)
	{
		DataView dv=null;
		try
		{
			String strSql="SELECT cityid,cityname FROM d_city";
		
			// A null or empty condition selects every city; otherwise the text is appended after
			// WHERE unchanged.
			if(strWhere!=null && strWhere.Length!=0)
			{
				strSql += " WHERE " + strWhere;
			}
            dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "d_city");
            if (IsShowChineseColumnName)
            {
                dv.Table.Columns["cityid"].Caption = "城市编号";
                dv.Table.Columns["cityname"].Caption = "城市名称";
            }
            
             
		}
		catch(Exception e)
		{
	  		ProcessException("检索数据集失败",e.Message);
		}
		return dv;
	}
	///<summary>
	///检索city成员描述的记录
	///</summary>
	///<returns>如发生异常，异常信息通过该数据集的extendedProperty["ErrorMsg"]传出</returns>
	public virtual Boolean Retrieve()
	{
	  Boolean bRetrieve=false; 
	  try
	  { 
		String strSql="SELECT cityid,cityname FROM d_city WHERE "+
		"cityid='"+StringConvert.ToSqlString(CITYID ?? "")+"'";
		Object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
		if(objs!=null){
		  CITYID=objs[0].ToString();
		  CITYNAME=objs[1].ToString();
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
		String strSql="SELECT COUNT(*) FROM d_city";
		if(strWhere!=null && strWhere.Length!=0)
		{
		  strSql=strSql+" WHERE "+strWhere;
		}
		  Object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
		  if(objs!=null){
		    // The count is the first value of the single row; -1 means no row or an error.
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
	///删除city成员描述的记录
	///</summary>
	///<returns>如果成功执行了删除操作，则返回true，否则返回false</returns>
	public virtual Boolean Delete()
	{
	 Boolean bDelete=false;
	 // A null or empty key returns false with no query and no error event.
	 if(CITYID!=null && CITYID.Length!=0)
	 {
	  try
	  {
		String strSql="DELETE FROM d_city WHERE cityid='"+StringConvert.ToSqlString(CITYID)+"'";
	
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
		// An empty condition deletes all rows of d_city.
		String strSql="DELETE FROM d_city";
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
	///更新city成员描述的记录
    ///注意:修改时将用主键作为条件,在DataSet表中不需要设主键.
	///</summary>
	///<returns>如果成功执行了更新操作，则返回true，否则返回false</returns>
	public virtual Boolean Update()
	{
	  Boolean bUpdate=false;	  
	  // A blank key falls through to Insert, which assigns a key from NewID.
	  if(CITYID!=null && CITYID.Trim().Length!=0)
	  {
		String strSql="UPDATE d_city SET ";
		if(CITYID!=null){
			// cityid is written first so that cityname can prepend its comma; a null CITYNAME
			// leaves the stored name unchanged.
			strSql = strSql + "cityid='"+StringConvert.ToSqlString(CITYID)+"'";
		}
		if(CITYNAME!=null){
			strSql=strSql+",";
			strSql = strSql + "cityname='"+StringConvert.ToSqlString(CITYNAME)+"'";
		}
		strSql=strSql+" WHERE "+"cityid='"+StringConvert.ToSqlString(CITYID)+"'";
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
		// Only the names from CityEnColumn.Columns that the view's table actually has take part,
		// in that array's order.
		for (int j = 0; j < CityEnColumn.Columns.Length; j++)
		{
			if(dv.Table.Columns[CityEnColumn.Columns[j]]!=null)
			{
				columns.Add(CityEnColumn.Columns[j]);
			}
		}
		// Updates, inserts and deletes share one transaction, committed only when all of them
		// succeed.
		DBAccessFactory.GetDBAccess().BeginTransaction();
		//处理修改的记录
		dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
		for(int i = 0;i < dv.Count ;i ++)
		{
		  // Modified rows with a blank current key are skipped.
		  if(dv[i]["cityid"].ToString().Trim().Length!=0)
		  {
			String strSql="UPDATE d_city SET ";
			for(int j=0;j<columns.Count; j++)
			{
				if(j>0)
				{
					strSql+= ",";
				}
				if(dv[i][columns[j].ToString()].ToString().Trim().Length==0){
					strSql=strSql+columns[j]+"=null";
				}else{
					strSql = strSql +columns[j]+ "='"+StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString().Trim())+"'";
				}
			}
			// The WHERE clause uses the row's Original cityid, so a row whose key was edited in
			// the view still updates its old database record.
			strSql=strSql+" WHERE "+"cityid='"+StringConvert.ToSqlString(dv[i].Row["cityid", DataRowVersion.Original].ToString())+"'";
			DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
		  }
		}
		//处理新增的记录
		dv.RowStateFilter=DataViewRowState.Added;
		for(int i = 0;i < dv.Count ;i++)
		{
			String strSql="INSERT INTO d_city (";
			for(int j=0;j<columns.Count; j++)
			{
				if(j>0)
				{
					strSql+= ",";
				}
				strSql+= columns[j];
			}
			strSql+=") VALUES (";
                // A blank key is filled from NewID and stored back into the row before the values
                // are built.
                if(dv[i]["cityid"].ToString().Length==0)
                {
                  dv[i]["cityid"] = NewID;
                }
			for(int j=0;j<columns.Count; j++)
			{
				if(j>0)
				{
					strSql+= ",";
				}
				// Blank or whitespace values are written as SQL null; the others are quoted
				// untrimmed.
				if(dv[i][columns[j].ToString()].ToString().Trim().Length==0){
					strSql=strSql+"null";
				}else{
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
			// Deleted rows expose their original values through the view, so the key is readable
			// here; setting IDValue changes this object's CITYID.
			IDValue = dv[i]["cityid"].ToString();
            // A failed Delete with a non-blank key is turned into an exception so the catch below
            // rolls the transaction back.
            if(!Delete() && IDValue.Length!=0)
            {
                throw new Exception("删除记录失败");
            }
		}
		
		DBAccessFactory.GetDBAccess().EndTransaction(true);
		bUpdate=true;
	  }
	  catch(Exception e)
	  {
	    DBAccessFactory.GetDBAccess().EndTransaction(false);
	  	ProcessException("更新多条记录失败",e.Message);
	  }
		// The filter is restored to all changed rows, whether the save worked or not.
		dv.RowStateFilter=
			DataViewRowState.Added
	    |DataViewRowState.ModifiedCurrent
	    |DataViewRowState.Deleted;
	  return bUpdate;
	}


	///<summary>
	///新增数据,把city成员描述的记录插入到数据库
	///</summary>	
	///<returns>如果成功执行了插入操作，则返回true，否则返回false</returns>
    public virtual Boolean Insert()
	{
	  Boolean bInsert=false;  
      // The caller's CITYID is always replaced; assign NewID beforehand to insert a chosen key.
      CITYID=NewID;
      
	  String strSql="INSERT INTO d_city(";
	  String strSqlValue=") VALUES (";
	  if(CITYID!=null){
	 	strSql=strSql+"cityid";
		strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(CITYID)+"'";
	  }
	  if(CITYNAME!=null){
	    strSql=strSql+",";
	    strSqlValue=strSqlValue+",";
	 	strSql=strSql+"cityname";
		strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(CITYNAME)+"'";
	  }
	  // Produces for example INSERT INTO d_city(cityid,cityname) VALUES ('1','A'), leaving out
	  // cityname when it is null.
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
		for (int j = 0; j < CityEnColumn.Columns.Length; j++)
		{
			if(dv.Table.Columns[CityEnColumn.Columns[j]]!=null)
			{
				columns.Add(CityEnColumn.Columns[j]);
			}
		}
		// Every row visible under the view's current filter is inserted, whatever its row state,
		// and all of them commit or roll back together.
		DBAccessFactory.GetDBAccess().BeginTransaction();
		//处理新增的记录
		for(int i = 0;i < dv.Count ;i++)
		{
			String strSql="INSERT INTO d_city (";
			for(int j=0;j<columns.Count; j++)
			{
				if(j>0)
				{
					strSql+= ",";
				}
				strSql+= columns[j];
			}
			strSql+=") VALUES (";
			// A null or empty key gets a NewID value, which is also written back into the row.
			if(dv[i]["cityid"]==null || dv[i]["cityid"].ToString().Length==0)
			{
            	dv[i]["cityid"] = NewID;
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
