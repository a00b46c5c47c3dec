/*
 * Maps rows of the table s_dbobject onto a business object whose ten string fields mirror the
 * table's columns. Its methods build SQL text by concatenation and run it through
 * DBAccessFactory.GetDBAccess(null) to read, count, insert, update and delete rows. The
 * single-record methods key on DBOBJECTID, while UpdateRows and InsertRows write a DataView's rows
 * inside a transaction. Caught failures go to ProcessException, which raises FireBusinessError,
 * and the methods then return false, -1 or null. Update falls back to Insert when the key is
 * blank, and Insert takes its key from NewID.
 */
namespace etier.business.bo{
using System;
using etier.business.bi;
using etier.util;
using etier.db;
using System.Data;
using System.Collections;


public class DefaultDBObjectBO:DefaultDBObjectBI,BusinessInterface {

	private string dbobjectid=null;
	private string systemid=null;
	private string moduleid=null;
	private string dbobjectname=null;
	private string chinesename=null;
	private string dbobjecttype=null;
	private string description=null;
	private string builddate=null;
	private string changedate=null;
	private string manager=null;
	/// <summary>
	/// Holds a pending key for the next NewID read, which consumes it once.
	/// </summary>
	private string newid=null;
	public event BusinessErrorEventHandler FireBusinessError;

	/// <summary>
	/// Defaults to true, so QueryByCondition sets the Chinese column captions unless a caller turns
	/// this off.
	/// </summary>
	private bool bChinese=true;
	public DefaultDBObjectBO() {
		// Subscribing here means FireBusinessError always has at least this logging handler when
		// ProcessException raises it. Outside subscribers are called as well.
		FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
	}

	protected void ProcessException(string strOperateInfo,string strErrMsg) {
		FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
	}

	protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e) {
		// Only the error message is logged. The operation text passed to ProcessException goes
		// into the event args but not into the log.
		Log.AddLog(e.ErrMsg);
	}

	public string DBOBJECTID {
		get  { return dbobjectid; }
		set  { dbobjectid=value; }
	}

	public string SYSTEMID {
		get  { return systemid; }
		set  { systemid=value; }
	}

	public string MODULEID {
		get  { return moduleid; }
		set  { moduleid=value; }
	}

	public string DBOBJECTNAME {
		get  { return dbobjectname; }
		set  { dbobjectname=value; }
	}

	public string CHINESENAME {
		get  { return chinesename; }
		set  { chinesename=value; }
	}

	public string DBOBJECTTYPE {
		get  { return dbobjecttype; }
		set  { dbobjecttype=value; }
	}

	public string DESCRIPTION {
		get  { return description; }
		set  { description=value; }
	}

	public string BUILDDATE {
		get  { return builddate; }
		set  { builddate=value; }
	}

	public string CHANGEDATE {
		get  { return changedate; }
		set  { changedate=value; }
	}

	public string MANAGER {
		get  { return manager; }
		set  { manager=value; }
	}

	public bool IsShowChineseColumnName {
		get { return bChinese; }
		set { bChinese=value; }
	}

	/// <summary>
	/// Another name for DBOBJECTID that reads and writes the same field. UpdateRows sets it before
	/// each Delete call.
	/// </summary>
	public  string IDValue {//代理
		get  { return dbobjectid; }
		set {
			dbobjectid = value;
		}

	}


	virtual public string NewID {//代理
		// Returns a preset key once, then falls back to the database. Example: after NewID="A1",
		// the first read returns "A1" and clears it, and the second read calls
		// GetNewId("s_dbobject").
		get {
			if(newid==null) {
				return DBAccessFactory.GetDBAccess(null).GetNewId("s_dbobject");
			}
			else {
				string sid=newid;
				newid=null;
				return sid;
			}
		}
		set {
			newid=value;
		}

	}

