/*
 * Reads and writes room records of table t_room, each held as nine string properties such as
 * dormitory, room number, bed count and department, by concatenating SQL text and running it
 * through DBAccessFactory.GetDBAccess(null). ROOMID selects the row: Retrieve loads it into the
 * properties, Delete removes it, and Update rewrites it or, when the key is blank, calls Insert,
 * which takes its key from NewID. UpdateRows and InsertRows send a DataView's pending rows inside
 * one transaction, using those RoomEnColumn.Columns entries the view actually contains. Database
 * exceptions are caught and handed to ProcessException, which raises FireBusinessError for
 * logging, and the method then returns false, -1 or null.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using humanresource.business.bi;
using humanresource.business.bo;
using etier.business;
using etier.db;
using etier.util;
namespace humanresource.business.bo
{
	/// <summary>
	/// ROOMID and IDValue share the roomid field; whichever is set last decides which row Retrieve,
	/// Update and Delete use.
	/// </summary>
	public class DefaultRoomBO:DefaultRoomBI
	{
		//成员变量
		private string roomid;
		private string dormitoryid;
		private string roomno;
		private string status;
		private string bednumber;
		private string honor;
		private string equipment;
		private string description;
		private string deptid;
		
		/// <summary>
		/// One-shot preset key consumed by the NewID getter; while it is null each NewID read goes
		/// to the database generator.
		/// </summary>
		private string newid=null;

		#region 构造函数及事件定义

		//BusinessError事件
		public event BusinessErrorEventHandler FireBusinessError;
		//是否将列名以中文显示	
		private bool bChinese=true;
		
		//构造函数
		public DefaultRoomBO()
		{
			// Hooking the logging handler in the constructor gives FireBusinessError a listener,
			// so ProcessException can invoke it directly without a null check as long as this
			// handler stays subscribed.
			FireBusinessError+=new BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		/// <summary>
		/// 错误信息处理及事件引发
		/// </summary>
		/// <param name="strOperateInfo">操作信息</param>
		/// <param name="strErrMsg">出错信息</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Builds the event arguments with the error message first and the operation text
			// second; the constructor's handler writes only e.ErrMsg to the log.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// 出错信息记录
		/// </summary>
		protected void OnFireBusinessError(Object sender,BusinessErrorEventArgs e)
		{
			//记录操作日志
			Log.AddLog(e.ErrMsg);
		}

		#endregion

		#region 属性

		/// <summary>
		/// 房间编号
		/// </summary>
		public string ROOMID
      {
         get{return roomid;}
         set{roomid=value;}
		}

		/// <summary>
		/// 宿舍编号
		/// </summary>
		public string DORMITORYID
      {
         get{return dormitoryid;}
         set{dormitoryid=value;}
		}

		/// <summary>
		/// 房号
		/// </summary>
		public string ROOMNO
      {
         get{return roomno;}
         set{roomno=value;}
		}

		/// <summary>
		/// 状态
		/// </summary>
		public string STATUS
      {
         get{return status;}
         set{status=value;}
		}

		/// <summary>
		/// 床位数
		/// </summary>
		public string BEDNUMBER
      {
         get{return bednumber;}
         set{bednumber=value;}
		}

		/// <summary>
		/// 获得荣誉
		/// </summary>
		public string HONOR
      {
         get{return honor;}
         set{honor=value;}
		}

		/// <summary>
		/// 装备
		/// </summary>
		public string EQUIPMENT
      {
         get{return equipment;}
         set{equipment=value;}
		}

		/// <summary>
		/// 备注
		/// </summary>
		public string DESCRIPTION
      {
         get{return description;}
         set{description=value;}
		}

		/// <summary>
		/// 部门编号
		/// </summary>
		public string DEPTID
      {
         get{return deptid;}
         set{deptid=value;}
		}

		
		/// <summary>
		/// 是否以中文相应的列名显示数据集
		/// </summary>
		public bool IsShowChineseColumnName
		{
			// True by default, so QueryByCondition applies Chinese captions unless a caller sets
			// this to false beforehand.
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

		#region 接口方法的实现

		/// <summary>
		/// 实体业务对象的主键值,返回返回实体业务对象的主键值（房间编号）
		/// </summary>
		public string IDValue
		{
			// UpdateRows writes each deleted row's key here before calling Delete, which
			// overwrites the object's current room key.
			get
			{
				return roomid;
			}
			set
			{
				roomid=value;
			}
		}

		/// <summary>
		/// 自动获得主键值
		/// </summary>
		/// <returns>主键值（房间编号）</returns>
		public virtual string NewID
		{
			get
			{
				// Declared virtual, so a subclass can change how Insert, UpdateRows and InsertRows
				// obtain keys; a preset value is returned once, e.g. NewID="K7" then two reads
				// give "K7" and then GetNewId("t_room").
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_room");
				}
				else
				{
					string tmp=newid;
					newid=null;
					return tmp;
				}
			}
			set
			{
				newid=value;
			}
		}

		/// <summary>
		/// 根据查询条件进行数据库检索，返回数据集
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				//t_room
				//List all columns

				string strSql="SELECT roomid,dormitoryid,roomno,status,bednumber,honor,equipment,description,deptid FROM t_room";
				// Without a condition all rooms are returned; a non-empty condition is appended
				// after WHERE exactly as given.
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				dv=DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_room");
				// Captions affect only display text; code that indexes columns still uses the
				// English names.
				if(IsShowChineseColumnName)
				{
						dv.Table.Columns["roomid"].Caption="房间编号";
						dv.Table.Columns["dormitoryid"].Caption="宿舍编号";
						dv.Table.Columns["roomno"].Caption="房号";
						dv.Table.Columns["status"].Caption="状态";
						dv.Table.Columns["bednumber"].Caption="床位数";
						dv.Table.Columns["honor"].Caption="获得荣誉";
						dv.Table.Columns["equipment"].Caption="装备";
						dv.Table.Columns["description"].Caption="备注";
						dv.Table.Columns["deptid"].Caption="部门编号";
				}				
			}
			catch(Exception e)
			{
				// When the query throws, dv stays null and null is returned.
				ProcessException("检索数据集失败",e.Message);				
			}
			return dv;
		}

		/// <summary>
		/// 检索用户输入记录，将检索到的记录显示在界面
		/// </summary>
		/// <returns>true:成功，false:失败</returns>
		public virtual bool Retrieve()
		{
			bool rtnValue=false;
			try
			{
				// The nine columns are selected in the order the obj indexes read them below.
				string strSql=@"SELECT roomid,dormitoryid,roomno,status,bednumber,honor,equipment,description,deptid FROM t_room WHERE roomid='"+StringConvert.ToSqlString(this.ROOMID)+"'";
				object[] obj=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// A null result means no room with this key: the properties are left untouched and
				// false is returned.
				if(obj!=null)
				{
					// DBNull fields become empty strings through ToString, so after a successful
					// Retrieve every property is non-null and a following Update writes all nine
					// columns.
					ROOMID=obj[0].ToString();
					DORMITORYID=obj[1].ToString();
					ROOMNO=obj[2].ToString();
					STATUS=obj[3].ToString();
					BEDNUMBER=obj[4].ToString();
					HONOR=obj[5].ToString();
					EQUIPMENT=obj[6].ToString();
					DESCRIPTION=obj[7].ToString();
					DEPTID=obj[8].ToString();
					
					rtnValue=true;
				}				
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return rtnValue;
		}

		/// <summary>
		/// GetCountByCondition
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_room";
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				object[] obj=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);			
				// Reads the count from the single result row; -1 below signals a failed query or
				// missing row, never a real count.
				if(obj!=null)
				{
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}

		
		/// <summary>
		/// 删除记录
		/// </summary>
		/// <returns>true:成功，false:失败</returns>
		public virtual bool Delete()
		{
			bool rtnValue=false;
			// An empty or null key sends nothing and returns false; a key of only spaces passes
			// this test.
			if(this.ROOMID!=null&&this.ROOMID.Length>0)
			{
				try
				{
					string strSql="DELETE FROM t_room WHERE roomid='"+StringConvert.ToSqlString(this.ROOMID)+"'";					
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					rtnValue=true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return rtnValue;
		}

		/// <summary>
		/// 根据查询条件删除记录
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>true:成功，false:失败</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool rtnValue=false;
			try
			{
				string strSql="DELETE FROM t_room";					
				// A null or empty condition deletes every row in t_room.
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				rtnValue=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return rtnValue;
		}

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <returns>true:成功,false:失败</returns>	
		public virtual bool Update()
		{
			bool rtnValue=false;
			// A non-blank key updates the existing row; a null or whitespace key makes Update
			// behave like Insert and assign a new key.
			if(this.ROOMID!=null&&this.ROOMID.Trim().Length>0)
			{
				//修改
				string strSql="UPDATE t_room SET ";
				// Always true inside this branch, so roomid is always the first SET item and every
				// later column starts with a comma.
				if(ROOMID!=null)
				{
				    strSql=strSql+"roomid='"+StringConvert.ToSqlString(this.ROOMID)+"'";
				}
				// Null properties are omitted and keep their stored values, while an empty string
				// is written as ''; e.g. DORMITORYID null and ROOMNO "" give ",roomno=''" with
				// dormitoryid unchanged.
				if(DORMITORYID!=null)
				{
					strSql+=",";
					strSql=strSql+"dormitoryid='"+StringConvert.ToSqlString(this.DORMITORYID)+"'";
				}
				if(ROOMNO!=null)
				{
					strSql+=",";
					strSql=strSql+"roomno='"+StringConvert.ToSqlString(this.ROOMNO)+"'";
				}
				if(STATUS!=null)
				{
					strSql+=",";
					strSql=strSql+"status='"+StringConvert.ToSqlString(this.STATUS)+"'";
				}
				// The bed count is also left out when blank after trimming, so an empty bed count
				// never replaces the stored number.
				if(BEDNUMBER!=null&&BEDNUMBER.Trim().Length>0)
				{
					strSql+=",";
					strSql=strSql+"bednumber='"+StringConvert.ToSqlString(this.BEDNUMBER)+"'";
				}
				if(HONOR!=null)
				{
					strSql+=",";
					strSql=strSql+"honor='"+StringConvert.ToSqlString(this.HONOR)+"'";
				}
				if(EQUIPMENT!=null)
				{
					strSql+=",";
					strSql=strSql+"equipment='"+StringConvert.ToSqlString(this.EQUIPMENT)+"'";
				}
				if(DESCRIPTION!=null)
				{
					strSql+=",";
					strSql=strSql+"description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
				}
				if(DEPTID!=null)
				{
					strSql+=",";
					strSql=strSql+"deptid='"+StringConvert.ToSqlString(this.DEPTID)+"'";
				}
				strSql=strSql+" WHERE roomid='"+StringConvert.ToSqlString(this.ROOMID)+"'";

				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					rtnValue=true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}				
			else
			{
				// A blank key falls through to Insert, whose result becomes the return value.
				rtnValue=Insert();
			}				
			return rtnValue;
		}

		/// <summary>
		/// 更新多条表记录
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>ture:成功,false:失败</returns>	
		public virtual bool UpdateRows(DataView dv)
		{			
			bool rtnValue=false;
			try
			{				
				ArrayList alTmp=new ArrayList();
				// Builds the column list from RoomEnColumn.Columns in that list's order, keeping
				// only names that exist in the view's table.
				for(int i=0;i<RoomEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[RoomEnColumn.Columns[i]]!=null)
						alTmp.Add(RoomEnColumn.Columns[i]);
				}
				
				// The three passes below run in one transaction, committed only when all of them
				// succeed.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();							

				// ModifiedCurrent shows only edited rows, with their current values.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				
				string strSql;				
				for(int i=0;i<dv.Count;i++)
				{
					// Edited rows with a blank key are not updated.
					if(dv[i]["roomid"].ToString().Trim().Length>0)
					{
						strSql="UPDATE t_room SET ";
						for(int j=0;j<alTmp.Count;j++)
						{							
							if(j>0)
							{
								strSql+=",";
							}
							// Each value is trimmed and a blank cell becomes SQL null; e.g. a bed
							// count cell of "  " is written as bednumber=null.
							if(dv[i][alTmp[j].ToString()].ToString().Trim().Length>0)
							{
								strSql+=alTmp[j]+"='"+StringConvert.ToSqlString(dv[i][alTmp[j].ToString()].ToString().Trim())+"'";
							}
							else
							{
								strSql+=alTmp[j]+"=null";
							}
						}						
						// The row is matched on its current roomid value, not the value it had
						// when loaded.
						strSql+=" WHERE roomid='"+StringConvert.ToSqlString(dv[i]["roomid"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}

				// Added shows rows created in the view since the last AcceptChanges.
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					strSql="INSERT INTO t_room (";
					for(int j=0;j<alTmp.Count;j++)
					{						
						if(j>0)
						{
							strSql+=",";
						}
						strSql+=alTmp[j];
					}
					strSql+=") VALUES (";
					// A blank key is replaced by NewID and stored back in the row, so the grid
					// shows the generated id after saving.
					if(dv[i]["roomid"].ToString().Length==0)
						dv[i]["roomid"]=this.NewID;
					for(int j=0;j<alTmp.Count;j++)
					{						
						if(j>0)
						{
							strSql+=",";
						}
						// Non-blank values are inserted untrimmed, unlike in the update pass
						// above.
						if(dv[i][alTmp[j].ToString()].ToString().Trim().Length>0)
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][alTmp[j].ToString()].ToString())+"'";
						}
						else
						{
							strSql+="null";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}

				// Deleted rows expose their original values through the view, which is how their
				// keys are still readable here.
				dv.RowStateFilter=DataViewRowState.Deleted;				
				for(int i=0;i<dv.Count;i++)
				{					
					IDValue=dv[i]["roomid"].ToString();
					// Delete swallows its own exception and returns false, so the failure is
					// rethrown here to roll back the whole batch.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Called only after the commit: it resets row states so the same changes are not
				// resent; after a rollback the states are kept for another attempt.
				dv.Table.AcceptChanges();
				rtnValue=true;
			}
			catch(Exception e)
			{
				// Rolls back every statement this call has already sent.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Restores the default filter whether the batch succeeded or not.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return rtnValue;			
		}

		/// <summary>
		/// 插入一条新记录
		/// </summary>
		/// <returns>ture:成功,false:失败</returns>
		public virtual bool Insert()
		{
			bool rtnValue=false;		
			// The key is always replaced by NewID, so a ROOMID set before Insert is not used.
			ROOMID=this.NewID;
			string strSql="INSERT INTO t_room(";
			string strTmp=") VALUES (";
			// The key is written first without a comma and each later pair is comma-prefixed, so
			// the statement needs NewID to return a non-null key.
			if(ROOMID!=null)
			{
				strSql+="roomid";
				strTmp+="'"+StringConvert.ToSqlString(ROOMID)+"'";
			}
			if(DORMITORYID!=null)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="dormitoryid";
				strTmp+="'"+StringConvert.ToSqlString(DORMITORYID)+"'";
			}
			if(ROOMNO!=null)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="roomno";
				strTmp+="'"+StringConvert.ToSqlString(ROOMNO)+"'";
			}
			if(STATUS!=null)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="status";
				strTmp+="'"+StringConvert.ToSqlString(STATUS)+"'";
			}
			// A blank bed count is omitted so the column is not given an empty value.
			if(BEDNUMBER!=null && BEDNUMBER.Trim().Length>0)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="bednumber";
				strTmp+="'"+StringConvert.ToSqlString(BEDNUMBER)+"'";
			}
			if(HONOR!=null)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="honor";
				strTmp+="'"+StringConvert.ToSqlString(HONOR)+"'";
			}
			if(EQUIPMENT!=null)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="equipment";
				strTmp+="'"+StringConvert.ToSqlString(EQUIPMENT)+"'";
			}
			if(DESCRIPTION!=null)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="description";
				strTmp+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			if(DEPTID!=null)
			{
				strSql+=",";
				strTmp+=",";
				strSql+="deptid";
				strTmp+="'"+StringConvert.ToSqlString(DEPTID)+"'";
			}
			// E.g. with key "K7" and only DEPTID "D2" also non-null this produces INSERT INTO
			// t_room(roomid,deptid) VALUES ('K7','D2').
			strSql=strSql+strTmp+")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				rtnValue=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return rtnValue;
		}

		/// <summary>
		/// 插入多条新记录
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>ture:成功,false:失败</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool rtnValue=false;
			try
			{
				ArrayList alTmp=new ArrayList();
				// Only RoomEnColumn.Columns entries that the view contains are inserted.
				for(int i=0;i<RoomEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[RoomEnColumn.Columns[i]]!=null)
						alTmp.Add(RoomEnColumn.Columns[i]);
				}				
				// Inserts every row visible under the view's current RowStateFilter, all inside
				// this one transaction.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				for(int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_room (";
					for(int j=0;j<alTmp.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						strSql+=alTmp[j];
					}
					strSql+=") VALUES (";
					// A DataRowView yields DBNull rather than null for an empty cell;
					// DBNull.ToString() is "", so the length check is what detects a missing key.
					if(dv[i]["roomid"]==null||dv[i]["roomid"].ToString().Length==0)
						dv[i]["roomid"]=this.NewID;
					for(int j=0;j<alTmp.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						// Blank cells become SQL null; other values are quoted as they stand.
						if(dv[i][alTmp[j].ToString()].ToString().Trim().Length>0)
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][alTmp[j].ToString()].ToString())+"'";
						}
						else
						{
							strSql+="null";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Marks the inserted rows unchanged after the commit, so a later UpdateRows on the
				// same view does not insert them again.
				dv.Table.AcceptChanges();
				rtnValue=true;
			}
			catch(Exception e)
			{
				// Rolls back all rows inserted before the failure; the row states are left as they
				// were.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return rtnValue;
		}

		#endregion

	}
}
