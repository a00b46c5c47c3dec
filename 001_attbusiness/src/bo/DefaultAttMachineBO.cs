/*
 * Maps one row of t_attmachine to twelve string fields and reads or writes it with SQL text run
 * through DBAccessFactory.GetDBAccess(). Retrieve, Update, Delete and Insert work on the fields
 * and key on ATTMACHINEID. Update falls back to Insert when that key is blank. UpdateRows and
 * InsertRows push a DataView's pending row changes inside one transaction and then call
 * AcceptChanges. Caught exceptions go through ProcessException to the FireBusinessError event, and
 * callers see failure as false, -1 or null rather than as an exception.
 */
using System;
using System.Data;
using System.Collections;
using att.business.bi;
using etier.db;
using etier.util;

namespace att.business.bo
{
	/// <summary>
	/// DefaultAttMachineBO 的摘要说明:t_attmachine
	/// </summary>
	public class DefaultAttMachineBO : DefaultAttMachineBI
	{
		private string attmachineid;
		private string attmachineno;
		private string machinename;
		private string spec;
		private string connecttype;
		private string ipaddress;
		private string serialport;
		private string description;
		private string sdktype;
		private string commpwd;
		private string baudrate;
		private string ipport;

		/// <summary>
		/// One-shot ID override read by the NewID getter; null means the next ID comes from the
		/// database.
		/// </summary>
		private string newid = null;