	virtual public DataView QueryByCondition(string strWhere) {
		DataView dv=null;
		try {
			string sqlText="SELECT dbobjectid,systemid,moduleid,dbobjectname,chinesename,dbobjecttype,description,builddate,changedate,manager FROM s_dbobject";
			// A null or empty condition adds no WHERE clause, so every row of the table is
			// returned.
			if(strWhere!=null && strWhere.Length>0) {
				sqlText+=" WHERE "+strWhere;
			}
			dv=DBAccessFactory.GetDBAccess(null).QueryDataView(sqlText,"s_dbobject");

			if(IsShowChineseColumnName) {
				dv.Table.Columns["dbobjectid"].Caption="数据库对象编号";
				dv.Table.Columns["systemid"].Caption="系统编号";
				dv.Table.Columns["moduleid"].Caption="模块编号";
				dv.Table.Columns["dbobjectname"].Caption="数据库对象名称";
				dv.Table.Columns["chinesename"].Caption="中文名称";
				dv.Table.Columns["dbobjecttype"].Caption="数据库对象类型";
				dv.Table.Columns["description"].Caption="备注";
				dv.Table.Columns["builddate"].Caption="创建日期";
				dv.Table.Columns["changedate"].Caption="最后修改日期";
				dv.Table.Columns["manager"].Caption="管理员";
			}
		}catch(Exception ex) {
			ProcessException("检索数据集失败",ex.Message);
		}

		return dv;
	}

	virtual public bool Retrieve() {
		bool bOK=false;
		try {
			// A null DBOBJECTID is sent as an empty-string key. The values are read by position,
			// so the indexes below must follow the order of this SELECT list.
			string sqlText="SELECT dbobjectid,systemid,moduleid,dbobjectname,chinesename,dbobjecttype,description,builddate,changedate,manager FROM s_dbobject WHERE dbobjectid='"+StringConvert.ToSqlString(this.DBOBJECTID ?? "")+"'";
			object[] objvalues=DBAccessFactory.GetDBAccess(null).QueryOneRecord(sqlText);
			// With no matching record the fields stay unchanged and the method returns false.
			if(objvalues!=null) {

				DBOBJECTID=objvalues[0].ToString();
				SYSTEMID=objvalues[1].ToString();
				MODULEID=objvalues[2].ToString();
				DBOBJECTNAME=objvalues[3].ToString();
				CHINESENAME=objvalues[4].ToString();
				DBOBJECTTYPE=objvalues[5].ToString();
				DESCRIPTION=objvalues[6].ToString();
				BUILDDATE=objvalues[7].ToString();
				CHANGEDATE=objvalues[8].ToString();
				MANAGER=objvalues[9].ToString();
				bOK=true;
			}
		}catch(Exception ex) {
			ProcessException("检索单条记录失败",ex.Message);
		}
		return bOK;
	}

	virtual public int GetCountByCondition(string strWhere) {

		try {
			string sqlText="SELECT COUNT(*) FROM s_dbobject";
			if(strWhere!=null && strWhere.Length>0) {
				sqlText+=" WHERE "+strWhere;
			}
			object[] objvalue=DBAccessFactory.GetDBAccess(null).QueryOneRecord(sqlText);
			if(objvalue!=null)
				return Convert.ToInt32(objvalue[0].ToString());
		}catch(Exception ex) {
			ProcessException("根据条件删除记录失败",ex.Message);
		}
		// Returns -1 both when no record comes back and when the query fails, which keeps these
		// cases apart from a real count of 0.
		return -1;
	}

