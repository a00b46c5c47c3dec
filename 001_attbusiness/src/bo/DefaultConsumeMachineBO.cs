/*
 * Maps rows of the t_consumemachine table to and from one object's string properties, and also
 * applies batch edits held in a DataView. The single-record methods Retrieve, Insert, Update and
 * Delete read or write the current property values, keyed on consumemachineid. QueryByCondition,
 * GetCountByCondition and DeleteByCondition take a raw WHERE fragment instead. UpdateRows and
 * InsertRows run their statements inside one transaction on the shared DBAccessFactory access
 * object and roll it back on any exception. Failures are not thrown to the caller: they go through
 * ProcessException to the FireBusinessError event, which the constructor wires to the log, and the
 * method returns false, null or -1.
 */
using System;
using System.Data;
using etier;
using etier.db;
using etier.util;
using etier.business;
using att.business.bi;
namespace att.business.bo 
{
public class DefaultConsumeMachineBO:att.business.bi.DefaultConsumeMachineBI
{
	/// <summary>
	/// Each field backs the upper-case property of the same name and matches the column of that
	/// name in the SELECT lists below; all stay null until set or loaded by Retrieve.
	/// </summary>
	private string consumemachineid;
	private string machineno;
	private string machinename;
	private string spec;
	private string connecttype;
	private string ipaddress;
	private string serialno;
	private string registerno;
	private string sdktype;
	private string commpwd;
	private string description;
	private string baudrate;
	private string ipport;
	/// <summary>
	/// Raised by ProcessException; the constructor adds a logging handler, so any handlers a caller
	/// adds run alongside it.
	/// </summary>
	public event BusinessErrorEventHandler FireBusinessError;
	public DefaultConsumeMachineBO()
	{
		FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
	}
	/// <summary>
	/// Wraps the error text and the operation description in BusinessErrorEventArgs and raises
	/// FireBusinessError; the handler added in the constructor logs only ErrMsg.
	/// </summary>
	protected void ProcessException(string strOperateInfo, string strErrMsg)
	{
		FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
	}
	protected void OnFireBusinessError(Object sender, etier.business.BusinessErrorEventArgs e)
	{
		etier.business.Log.AddLog(e.ErrMsg);
	}
	public string CONSUMEMACHINEID 
    { 
			get  { return consumemachineid; } 
			set  { consumemachineid = value;} 
	}
	public string MACHINENO 
    { 
			get  { return machineno; } 
			set  { machineno = value;} 
	}
	public string MACHINENAME 
    { 
			get  { return machinename; } 
			set  { machinename = value;} 
	}
	public string SPEC 
    { 
			get  { return spec; } 
			set  { spec = value;} 
	}
	public string CONNECTTYPE 
    { 
			get  { return connecttype; } 
			set  { connecttype = value;} 
	}
	public string IPADDRESS 
    { 
			get  { return ipaddress; } 
			set  { ipaddress = value;} 
	}
	public string SERIALNO 
    { 
			get  { return serialno; } 
			set  { serialno = value;} 
	}
	public string REGISTERNO 
    { 
			get  { return registerno; } 
			set  { registerno = value;} 
	}
	public string SDKTYPE 
    { 
			get  { return sdktype; } 
			set  { sdktype = value;} 
	}
	public string COMMPWD 
    { 
			get  { return commpwd; } 
			set  { commpwd = value;} 
	}
	public string DESCRIPTION 
    { 
			get  { return description; } 
			set  { description = value;} 
	}
	public string BAUDRATE 
    { 
			get  { return baudrate; } 
			set  { baudrate = value;} 
	}
	public string IPPORT 
    { 
			get  { return ipport; } 
			set  { ipport = value;} 
	}
	/// <summary>
	/// Defaults to true, so QueryByCondition sets the Chinese captions unless a caller turns this
	/// off.
	/// </summary>
	private bool bChinese=true;
	public bool IsShowChineseColumnName
	{
		get {return bChinese;}
		set {bChinese = value;}
	}
	/// <summary>
	/// Same field as CONSUMEMACHINEID under another name; UpdateRows and Insert write the key
	/// through it.
	/// </summary>
	public string IDValue
	{
		get { return consumemachineid;}
		set { consumemachineid = value;}
	}
	/// <summary>
	/// A preset ID is handed out once: the getter returns it and clears it, so the next read asks
	/// the database for a fresh ID. Insert reads this property, so setting NewID just before Insert
	/// chooses the key of the inserted row.
	/// </summary>
	private string newid;
	/**
	 *数据库中自动生成的编号
	 */
	public virtual string NewID
	{
		get
		{
			if (newid == null)
			{
				return DBAccessFactory.GetDBAccess().GetNewId("t_consumemachine");
			}
			else
			{
				string strid = newid;
				newid = null;
				return strid;
			}
		}
		set 
		{
			newid = value;
		}
	}
	/// <summary>
	/// Returns the rows matching strWhere, or all rows when strWhere is null or empty; the fragment
	/// is appended as it is after WHERE. Returns null when the query throws.
	/// </summary>
	public virtual DataView QueryByCondition(string strWhere)
	{
		DataView objDataView=null;
		try
		{
			string strSQL="SELECT consumemachineid,machineno,machinename,spec,connecttype,ipaddress,serialno,registerno,sdktype,commpwd,description,baudrate,ipport FROM t_consumemachine";
			if (strWhere != null && strWhere.Length > 0)
			{
				strSQL += " WHERE " + strWhere;
			}
			objDataView = DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"t_consumemachine");
			// Captions only change the labels shown for the columns; the column names used by the
			// other methods stay the English ones.
			if (IsShowChineseColumnName)
			{
				objDataView.Table.Columns["consumemachineid"].Caption="消费机编号";
				objDataView.Table.Columns["machineno"].Caption="消费机代码";
				objDataView.Table.Columns["machinename"].Caption="名称";
				objDataView.Table.Columns["spec"].Caption="消费机型号";
				objDataView.Table.Columns["connecttype"].Caption="通讯方式";
				objDataView.Table.Columns["ipaddress"].Caption="IP地址";
				objDataView.Table.Columns["serialno"].Caption="序列号";
				objDataView.Table.Columns["registerno"].Caption="注册码";
				objDataView.Table.Columns["sdktype"].Caption="接口类型";
				objDataView.Table.Columns["commpwd"].Caption="通讯密码";
				objDataView.Table.Columns["description"].Caption="备注";
				objDataView.Table.Columns["baudrate"].Caption="波特率";
				objDataView.Table.Columns["ipport"].Caption="端口";
			}
		}
		catch(System.Exception e)
		{
			ProcessException("检索数据集失败",e.Message);
		}
		return objDataView;
	}
	/**
	 *检索条记录.
	 */
	public virtual bool Retrieve()
	{
		bool bReturn = false;
		try
		{
			// The key comes from CONSUMEMACHINEID and passes through StringConvert.ToSqlString
			// before being placed between quotes, as every value in this class does.
			string strSQL="SELECT consumemachineid,machineno,machinename,spec,connecttype,ipaddress,serialno,registerno,sdktype,commpwd,description,baudrate,ipport FROM t_consumemachine WHERE consumemachineid='" + StringConvert.ToSqlString(CONSUMEMACHINEID) + "'"; 
			object[] objRecord = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
			// When no row is found, every property is left unchanged and false is returned.
			if (objRecord != null)
			{
				// The indexes follow the column order of the SELECT above. A database null arrives
				// as DBNull, whose ToString is an empty string, so the property becomes "" rather
				// than null. A later Update then writes '' into that column, except for baudrate
				// and ipport, which Update skips when they are blank.
				CONSUMEMACHINEID = objRecord[0].ToString();
				MACHINENO = objRecord[1].ToString();
				MACHINENAME = objRecord[2].ToString();
				SPEC = objRecord[3].ToString();
				CONNECTTYPE = objRecord[4].ToString();
				IPADDRESS = objRecord[5].ToString();
				SERIALNO = objRecord[6].ToString();
				REGISTERNO = objRecord[7].ToString();
				SDKTYPE = objRecord[8].ToString();
				COMMPWD = objRecord[9].ToString();
				DESCRIPTION = objRecord[10].ToString();
				BAUDRATE = objRecord[11].ToString();
				IPPORT = objRecord[12].ToString();
				bReturn = true;
			}
		}
		catch(System.Exception e)
		{
			ProcessException("检索单条记录失败",e.Message);
		}
		return bReturn;
	}
	/**
	 *根据条件查询的记录数.
	 */
	public virtual int GetCountByCondition(string strWhere)
	{
		// Returns the COUNT(*) for the optional WHERE fragment, or -1 when the query fails or
		// yields no record, so callers must check for -1 before treating the result as a count.
		try
		{
			string strSQL = "SELECT COUNT(*) FROM t_consumemachine";
			if (strWhere != null && strWhere.Length > 0)
			{
				strSQL += " WHERE " + strWhere;
			}
			object[] objRecord = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
			if (objRecord != null)
			{
				return Convert.ToInt32(objRecord[0].ToString());
			}
		}
		catch(System.Exception e)
		{
			ProcessException("根据条件查询记录数失败",e.Message);
		}
		return -1;
	}
	/**
	 *删除一条记录.
	 */
	public virtual bool  Delete()
	{
		//定义返回值默认值
		bool bReturn = false;
		// Without a key nothing runs and false is returned. With a key, true means only that the
		// statement ran without an exception; the affected row count is not checked, so deleting a
		// missing ID also returns true.
		if (CONSUMEMACHINEID != null && CONSUMEMACHINEID.Length >0)
		{ 
			try
			{
				string strSQL="DELETE FROM t_consumemachine WHERE consumemachineid='" + StringConvert.ToSqlString(CONSUMEMACHINEID) + "'";
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bReturn = true;
			}
			catch(System.Exception e)
			{
				ProcessException("删除记录失败",e.Message);
			}
		}
		return bReturn;
	}
	/**
	 *根据条件删除记录.
	 */
	public virtual bool  DeleteByCondition(string strWhere)
	{
		//定义返回值默认值
		bool bReturn = false;
		try
		{
			// A null or empty strWhere leaves no WHERE clause, so every row of the table is
			// deleted.
			string strSQL="DELETE FROM t_consumemachine";
			if (strWhere != null && strWhere.Length > 0)
			{
				strSQL += " WHERE " + strWhere;
			}
			DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
			bReturn = true;
		}
		catch(System.Exception e)
		{
			ProcessException("根据条件删除记录失败",e.Message);
		}
		return bReturn;
	}
	/**
	 *更新记录.
	 */
	public virtual bool Update() 
	{
		//定义返回值默认值
		bool bReturn=false;
		// A non-blank key means update; a null or whitespace key falls through to Insert, which
		// assigns a new key.
		if (CONSUMEMACHINEID != null && CONSUMEMACHINEID.Trim().Length > 0) //主键不为null
		{
			string strSQL = "UPDATE t_consumemachine SET ";
			// The key assignment always comes first, which is why every later column puts its
			// comma before itself.
			if (CONSUMEMACHINEID != null && CONSUMEMACHINEID.Trim().Length > 0)
			{
				strSQL += "consumemachineid=" + "'"+ StringConvert.ToSqlString(CONSUMEMACHINEID)+"'";
			}
			// A null property leaves its column untouched, while an empty string overwrites it
			// with ''. With only MACHINENAME set, for example, the statement becomes SET
			// consumemachineid=..., machinename=... WHERE consumemachineid=...
			if (MACHINENO != null)
			{
				strSQL =strSQL + ",";
				strSQL += "machineno=" + "'"+ StringConvert.ToSqlString(MACHINENO)+"'";
			}
			if (MACHINENAME != null)
			{
				strSQL =strSQL + ",";
				strSQL += "machinename=" + "'"+ StringConvert.ToSqlString(MACHINENAME)+"'";
			}
			if (SPEC != null)
			{
				strSQL =strSQL + ",";
				strSQL += "spec=" + "'"+ StringConvert.ToSqlString(SPEC)+"'";
			}
			if (CONNECTTYPE != null)
			{
				strSQL =strSQL + ",";
				strSQL += "connecttype=" + "'"+ StringConvert.ToSqlString(CONNECTTYPE)+"'";
			}
			if (IPADDRESS != null)
			{
				strSQL =strSQL + ",";
				strSQL += "ipaddress=" + "'"+ StringConvert.ToSqlString(IPADDRESS)+"'";
			}
			if (SERIALNO != null)
			{
				strSQL =strSQL + ",";
				strSQL += "serialno=" + "'"+ StringConvert.ToSqlString(SERIALNO)+"'";
			}
			if (REGISTERNO != null)
			{
				strSQL =strSQL + ",";
				strSQL += "registerno=" + "'"+ StringConvert.ToSqlString(REGISTERNO)+"'";
			}
			if (SDKTYPE != null)
			{
				strSQL =strSQL + ",";
				strSQL += "sdktype=" + "'"+ StringConvert.ToSqlString(SDKTYPE)+"'";
			}
			if (COMMPWD != null)
			{
				strSQL =strSQL + ",";
				strSQL += "commpwd=" + "'"+ StringConvert.ToSqlString(COMMPWD)+"'";
			}
			if (DESCRIPTION != null)
			{
				strSQL =strSQL + ",";
				strSQL += "description=" + "'"+ StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			// Baudrate and port are skipped when blank as well as when null, unlike the text
			// columns above, so this method cannot set them to ''.
			if (BAUDRATE != null && BAUDRATE.Trim().Length > 0)
			{
				strSQL =strSQL + ",";
				strSQL += "baudrate=" + "'"+ StringConvert.ToSqlString(BAUDRATE)+"'";
			}
			if (IPPORT != null && IPPORT.Trim().Length > 0)
			{
				strSQL =strSQL + ",";
				strSQL += "ipport=" + "'"+ StringConvert.ToSqlString(IPPORT)+"'";
			}
			strSQL += " WHERE consumemachineid='" + StringConvert.ToSqlString(CONSUMEMACHINEID) + "'";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bReturn=true;
			}
			catch(System.Exception e)
			{
				ProcessException("更新记录失败",e.Message);
			}
		 }
		 else //主键为null则插入
		 {
			bReturn=Insert();
		 }
		 return bReturn;
	}
	/// <summary>
	/// Writes every pending change in dv to the table in one transaction, in three passes chosen
	/// with RowStateFilter: modified rows, then added rows, then deleted rows. On success the
	/// table's changes are accepted; on failure everything is rolled back and false is returned.
	/// </summary>
	public virtual bool  UpdateRows(DataView dv)
	{
		bool bret=false;
		try
		{
			//得到插入的所有字段
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			// Only known columns that also exist in the view's table take part. The key is left
			// out because it is written separately, in the WHERE clause or at the head of the
			// VALUES list.
			for (int i=0; i < ConsumeMachineEnColumn.Columns.Length; i++ )
			{
				if (ConsumeMachineEnColumn.Columns[i] != "consumemachineid" && dv.Table.Columns[ConsumeMachineEnColumn.Columns[i]] != null)
				{
					al.Add(ConsumeMachineEnColumn.Columns[i]);
				}
			}
			//开始事务
			DBAccessFactory.GetDBAccess().BeginTransaction();
			dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
			for (int i=0; i < dv.Count; i++ )
			{
				// A modified row with a blank key is skipped, not inserted.
				if (dv[i]["consumemachineid"].ToString().Trim().Length > 0) 
				{//update
				   string strSQL="UPDATE t_consumemachine SET ";
				   for (int j=0; j < al.Count; j++)
				   {
					   if (j > 0)
					   {
						   strSQL += ",";
				       }
				       // Every listed column is rewritten: a cell that is blank after trimming
				       // becomes SQL null, and any other value is stored trimmed.
				       if (dv[i][al[j].ToString()].ToString().Trim().Length == 0)
				       {
						   strSQL += al[j] + "=null";
				       }
				       else 
				       {
					       strSQL += al[j] + "='"+StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString().Trim()) +"'";
				       }
				   }
				   strSQL += " WHERE consumemachineid='" + StringConvert.ToSqlString(dv[i]["consumemachineid"].ToString()) + "'";
				   DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
			}
			dv.RowStateFilter = DataViewRowState.Added;
			if (dv.Count > 0)
			{
				string[] ids=null;
				// One call fetches as many new IDs as there are added rows. ids[i] is used only
				// when row i has no key of its own, so some fetched IDs may go unused.
				ids=DBAccessFactory.GetDBAccess().GetNewIds("t_consumemachine",dv.Count);
				for (int i=0; i < dv.Count; i++ )
				{//insert
				   string strSQL="INSERT INTO t_consumemachine (consumemachineid";
				   for (int j=0; j < al.Count; j++)
				   {
					   strSQL += ",";
					   strSQL += al[j];
				   }
				   // The generated key is written back into the row, so after AcceptChanges the
				   // caller's view holds the key the row was inserted with.
				   if (dv[i]["consumemachineid"].ToString().Length == 0)
				   {
					   dv[i]["consumemachineid"]=ids[i];
				   }
				   strSQL += ") VALUES ('"+StringConvert.ToSqlString(dv[i]["consumemachineid"].ToString()) + "'";
				   for (int j=0; j < al.Count; j++)
				   {
					   strSQL += ",";
				       if (dv[i][al[j].ToString()].ToString().Trim().Length == 0)
				       {
						   strSQL += "null";
				       }
				       else
				       {
					       // Unlike the update pass, non-blank values are inserted here without
					       // trimming.
					       strSQL += "'"+StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+"'";
				       }
				   }
				   strSQL += ")";
				   DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
			}
			//处理删除行
			dv.RowStateFilter=DataViewRowState.Deleted;
			// Under the Deleted filter the rows expose their original values, and the key is read
			// from there. Delete catches its own exceptions and returns false, so the throw is
			// what turns a failed delete into a rollback. Afterwards IDValue holds the last
			// deleted key.
			for (int i = 0; i < dv.Count; i++)
			{
				//根据主键来删除
				this.IDValue=dv[i]["consumemachineid"].ToString();
				if (!this.Delete())
				{
					throw new Exception("删除记录失败");
				}
			}
			// AcceptChanges runs only after the commit, so after a rollback the view keeps its
			// pending row states and can be saved again.
			DBAccessFactory.GetDBAccess().EndTransaction(true);
			dv.Table.AcceptChanges();
			bret=true;
		}
		catch(Exception e)
		{
			DBAccessFactory.GetDBAccess().EndTransaction(false);
			ProcessException("更新多条记录失败",e.Message);
		}
		// Runs on both success and failure, so the caller's view always ends up showing added,
		// modified and unchanged rows.
		dv.RowStateFilter=DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Unchanged;
		return bret;
	}
	/**
	 *插入一条记录.
	 */
	public virtual bool Insert() 
	{
		//定义返回值默认值
		bool bReturn=false;
		// The key is always replaced here, with a preset NewID or a freshly generated one, so any
		// value already in CONSUMEMACHINEID is not used.
		CONSUMEMACHINEID=NewID;
		string strSQL="INSERT INTO t_consumemachine(";
		string strValues=") VALUES (";
		if (CONSUMEMACHINEID != null && CONSUMEMACHINEID.Trim().Length > 0)
		{
			strSQL += "consumemachineid";
			strValues += "'"+StringConvert.ToSqlString(CONSUMEMACHINEID) + "'";
		}
		// As in Update, null properties are left out of the column list, empty strings are
		// inserted as '', and a blank baudrate or port is left out.
		if (MACHINENO != null)
		{
			strSQL += ",";
			strValues += ",";
			strSQL += "machineno";
			strValues += "'"+StringConvert.ToSqlString(MACHINENO) + "'";
		}
		if (MACHINENAME != null)
		{
			strSQL += ",";
			strValues += ",";
			strSQL += "machinename";
			strValues += "'"+StringConvert.ToSqlString(MACHINENAME) + "'";
		}
		if (SPEC != null)
		{
			strSQL += ",";
			strValues += ",";
			strSQL += "spec";
			strValues += "'"+StringConvert.ToSqlString(SPEC) + "'";
		}
		if (CONNECTTYPE != null)
		{
			strSQL += ",";
			strValues += ",";
			strSQL += "connecttype";
			strValues += "'"+StringConvert.ToSqlString(CONNECTTYPE) + "'";
		}
		if (IPADDRESS != null)
		{
			strSQL += ",";
			strValues += ",";
			strSQL += "ipaddress";
			strValues += "'"+StringConvert.ToSqlString(IPADDRESS) + "'";
		}
		if (SERIALNO != null)
		{
			strSQL += ",";
			strValues += ",";
			strSQL += "serialno";
			strValues += "'"+StringConvert.ToSqlString(SERIALNO) + "'";
		}
		if (REGISTERNO != null)
		{
			strSQL += ",";
			strValues += ",";
			strSQL += "registerno";
			strValues += "'"+StringConvert.ToSqlString(REGISTERNO) + "'";
		}
		if (SDKTYPE != null)
		{
			strSQL += ",";
			strValues += ",";
			strSQL += "sdktype";
			strValues += "'"+StringConvert.ToSqlString(SDKTYPE) + "'";
		}
		if (COMMPWD != null)
		{
			strSQL += ",";
			strValues += ",";
			strSQL += "commpwd";
			strValues += "'"+StringConvert.ToSqlString(COMMPWD) + "'";
		}
		if (DESCRIPTION != null)
		{
			strSQL += ",";
			strValues += ",";
			strSQL += "description";
			strValues += "'"+StringConvert.ToSqlString(DESCRIPTION) + "'";
		}
		if (BAUDRATE != null && BAUDRATE.Trim().Length > 0)
		{
			strSQL += ",";
			strValues += ",";
			strSQL += "baudrate";
			strValues += "'"+StringConvert.ToSqlString(BAUDRATE) + "'";
		}
		if (IPPORT != null && IPPORT.Trim().Length > 0)
		{
			strSQL += ",";
			strValues += ",";
			strSQL += "ipport";
			strValues += "'"+StringConvert.ToSqlString(IPPORT) + "'";
		}
		strSQL += strValues + ")";
		try
		{
			DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
			bReturn=true;
		}
		catch(System.Exception e)
		{
			ProcessException("插入记录失败",e.Message);
		}
		// Clearing the key on failure keeps a later Update from taking the UPDATE branch for a row
		// that was never inserted.
		if (!bReturn)
		{
			IDValue=null;
		}		
		return bReturn;
	}
	/// <summary>
	/// Inserts every row the view currently shows, whatever its row state, in one transaction.
	/// Unlike UpdateRows, the key column is part of the column list whenever the table has it.
	/// </summary>
	public virtual bool  InsertRows(DataView dv)
	{
		bool bRetVal=false;
		// A null or empty view returns false at once without touching the database.
		if (dv == null || dv.Count == 0)
		{
			return false;
		}
		try
		{
			//得到插入的所有字段，然后和数据集中字段列相匹配
			System.Collections.ArrayList al = new System.Collections.ArrayList();
			string[] ids=null;
			// One ID per visible row is fetched before the transaction starts, whether or not the
			// row already has a key.
			ids=DBAccessFactory.GetDBAccess().GetNewIds("t_consumemachine",dv.Count);
			for (int i=0; i < ConsumeMachineEnColumn.Columns.Length; i++ )
			{
				if (dv.Table.Columns[ConsumeMachineEnColumn.Columns[i]] != null)
				{
					al.Add(ConsumeMachineEnColumn.Columns[i]);
				}
			}
			//开始事务
			DBAccessFactory.GetDBAccess().BeginTransaction();
			for (int i=0; i < dv.Count; i++ )
			{
				string strSQL="INSERT INTO t_consumemachine (";
				for (int j=0; j < al.Count; j++)
				{
					if (j > 0)
					{
						strSQL += ",";
					}
					strSQL += al[j];
				}
				strSQL += ") VALUES (";
				// A blank key gets ids[i]. DataRowView returns DBNull rather than null for a null
				// cell, and its ToString is empty, so the length test is what catches that case.
				if (dv[i]["consumemachineid"] == null || dv[i]["consumemachineid"].ToString().Length == 0)
				{
					dv[i]["consumemachineid"]=ids[i];
				}
				for (int j=0; j < al.Count; j++)
				{
					if (j > 0)
					{
						strSQL += ",";
					}
					// Cells that are blank after trimming become SQL null; other values are
					// inserted without trimming.
					if (dv[i][al[j].ToString()].ToString().Trim().Length == 0)
					{
						strSQL += "null";
					}
					else 
					{
						strSQL += "'"+StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+"'";
					}
				}
				strSQL += ")";
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
			}
			// The commit comes before AcceptChanges, so a failed batch leaves its rows pending in
			// the view.
			DBAccessFactory.GetDBAccess().EndTransaction(true);
			dv.Table.AcceptChanges();
			bRetVal=true;
		}
		catch(Exception e)
		{
			DBAccessFactory.GetDBAccess().EndTransaction(false);
			ProcessException("新增多条记录失败",e.Message);
		}
		return bRetVal;
	}
}
}