		#region 事件定义
		/// <summary>
		/// The constructor subscribes OnFireBusinessError, so every instance has at least the
		/// logging handler attached before any data method can raise this.
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// 处理异常
		/// </summary>
		/// <param name="strOperateInfo"></param>
		/// <param name="strErrMsg"></param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Raises FireBusinessError with the message and a description of the failed operation;
			// this is the only path the data methods use to report a caught exception.
			FireBusinessError(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		/// <summary>
		/// 默认的异常处理程序
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region 属性定义
			public string ATTMACHINEID
			{
				get{	return attmachineid;}
				set{ attmachineid = value;}
			}
			public string ATTMACHINENO
			{
				get{	return attmachineno;}
				set{ attmachineno = value;}
			}
			public string MACHINENAME
			{
				get{	return machinename;}
				set{ machinename = value;}
			}
			public string SPEC
			{
				get{	return spec;}
				set{ spec = value;}
			}
			public string CONNECTTYPE
			{
				get{	return connecttype;}
				set{ connecttype = value;}
			}
			public string IPADDRESS
			{
				get{	return ipaddress;}
				set{ ipaddress = value;}
			}
			public string SERIALPORT
			{
				get{	return serialport;}
				set{ serialport = value;}
			}
			public string DESCRIPTION
			{
				get{	return description;}
				set{ description = value;}
			}
			public string SDKTYPE
			{
				get{	return sdktype;}
				set{ sdktype = value;}
			}
			public string COMMPWD
			{
				get{	return commpwd;}
				set{ commpwd = value;}
			}
			public string BAUDRATE
			{
				get{	return baudrate;}
				set{ baudrate = value;}
			}
			public string IPPORT
			{
				get{	return ipport;}
				set{ ipport = value;}
			}
			/// <summary>
			/// Defaults to true, so QueryByCondition sets the Chinese column captions unless a
			/// caller turns this off.
			/// </summary>
			private bool bChinese=true;
			public bool IsShowChineseColumnName
			{
				get{return bChinese;}
				set{bChinese=value;}
			}

			/// <summary>
			/// Alias for ATTMACHINEID; UpdateRows sets it before calling Delete, and Insert clears
			/// it on failure.
			/// </summary>
			public string IDValue
			{
				get{	return attmachineid;}
				set{ attmachineid = value;}
			}

		#endregion

		public DefaultAttMachineBO()
		{
			FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
		}
		
		#region 自动代码
	
		/// <summary>
		/// 自动产生的默认操作
		/// </summary>
		/// <returns></returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			
			try
			{
				// strWhere is appended verbatim after WHERE, so callers pass a complete SQL
				// condition fragment without the keyword; null or empty selects every row.
				string strSQL="SELECT attmachineid,attmachineno,machinename,spec,connecttype,ipaddress,serialport,description,sdktype,commpwd,baudrate,ipport FROM t_attmachine";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSQL +=" WHERE "+strWhere;
				}
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"t_attmachine");
				// Only Caption changes; ColumnName stays the database name, so code that indexes
				// columns by name is unaffected.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["attmachineid"].Caption="编号";
					dv.Table.Columns["attmachineno"].Caption="设备代码";
					dv.Table.Columns["machinename"].Caption="设备名称";
					dv.Table.Columns["spec"].Caption="型号";
					dv.Table.Columns["connecttype"].Caption="通讯方式";
					dv.Table.Columns["ipaddress"].Caption="IP地址";
					dv.Table.Columns["serialport"].Caption="序列号";
					dv.Table.Columns["description"].Caption="注册码";
					dv.Table.Columns["sdktype"].Caption="接口类型";
					dv.Table.Columns["commpwd"].Caption="通讯密码";
					dv.Table.Columns["baudrate"].Caption="波特率";
					dv.Table.Columns["ipport"].Caption="IP端口";
				}
			}
			catch (Exception ex)
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			// Stays null if the query or a caption lookup threw, so callers must check before
			// binding.
			return dv;
		}
		
		/// <summary>
		/// 自动产生的默认操作
		/// </summary>
		/// <returns></returns>
		public virtual bool Retrieve()
		{
			bool bReturn=false;
			
			try
			{
				// Looks up the row by the current ATTMACHINEID; the key passes through
				// StringConvert.ToSqlString before it is quoted.
				string strSQL="SELECT attmachineid,attmachineno,machinename,spec,connecttype,ipaddress,serialport,description,sdktype,commpwd,baudrate,ipport FROM t_attmachine WHERE attmachineid='"+StringConvert.ToSqlString(ATTMACHINEID)+"'";
				object[] objItems=DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				// A null result means no matching row; the fields keep their earlier values and
				// the method returns false.
				if(objItems!=null)
				{
					// Indexes follow the SELECT column order above, so adding a column means
					// changing both together; a database null becomes an empty string through
					// DBNull.ToString().
					ATTMACHINEID=objItems[0].ToString();
					ATTMACHINENO=objItems[1].ToString();
					MACHINENAME=objItems[2].ToString();
					SPEC=objItems[3].ToString();
					CONNECTTYPE=objItems[4].ToString();
					IPADDRESS=objItems[5].ToString();
					SERIALPORT=objItems[6].ToString();
					DESCRIPTION=objItems[7].ToString();
					SDKTYPE=objItems[8].ToString();
					COMMPWD=objItems[9].ToString();
					BAUDRATE=objItems[10].ToString();
					IPPORT=objItems[11].ToString();
					bReturn=true;
				}
			}
			catch (Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bReturn;
		}

		/// <summary>
		/// 根据条件查询记录数
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSQL="SELECT COUNT(*) FROM t_attmachine";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSQL += " WHERE "+strWhere;
				}
				object[] objItems=DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objItems != null)
				{
					// The scalar is converted through its string form, for example a count object
					// 7 becomes "7" and then 7.
					return Convert.ToInt32(objItems[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}
			// -1 is returned both when the query fails and when it yields no record, so it cannot
			// be a valid count.
			return -1;
		}

		/// <summary>
		/// 自动产生的默认操作
		/// </summary>
		/// <returns></returns>
		public virtual bool Delete()
		{
			bool bReturn=false;
			// Without a key nothing is sent to the database and false is returned.
			if(ATTMACHINEID!=null && ATTMACHINEID.Length>0)
			{
				try
				{
					string strSQL="DELETE FROM t_attmachine WHERE attmachineid='"+StringConvert.ToSqlString(ATTMACHINEID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bReturn=true;
				}
				catch (Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bReturn;
		}
		
		/// <summary>
		/// 根据条件删除记录
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bReturn=false;
			try
			{
				// With no strWhere this deletes every row in the table.
				string strSQL="DELETE FROM t_attmachine";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSQL +=" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bReturn=true;
			}
			catch (Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bReturn;
		}
		
		/// <summary>
		/// 自动产生的默认操作
		/// </summary>
		/// <returns></returns>
		public virtual bool Update()
		{
			bool bReturn=false;

			// A blank key is treated as a new record, so the whole call becomes Insert, which then
			// assigns a fresh ID.
			if(ATTMACHINEID != null && ATTMACHINEID.Trim().Length>0)
			{
				//存在记录,下面就可以更新
				string strSQL="UPDATE t_attmachine SET ";
				if(ATTMACHINEID != null && ATTMACHINEID.Trim().Length>0)
				{
					// The key is always written first because the guard above ensures it exists,
					// which lets every later clause start with a comma.
					strSQL +=  "attmachineid='"+StringConvert.ToSqlString(ATTMACHINEID)+"'";
				}
				// Null fields are left out of SET, so their stored values stay as they are, while
				// an empty string overwrites the column with ''.
				if(ATTMACHINENO != null)
				{
					strSQL += ",";
					strSQL +=  "attmachineno='"+StringConvert.ToSqlString(ATTMACHINENO)+"'";
				}
				if(MACHINENAME != null)
				{
					strSQL += ",";
					strSQL +=  "machinename='"+StringConvert.ToSqlString(MACHINENAME)+"'";
				}
				if(SPEC != null)
				{
					strSQL += ",";
					strSQL +=  "spec='"+StringConvert.ToSqlString(SPEC)+"'";
				}
				if(CONNECTTYPE != null)
				{
					strSQL += ",";
					strSQL +=  "connecttype='"+StringConvert.ToSqlString(CONNECTTYPE)+"'";
				}
				if(IPADDRESS != null)
				{
					strSQL += ",";
					strSQL +=  "ipaddress='"+StringConvert.ToSqlString(IPADDRESS)+"'";
				}
				if(SERIALPORT != null)
				{
					strSQL += ",";
					strSQL +=  "serialport='"+StringConvert.ToSqlString(SERIALPORT)+"'";
				}
				if(DESCRIPTION != null)
				{
					strSQL += ",";
					strSQL +=  "description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				if(SDKTYPE != null)
				{
					strSQL += ",";
					strSQL +=  "sdktype='"+StringConvert.ToSqlString(SDKTYPE)+"'";
				}
				if(COMMPWD != null)
				{
					strSQL += ",";
					strSQL +=  "commpwd='"+StringConvert.ToSqlString(COMMPWD)+"'";
				}
				// BAUDRATE and IPPORT are also skipped when blank, unlike the other fields, so an
				// empty value never replaces a stored one.
				if(BAUDRATE != null && BAUDRATE.Trim().Length>0)
				{
					strSQL += ",";
					strSQL +=  "baudrate='"+StringConvert.ToSqlString(BAUDRATE)+"'";
				}
				if(IPPORT != null && IPPORT.Trim().Length>0)
				{
					strSQL += ",";
					strSQL +=  "ipport='"+StringConvert.ToSqlString(IPPORT)+"'";
				}
				strSQL +=" WHERE attmachineid='"+StringConvert.ToSqlString(ATTMACHINEID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bReturn=true;
				}
				catch (Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				//不存在记录，插入
				bReturn= Insert();
			}
			return bReturn;
		}

		/// <summary>
		/// 自动产生的默认操作
		/// </summary>
		/// <returns></returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn=false;
			try
			{
				ArrayList alColumns = new ArrayList();
				// Keeps only the column names that exist in the view, without the key, so
				// UpdateRows can take a view holding a subset of columns; the key is handled
				// separately in each statement.
				for(int i=0;i<AttMachineEnColumn.Columns.Length;i++)
				{
					if(AttMachineEnColumn.Columns[i]!="attmachineid"&&dv.Table.Columns[AttMachineEnColumn.Columns[i]]!=null)
						alColumns.Add(AttMachineEnColumn.Columns[i]);
				}

				//开始事务
				DBAccessFactory.GetDBAccess().BeginTransaction();


				//更新记录
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent ;
				// The filter was just set to ModifiedCurrent, so this loop sees only edited rows;
				// rows with a blank key are skipped rather than failing.
				for(int i=0;i<dv.Count;i++)
				{
					if(dv[i]["attmachineid"].ToString().Trim().Length==0)
						continue;
					string strSQL="UPDATE t_attmachine SET ";
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
							strSQL += ",";
						// A blank or whitespace value is written as SQL null; any other value is
						// trimmed, then quoted.
						if(dv[i][alColumns[j].ToString()].ToString().Trim().Length==0)
							strSQL +=  alColumns[j]+"=null";
						else
							strSQL +=  alColumns[j]+"='"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim())+"'";
					}
					strSQL +=" WHERE attmachineid='"+StringConvert.ToSqlString(dv[i]["attmachineid"].ToString())+"'";
					
					//执行更新
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
				
				//插入新增的行
				dv.RowStateFilter=DataViewRowState.Added ;
				// The filter now shows only Added rows; IDs are requested only when there is at
				// least one.
				if(dv.Count>0)
				{
					string[] Ids = DBAccessFactory.GetDBAccess().GetNewIds("t_attmachine",dv.Count);
					for(int i=0;i<dv.Count;i++)
					{
						string strSQL="INSERT INTO t_attmachine (attmachineid";
						for(int j=0;j<alColumns.Count;j++)
						{
							strSQL += ",";
							strSQL +=  alColumns[j];
						}
						// Ids[i] is used only when the row has no key, so an added row that
						// already has one keeps it and its reserved ID goes unused. Writing the
						// key back to the row lets the caller see the assigned ID.
						if(dv[i]["attmachineid"].ToString().Length==0)
							dv[i]["attmachineid"]=Ids[i];

						strSQL +=") VALUES ('"+StringConvert.ToSqlString(dv[i]["attmachineid"].ToString())+"'";
						for(int j=0;j<alColumns.Count;j++)
						{
							strSQL += ",";
							if(dv[i][alColumns[j].ToString()].ToString().Trim().Length==0)
								strSQL +="null";
							else
								strSQL +="'"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString())+"'";
						}
						strSQL+=")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}

				//删除记录
				dv.RowStateFilter=DataViewRowState.Deleted ;
				// Under the Deleted filter the row view gives the original values, which is how
				// the key of a removed row is still readable here.
				for(int i=0;i<dv.Count;i++)
				{
					// Setting IDValue makes the single-record Delete act on this row, and it
					// overwrites whatever key the object held before the call.
					IDValue = dv[i]["attmachineid"].ToString();
					// Delete reports its own error through ProcessException and returns false; the
					// throw then sends control to the catch below so the transaction is rolled
					// back. A blank key makes Delete return false without running SQL, so it is
					// tolerated.
					if(!Delete() && IDValue.Trim().Length>0)
						throw new Exception("删除记录失败");
				}

				//结束事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);

				//修改DataSet
				dv.Table.AcceptChanges();
				
				// AcceptChanges ran only after the commit, so on failure the rows keep their
				// states and the same view can be submitted again.
				bReturn=true;
			}
			catch(Exception ex)
			{
				//事务回滚
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				// Rolls back every statement in this call; the view's row states are left
				// untouched.
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Runs on both success and failure so the caller's view stops showing only deleted
			// rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bReturn;
		}

		/// <summary>
		/// 产生一个新的ID
		/// </summary>
		public virtual string NewID
		{
			// A value stored through the setter is returned once and cleared, so a second read
			// asks the database for a new ID. For example, after setting NewID to "A1", the first
			// read gives "A1" and the next gives a generated ID.
			get
			{
				if(newid != null)
				{
					string id = newid;
					newid = null;
					return id;
				}
				else
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_attmachine");
				}
			}
			set
			{
				newid = value;
			}
		}

		/// <summary>
		/// 自动产生的默认操作
		/// </summary>
		/// <returns></returns>
		public virtual bool Insert()
		{
			bool bReturn=false;
			// Any existing ATTMACHINEID is replaced here; to insert with a chosen key, assign it
			// to NewID first.
			ATTMACHINEID=NewID;
			string strSQL="INSERT INTO t_attmachine(";
			string strValues=") VALUES (";
			if(ATTMACHINEID != null && ATTMACHINEID.Trim().Length>0)
			{
				strSQL +="attmachineid";
				strValues +="'"+StringConvert.ToSqlString(ATTMACHINEID)+"'";
			}
			// Nullable fields are included only when non-null; BAUDRATE and IPPORT also need
			// non-blank text, matching Update.
			if(ATTMACHINENO != null)
			{
				strSQL += ",";
				strValues += ",";
				strSQL +="attmachineno";
				strValues +="'"+StringConvert.ToSqlString(ATTMACHINENO)+"'";
			}
			if(MACHINENAME != null)
			{
				strSQL += ",";
				strValues += ",";
				strSQL +="machinename";
				strValues +="'"+StringConvert.ToSqlString(MACHINENAME)+"'";
			}
			if(SPEC != null)
			{
				strSQL += ",";
				strValues += ",";
				strSQL +="spec";
				strValues +="'"+StringConvert.ToSqlString(SPEC)+"'";
			}
			if(CONNECTTYPE != null)
			{
				strSQL += ",";
				strValues += ",";
				strSQL +="connecttype";
				strValues +="'"+StringConvert.ToSqlString(CONNECTTYPE)+"'";
			}
			if(IPADDRESS != null)
			{
				strSQL += ",";
				strValues += ",";
				strSQL +="ipaddress";
				strValues +="'"+StringConvert.ToSqlString(IPADDRESS)+"'";
			}
			if(SERIALPORT != null)
			{
				strSQL += ",";
				strValues += ",";
				strSQL +="serialport";
				strValues +="'"+StringConvert.ToSqlString(SERIALPORT)+"'";
			}
			if(DESCRIPTION != null)
			{
				strSQL += ",";
				strValues += ",";
				strSQL +="description";
				strValues +="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			if(SDKTYPE != null)
			{
				strSQL += ",";
				strValues += ",";
				strSQL +="sdktype";
				strValues +="'"+StringConvert.ToSqlString(SDKTYPE)+"'";
			}
			if(COMMPWD != null)
			{
				strSQL += ",";
				strValues += ",";
				strSQL +="commpwd";
				strValues +="'"+StringConvert.ToSqlString(COMMPWD)+"'";
			}
			if(BAUDRATE != null && BAUDRATE.Trim().Length>0)
			{
				strSQL += ",";
				strValues += ",";
				strSQL +="baudrate";
				strValues +="'"+StringConvert.ToSqlString(BAUDRATE)+"'";
			}
			if(IPPORT != null && IPPORT.Trim().Length>0)
			{
				strSQL += ",";
				strValues += ",";
				strSQL +="ipport";
				strValues +="'"+StringConvert.ToSqlString(IPPORT)+"'";
			}
			strSQL += strValues+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bReturn=true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			if(!bReturn)
			{
				// Clearing the key after a failed insert means a later Update call takes the
				// Insert path again instead of updating a row that was never written.
				IDValue=null;
			}
			return bReturn;
		}

		/// <summary>
		/// 自动产生的默认操作
		/// </summary>
		/// <returns></returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bReturn=false;
			// A null or empty view returns false without touching the database.
			if(dv==null || dv.Count==0)
				return false;
			try
			{
				ArrayList alColumns = new ArrayList();
				//产生一个新的ID
				string[] Ids = DBAccessFactory.GetDBAccess().GetNewIds("t_attmachine",dv.Count);
				for(int i=0;i<AttMachineEnColumn.Columns.Length;i++)
				{
					// Unlike UpdateRows, the key column is kept in the list when the view has it,
					// so it is written like any other column.
					if(dv.Table.Columns[AttMachineEnColumn.Columns[i]]!=null)
						alColumns.Add(AttMachineEnColumn.Columns[i]);
				}

				//开始事务
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//操作记录
				for(int i=0;i<dv.Count;i++)
				{
					string strSQL="INSERT INTO t_attmachine (";
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
							strSQL += ",";
						strSQL += alColumns[j];
					}
					strSQL+=") VALUES (";

					// Row i gets Ids[i] only when its key is missing or empty; the value is
					// written back to the view, so the caller sees the generated key.
					if(dv[i]["attmachineid"]== null || dv[i]["attmachineid"].ToString().Length==0)
						dv[i]["attmachineid"] = Ids[i];
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
							strSQL += ",";
						// Blank values become SQL null, while non-blank values are quoted
						// untrimmed, unlike the modified-row path in UpdateRows, which trims them.
						if(dv[i][alColumns[j].ToString()].ToString().Trim().Length==0)
							strSQL +="null";
						else
							strSQL +="'"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString())+"'";
					}
					strSQL+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}

				//结束事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);

				//修改DataSet
				dv.Table.AcceptChanges();

				bReturn=true;
			}
			catch(Exception ex)
			{
				//事务回滚
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return bReturn;
		}
	
		#endregion
	}
}