	virtual public bool Delete() {

		bool bOK=false;
		// A null or empty key skips the database call and returns false. UpdateRows relies on that
		// false to abort its transaction.
		if(DBOBJECTID!=null && DBOBJECTID.Length>0) {

			try {
				string sqlText="DELETE FROM s_dbobject WHERE dbobjectid='"+StringConvert.ToSqlString(this.DBOBJECTID)+"'";
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlText);
				bOK=true;
			}catch(Exception ex) {
				ProcessException("删除记录失败",ex.Message);
			}
		}
		return bOK;
	}


	virtual public bool DeleteByCondition(string strWhere) {

		bool bOK=false;
		try {
			string sqlText="DELETE FROM s_dbobject";
			// With a null or empty condition the statement has no WHERE clause and removes every
			// row in s_dbobject.
			if(strWhere!=null && strWhere.Length>0) {
				sqlText+=" WHERE "+strWhere;
			}
			DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlText);
			bOK=true;
		}catch(Exception ex) {
			ProcessException("根据条件删除记录失败",ex.Message);
		}
		return bOK;
	}

	virtual public bool Update() {

		bool bOK=false;
		//判断表的主键值是否有错误或者是否需要新增数据

		if(DBOBJECTID!=null && (DBOBJECTID.Trim()).Length>0) {

			string sqlText="UPDATE s_dbobject SET ";
			if(DBOBJECTID!=null) {
				// The key is always written first here, so each later column can safely be
				// preceded by a comma. Fields left null are not in the SET list and keep their
				// stored values.
				sqlText+="dbobjectid='"+StringConvert.ToSqlString(DBOBJECTID)+"'";
			}
			if(SYSTEMID!=null) {
				sqlText+=",";
				sqlText+="systemid='"+StringConvert.ToSqlString(SYSTEMID)+"'";
			}
			if(MODULEID!=null) {
				sqlText+=",";
				sqlText+="moduleid='"+StringConvert.ToSqlString(MODULEID)+"'";
			}
			if(DBOBJECTNAME!=null) {
				sqlText+=",";
				sqlText+="dbobjectname='"+StringConvert.ToSqlString(DBOBJECTNAME)+"'";
			}
			if(CHINESENAME!=null) {
				sqlText+=",";
				sqlText+="chinesename='"+StringConvert.ToSqlString(CHINESENAME)+"'";
			}
			if(DBOBJECTTYPE!=null) {
				sqlText+=",";
				sqlText+="dbobjecttype='"+StringConvert.ToSqlString(DBOBJECTTYPE)+"'";
			}
			if(DESCRIPTION!=null) {
				sqlText+=",";
				sqlText+="description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			if(BUILDDATE!=null) {
				sqlText+=",";
				sqlText+="builddate='"+StringConvert.ToSqlString(BUILDDATE)+"'";
			}
			if(CHANGEDATE!=null) {
				sqlText+=",";
				sqlText+="changedate='"+StringConvert.ToSqlString(CHANGEDATE)+"'";
			}
			if(MANAGER!=null) {
				sqlText+=",";
				sqlText+="manager='"+StringConvert.ToSqlString(MANAGER)+"'";
			}

			sqlText+=" WHERE dbobjectid='"+StringConvert.ToSqlString(this.DBOBJECTID)+"'";
			try {
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlText);
				bOK=true;
			}catch(Exception ex) {
				ProcessException("更新记录失败",ex.Message);
			}
		}
		else {
			bOK=Insert();
		}

		return bOK;
	}

	virtual public bool UpdateRows(DataView dv) {
		bool bOK=false;

		try {

			// Collects, in DBObjectEnColumn.Columns order, only the names that exist in the view's
			// table. These are the columns written by all three passes below.
			ArrayList colname=new ArrayList();
			//判断表中是否存在该列
			for(int ci=0;ci<DBObjectEnColumn.Columns.Length;ci++) {
				if(dv.Table.Columns[DBObjectEnColumn.Columns[ci]]!=null) {
					colname.Add(DBObjectEnColumn.Columns[ci]);
				}
			}

			// The passes run in order: modified, then added, then deleted. Changing RowStateFilter
			// changes dv.Count, so each loop walks only the rows in that state.
			DBAccessFactory.GetDBAccess(null).BeginTransaction();
			/*--更新---*/
			dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
			for(int rowindex=0;rowindex<dv.Count;rowindex++) {
				// Modified rows with a blank key are skipped and not written.
				if(dv[rowindex]["dbobjectid"].ToString().Trim().Length>0) {
					string sqlText="UPDATE s_dbobject SET ";
					for(int ci=0;ci<colname.Count;ci++) {
						if(ci>0) sqlText+=",";
						// A value that is empty after trimming is written as SQL null. Other
						// values are stored trimmed.
						if(dv[rowindex][colname[ci].ToString()].ToString().Trim().Length==0) {
							sqlText+=colname[ci]+"=null";
						}
						else {
							sqlText+=colname[ci]+"='"+StringConvert.ToSqlString(dv[rowindex][colname[ci].ToString()].ToString().Trim())+"'";
						}
					}
					sqlText+=" WHERE dbobjectid='"+StringConvert.ToSqlString(dv[rowindex]["dbobjectid"].ToString())+"'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlText);
				}
			}
			/*--增加---*/
			dv.RowStateFilter=DataViewRowState.Added;
			for(int rowindex=0;rowindex<dv.Count;rowindex++) {
				string sqlText="INSERT INTO s_dbobject (";
				for(int ci=0;ci<colname.Count;ci++) {
					if(ci>0) sqlText+=",";
					sqlText+=colname[ci];
				}
				sqlText+=") VALUES (";
				// An added row with no key gets one from NewID written back into the row before
				// its values are read.
				if(dv[rowindex]["dbobjectid"].ToString().Length == 0){//键值自动增加
					dv[rowindex]["dbobjectid"] = this.NewID;
				}
				for(int ci=0;ci<colname.Count;ci++) {
					if(ci>0) sqlText+=",";
					// Whitespace-only values become null. Other values are inserted untrimmed,
					// unlike the update pass.
					if(dv[rowindex][colname[ci].ToString()].ToString().Trim().Length==0) {
						sqlText+="null";
					}
					else {
						sqlText+="'"+StringConvert.ToSqlString((dv[rowindex])[colname[ci].ToString()].ToString())+"'";
					}
				}
				sqlText+=")";
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlText);
			}
			/*-删除--*/
			dv.RowStateFilter=DataViewRowState.Deleted;

			for(int rowindex=0;rowindex<dv.Count;rowindex++) {
				// Reuses Delete through IDValue, which overwrites this object's DBOBJECTID with
				// each deleted row's key.
				IDValue=dv[rowindex]["dbobjectid"].ToString();
				// Throwing when Delete fails, including for an empty key, jumps to the catch so
				// the whole transaction is rolled back.
				if(!Delete()) throw new Exception("删除记录失败");
			}

			DBAccessFactory.GetDBAccess(null).EndTransaction(true);
			bOK=true;

		}
		catch(Exception ex) {
			DBAccessFactory.GetDBAccess(null).EndTransaction(false);
			ProcessException("更新多条记录失败",ex.Message);
		}
		// Resets the view to its current rows on both success and failure, since the passes above
		// left it filtered.
		dv.RowStateFilter=DataViewRowState.CurrentRows;
		return bOK;
	}

	virtual public bool Insert() {

		bool bOK=false;
		/*获取主健值*/
		DBOBJECTID=this.NewID;
		// Column names build up in sqlText and values in vt in step, and the two are joined at the
		// end. Null fields are left out of both.
		string sqlText="INSERT INTO s_dbobject(";
		string vt=") VALUES (";
		if(DBOBJECTID!=null) {
			sqlText+="dbobjectid";
			vt=vt+"'"+StringConvert.ToSqlString(DBOBJECTID)+"'";
		}

		if(SYSTEMID!=null) {
			sqlText+=",";
			vt+=",";
			sqlText+="systemid";
			vt=vt+"'"+StringConvert.ToSqlString(SYSTEMID)+"'";
		}

		if(MODULEID!=null) {
			sqlText+=",";
			vt+=",";
			sqlText+="moduleid";
			vt=vt+"'"+StringConvert.ToSqlString(MODULEID)+"'";
		}

		if(DBOBJECTNAME!=null) {
			sqlText+=",";
			vt+=",";
			sqlText+="dbobjectname";
			vt=vt+"'"+StringConvert.ToSqlString(DBOBJECTNAME)+"'";
		}

		if(CHINESENAME!=null) {
			sqlText+=",";
			vt+=",";
			sqlText+="chinesename";
			vt=vt+"'"+StringConvert.ToSqlString(CHINESENAME)+"'";
		}

		if(DBOBJECTTYPE!=null) {
			sqlText+=",";
			vt+=",";
			sqlText+="dbobjecttype";
			vt=vt+"'"+StringConvert.ToSqlString(DBOBJECTTYPE)+"'";
		}

		if(DESCRIPTION!=null) {
			sqlText+=",";
			vt+=",";
			sqlText+="description";
			vt=vt+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
		}

		if(BUILDDATE!=null) {
			sqlText+=",";
			vt+=",";
			sqlText+="builddate";
			vt=vt+"'"+StringConvert.ToSqlString(BUILDDATE)+"'";
		}

		if(CHANGEDATE!=null) {
			sqlText+=",";
			vt+=",";
			sqlText+="changedate";
			vt=vt+"'"+StringConvert.ToSqlString(CHANGEDATE)+"'";
		}

		if(MANAGER!=null) {
			sqlText+=",";
			vt+=",";
			sqlText+="manager";
			vt=vt+"'"+StringConvert.ToSqlString(MANAGER)+"'";
		}

		sqlText+=vt+")";

		try {
			DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlText);
			bOK=true;

		}catch(Exception ex) {
			ProcessException("插入记录失败",ex.Message);
		}
		return bOK;
	}

	virtual public bool InsertRows(DataView dv) {

		bool bOK=false;
		try {
			ArrayList colname=new ArrayList();
			//判断表中是否存在该列
			for(int ci=0;ci<DBObjectEnColumn.Columns.Length;ci++) {
				if(dv.Table.Columns[DBObjectEnColumn.Columns[ci]]!=null) {
					colname.Add(DBObjectEnColumn.Columns[ci]);
				}
			}

			DBAccessFactory.GetDBAccess(null).BeginTransaction();
			// Inserts every row the view currently shows, whatever its row state, with the same
			// key filling and null rules as the added-row pass of UpdateRows.
			for(int rowindex=0;rowindex<dv.Count;rowindex++) {
				string sqlText="INSERT INTO s_dbobject (";
				for(int ci=0;ci<colname.Count;ci++) {
					if(ci>0) sqlText+=",";
					sqlText+=colname[ci];
				}
				sqlText+=") VALUES (";
				if(dv[rowindex]["dbobjectid"]==null || dv[rowindex]["dbobjectid"].ToString().Length == 0){//键值自动增加
					dv[rowindex]["dbobjectid"] = this.NewID;
				}
				for(int ci=0;ci<colname.Count;ci++) {
					if(ci>0) sqlText+=",";
					if(dv[rowindex][colname[ci].ToString()].ToString().Trim().Length==0) {
						sqlText+="null";
					}
					else {
						sqlText+="'"+StringConvert.ToSqlString((dv[rowindex])[colname[ci].ToString()].ToString())+"'";
					}
				}
				sqlText+=")";
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlText);
			}
			DBAccessFactory.GetDBAccess(null).EndTransaction(true);
			bOK=true;

		}
		catch(Exception ex) {
			// Any failing row rolls back all rows inserted so far in this call.
			DBAccessFactory.GetDBAccess(null).EndTransaction(false);
			ProcessException("新增多条记录失败",ex.Message);
		}
		return bOK;
	}
}
}
