/*
 * Maps contract records in the t_contract table to and from this object's string fields and to
 * DataViews, building SQL text by concatenation and running it through the DBAccess object
 * returned by DBAccessFactory. Single-record methods (Retrieve, Update, Insert, Delete) work on
 * the fields and key on the contractid value. The ...ByCondition methods append a caller-supplied
 * WHERE clause. UpdateRows and InsertRows write a DataView's rows inside one transaction. Each
 * method catches its exceptions and passes the message to ProcessException, which raises
 * FireBusinessError, logged through the handler the constructor subscribes; the method then
 * returns a failure value instead of throwing. New ids come from NewID, which yields a preset
 * value once or else asks the database for the next id of t_contract.
 */
using System;
using System.Collections;
using System.Data;

using etier.util;
using etier.db;
using etier.business;

namespace humanresource.business.bo
{
	/// <summary>
	/// (BO)合同实体DefaultContractBO类.
	/// </summary>
	public class DefaultContractBO : humanresource.business.bi.DefaultContractBI
	{
		/// <summary>
		/// Backing fields for the thirteen table columns, all kept as strings, dates and flags
		/// included; in Update and Insert a null field is left out of the generated SQL, so null
		/// means "not set".
		/// </summary>
		private string contractid; 
		private string contracttype; 
		private string employeeid; 
		private string signdate; 
		private string contractname; 
		private string startdate; 
		private string enddate; 
		private string description; 
		private string status; 
		private string documentid; 
		private string hasenddate; 
		private string diffnumber; 
		private string fileno; 

		//Create Message Error Event
	
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Backing field for IsShowChineseColumnName; it starts as true, so QueryByCondition sets
		/// Chinese captions unless a caller turns this off.
		/// </summary>
		bool bChinese = true;

		public DefaultContractBO()
		{
			// Subscribing here gives the event a handler from construction on, so ProcessException
			// can invoke FireBusinessError without a null check; handlers added later by callers
			// run after this one.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// Note the argument order: the error message comes first, then the operation
			// description.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation text carried in e is not written.
			etier.business.Log.AddLog(e.ErrMsg);
		}

		public string CONTRACTID
		{
			get{return contractid;}
			set{contractid=value;}
		}

		public string CONTRACTTYPE
		{
			get{return contracttype;}
			set{contracttype=value;}
		}

		public string EMPLOYEEID
		{
			get{return employeeid;}
			set{employeeid=value;}
		}

		public string SIGNDATE
		{
			get{return signdate;}
			set{signdate=value;}
		}

		public string CONTRACTNAME
		{
			get{return contractname;}
			set{contractname=value;}
		}

		public string STARTDATE
		{
			get{return startdate;}
			set{startdate=value;}
		}

		public string ENDDATE
		{
			get{return enddate;}
			set{enddate=value;}
		}

		public string DESCRIPTION
		{
			get{return description;}
			set{description=value;}
		}

		public string STATUS
		{
			get{return status;}
			set{status=value;}
		}

		public string DOCUMENTID
		{
			get{return documentid;}
			set{documentid=value;}
		}

		public string HASENDDATE
		{
			get{return hasenddate;}
			set{hasenddate=value;}
		}

		public string DIFFNUMBER
		{
			get{return diffnumber;}
			set{diffnumber=value;}
		}

		public string FILENO
		{
			get{return fileno;}
			set{fileno=value;}
		}


		/// <summary>
		/// Whether the column captions of queried data are shown in Chinese.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese=value;}
		}

		/// <summary>
		///  IDValue:返回或设置合同的编号
		/// </summary>
		public string IDValue
		{
			// Same backing field as CONTRACTID; UpdateRows sets it so that Delete targets the id
			// of each deleted row.
			get{return contractid;}
			set{contractid=value;}
		}

		private string newid = null;

		/// <summary>
		///  获取新的合同的编号
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// With no preset value, each read calls GetNewId for t_contract.
				if (newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_contract");
				}
				else
				{
					// The try/finally returns the preset value and then clears it, so a value
					// given to the setter is used by one read only. For example, after NewID="C9",
					// Insert uses "C9", and a second Insert goes back to GetNewId.
					try
					{
						return newid;
					}
					finally
					{
						newid = null;
					}
				}
			} 
			set
			{
				newid = value;
			}
		}
		

		/// <summary>
		///QueryByCondition:根据strWhere查询数据集DataView
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				string	strSql = "SELECT contractid,contracttype,employeeid,signdate,contractname,startdate,enddate,description,status,documentid,hasenddate,diffnumber,fileno "+
					"FROM t_contract";
				// A null or empty strWhere selects the whole table; otherwise the text is appended
				// unchanged after WHERE, so it must already be valid SQL condition syntax.
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_contract");			
				// Only the display captions change; column names stay as in the SELECT, so code
				// indexing the view by column name is unaffected.
				if (IsShowChineseColumnName) 
				{
					dv.Table.Columns["contractid"].Caption="合同编号";
					dv.Table.Columns["contracttype"].Caption="合同类型";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["signdate"].Caption="签订日期";
					dv.Table.Columns["contractname"].Caption="合同名称";
					dv.Table.Columns["startdate"].Caption="开始日期";
					dv.Table.Columns["enddate"].Caption="结束日期";
					dv.Table.Columns["description"].Caption="描述";
					dv.Table.Columns["status"].Caption="状态";
					dv.Table.Columns["documentid"].Caption="文档编号";
					dv.Table.Columns["hasenddate"].Caption="是否无限期";
					dv.Table.Columns["diffnumber"].Caption="试用结束日期";
					dv.Table.Columns["fileno"].Caption="档案号";		
				}
			}
			catch(Exception ex)
			{
				// When the query throws, dv stays null and null is returned, so callers must check
				// for it.
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}

		/// <summary>
		/// Retrieve:检索合同的属性
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bOk=false;
			try
			{
				string	strSql = "SELECT contractid,contracttype,employeeid,signdate,contractname,startdate,enddate,description,status,documentid,hasenddate,diffnumber,fileno "+
					"FROM t_contract "+
					"WHERE contractid='"+etier.util.StringConvert.ToSqlString(CONTRACTID==null?"":CONTRACTID)+"'";
				object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result means no row: the fields keep their earlier values and false is
				// returned. The indexes below follow the SELECT column order, so adding a column
				// means changing both.
				if (objs!=null)
				{
					// DBNull.ToString gives an empty string, so null columns come back as ""
					// rather than null, and a later Update writes them back as ''.
					CONTRACTID=objs[0].ToString();
					CONTRACTTYPE=objs[1].ToString();
					EMPLOYEEID=objs[2].ToString();
					SIGNDATE=objs[3].ToString();
					CONTRACTNAME=objs[4].ToString();
					STARTDATE=objs[5].ToString();
					ENDDATE=objs[6].ToString();
					DESCRIPTION=objs[7].ToString();
					STATUS=objs[8].ToString();
					DOCUMENTID=objs[9].ToString();
					HASENDDATE=objs[10].ToString();
					DIFFNUMBER=objs[11].ToString();
					FILENO=objs[12].ToString();
					bOk=true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bOk;
		}

		/// <summary>
		/// GetCountByCondition:根据条件查询合同的数量
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_contract";
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objs!=null)
				{
					// A matching count, including 0, is returned here; -1 means the query failed
					// or returned no row.
					return Convert.ToInt32(objs[0].ToString());
				}				
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}		
			return -1;
		}

		/// <summary>
		/// Delete:删除合同
		/// </summary>
		public virtual bool Delete()
		{
			bool bOk=false;
			// Without an id, no SQL runs and false is returned.
			if (CONTRACTID!=null && CONTRACTID.Length>0)
			{
				try
				{
                    string strSql="DELETE FROM t_contract WHERE contractid='"+etier.util.StringConvert.ToSqlString(CONTRACTID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bOk=true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bOk;
		}

		/// <summary>
		/// DeleteByCondition:根据条件删除合同
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bOk=false;
			try
			{
				string	strSql="DELETE FROM t_contract";
				// A null or empty strWhere deletes every row of t_contract.
				if(strWhere!=null&&strWhere!="")
				{
					strSql+=" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bOk=true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}		
			return bOk;
		}

		/// <summary>
		/// Update:更新合同
		/// </summary>
		public virtual bool Update()
		{
			bool bOk=false;
			// A null, empty or whitespace-only id sends the call to Insert, which assigns a new
			// id.
			if (CONTRACTID != null && CONTRACTID.Trim().Length>0)
			{
				string	strSql = "UPDATE t_contract SET ";
				if (CONTRACTID != null)
				{
					// CONTRACTID is non-null inside this branch, so contractid is always the first
					// assignment and every later column can prefix a comma. With only CONTRACTNAME
					// set besides C1 the result is UPDATE t_contract SET
					// contractid='C1',contractname='X' WHERE contractid='C1'.
					strSql = strSql + "contractid='" + etier.util.StringConvert.ToSqlString(CONTRACTID) + "'";
				}
				if (CONTRACTTYPE != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "contracttype='" + etier.util.StringConvert.ToSqlString(CONTRACTTYPE) + "'";
				}
				if (EMPLOYEEID != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "employeeid='" + etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if (SIGNDATE != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "signdate='" + etier.util.StringConvert.ToSqlString(SIGNDATE) + "'";
				}
				if (CONTRACTNAME != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "contractname='" + etier.util.StringConvert.ToSqlString(CONTRACTNAME) + "'";
				}
				if (STARTDATE != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "startdate='" + etier.util.StringConvert.ToSqlString(STARTDATE) + "'";
				}
				if (ENDDATE != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "enddate='" + etier.util.StringConvert.ToSqlString(ENDDATE) + "'";
				}
				if (DESCRIPTION != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "description='" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if (STATUS != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "status='" + etier.util.StringConvert.ToSqlString(STATUS) + "'";
				}
				if (DOCUMENTID != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "documentid='" + etier.util.StringConvert.ToSqlString(DOCUMENTID) + "'";
				}
				if (HASENDDATE != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "hasenddate='" + etier.util.StringConvert.ToSqlString(HASENDDATE) + "'";
				}
				if (DIFFNUMBER != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "diffnumber='" + etier.util.StringConvert.ToSqlString(DIFFNUMBER) + "'";
				}
				if (FILENO != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "fileno='" + etier.util.StringConvert.ToSqlString(FILENO) + "'";
				}
				// The key is assigned to itself in the SET list, so the row keeps its id.
				strSql = strSql + " WHERE contractid='"+etier.util.StringConvert.ToSqlString(CONTRACTID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bOk=true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				bOk=Insert();
			}
			return bOk;
		}

		/// <summary>
		/// UpdateRows:更新合同
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bOk=false;
			try
			{
                ArrayList al=new ArrayList();
				// Only columns listed in ContractEnColumn.Columns that also exist in the view are
				// written. Other view columns are ignored, and listed columns absent from the view
				// are neither updated nor inserted.
				for(int i=0;i<humanresource.business.bi.ContractEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[humanresource.business.bi.ContractEnColumn.Columns[i]]!=null)
					{
						al.Add(humanresource.business.bi.ContractEnColumn.Columns[i]);
					}
				}
				// The update, insert and delete passes share this transaction; an exception in any
				// of them rolls back all of them in the catch below.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					// First pass: rows modified since the last AcceptChanges, shown with their
					// current values.
					dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
					for(int i=0;i<dv.Count;i++)
					{
						// A modified row whose id is blank is skipped without an error.
						if(dv[i]["contractid"].ToString().Trim().Length>0)//要更新的记录必须有ID
						{
							string strSql="UPDATE t_contract SET ";
							for(int j=0;j<al.Count;j++)
							{
								if(j>0)
								{
									strSql+=",";
								}
								// A blank or whitespace-only cell is written as SQL null; other
								// values are trimmed and quoted.
								if(dv[i][al[j].ToString()].ToString().Trim().Length==0)
								{
									strSql+=al[j]+"=null";
								}
								else
								{
									strSql+=al[j]+"='"+etier.util.StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString().Trim())+"'";
								}
							}
							strSql+=" WHERE contractid='"+etier.util.StringConvert.ToSqlString(dv[i]["contractid"].ToString())+"'";
							DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
						}
					}
					// Second pass: rows added to the table and not yet accepted.
					dv.RowStateFilter=DataViewRowState.Added;
					for(int i=0;i<dv.Count;i++)
					{
						string strSql="INSERT INTO t_contract (";
						for(int j=0;j<al.Count;j++)
						{
							if(j>0)
							{
								strSql+=",";
							}
							strSql+=al[j];
						}
						strSql+=") VALUES (";

						//计算新的合同ID
						if(dv[i]["contractid"].ToString().Length==0)
						{
							// The new id is written into the row before the value loop, so the
							// contractid column in the list picks it up and the table matches the
							// database.
							dv[i]["contractid"]=NewID;
						}
						for(int j=0;j<al.Count;j++)
						{
							if(j>0)
							{
								strSql+=",";
							}
							if(dv[i][al[j].ToString()].ToString().Trim().Length==0)
							{
								strSql+="null";
							}
							else
							{
								// Unlike the update pass, non-blank values are inserted untrimmed.
								strSql+="'"+etier.util.StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+"'";
							}
						}	
						strSql+=")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
					// Third pass: deleted rows. Under the Deleted filter the row view exposes
					// original values, so the id read here is the one stored before deletion.
					dv.RowStateFilter=DataViewRowState.Deleted;
					for(int i=0;i<dv.Count;i++)
					{
						IDValue=dv[i]["contractid"].ToString();
						// Delete reports failure by returning false, so this turns the failure
						// into an exception that reaches the rollback.
						if (!Delete()) throw new Exception("删除记录失败");
					}
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				
				// Accepting changes only after the commit resets row states, so the same changes
				// are not sent again; after a failure they stay pending.
				dv.Table.AcceptChanges();//终于成功
				bOk=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Restores the default filter whether or not the save succeeded.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bOk;
		}

		/// <summary>
		/// Insert:插入合同
		/// </summary>
		public virtual bool Insert()
		{
			bool bOk=false;
			// Insert always takes its id from NewID, replacing any CONTRACTID already set; assign
			// NewID beforehand to choose the id.
			CONTRACTID=NewID;
			string icolumn = "INSERT INTO t_contract(",ivalue=") VALUES (";
			// When contractid is present it leads both lists, which lets each later column prefix
			// a comma.
			if (CONTRACTID != null)
			{
				icolumn += "contractid";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(CONTRACTID) + "'";
			}
			if (CONTRACTTYPE != null)
			{
				icolumn += ",";
				ivalue += ",";
				icolumn += "contracttype";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(CONTRACTTYPE) + "'";
			}
			if (EMPLOYEEID != null)
			{
				icolumn += ",";
				ivalue += ",";
				icolumn += "employeeid";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if (SIGNDATE != null)
			{
				icolumn += ",";
				ivalue += ",";
				icolumn += "signdate";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(SIGNDATE) + "'";
			}
			if (CONTRACTNAME != null)
			{
				icolumn += ",";
				ivalue += ",";
				icolumn += "contractname";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(CONTRACTNAME) + "'";
			}
			if (STARTDATE != null)
			{
				icolumn += ",";
				ivalue += ",";
				icolumn += "startdate";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(STARTDATE) + "'";
			}
			if (ENDDATE != null)
			{
				icolumn += ",";
				ivalue += ",";
				icolumn += "enddate";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(ENDDATE) + "'";
			}
			if (DESCRIPTION != null)
			{
				icolumn += ",";
				ivalue += ",";
				icolumn += "description";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if (STATUS != null)
			{
				icolumn += ",";
				ivalue += ",";
				icolumn += "status";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(STATUS) + "'";
			}
			if (DOCUMENTID != null)
			{
				icolumn += ",";
				ivalue += ",";
				icolumn += "documentid";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(DOCUMENTID) + "'";
			}
			if (HASENDDATE != null)
			{
				icolumn += ",";
				ivalue += ",";
				icolumn += "hasenddate";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(HASENDDATE) + "'";
			}
			if (DIFFNUMBER != null)
			{
				icolumn += ",";
				ivalue += ",";
				icolumn += "diffnumber";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(DIFFNUMBER) + "'";
			}
			if (FILENO != null)
			{
				icolumn += ",";
				ivalue += ",";
				icolumn += "fileno";
				ivalue = ivalue + "'" + etier.util.StringConvert.ToSqlString(FILENO) + "'";
			}
			// Example: new id C7 with only EMPLOYEEID set as E1 gives INSERT INTO
			// t_contract(contractid,employeeid) VALUES ('C7','E1').
			icolumn = icolumn + ivalue + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(icolumn);
				bOk=true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return bOk;
		}

		/// <summary>
		/// InserRows:插入合同
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bOk=false;
			try
			{
				ArrayList al=new ArrayList();			
				for(int i=0;i<humanresource.business.bi.ContractEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[humanresource.business.bi.ContractEnColumn.Columns[i]]!=null)
					{
						al.Add(humanresource.business.bi.ContractEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					// Rows are taken from dv.Count under the view's current RowStateFilter, so
					// every visible row is inserted whatever its row state.
					for(int i=0;i<dv.Count;i++)
					{
						string strSql="INSERT INTO t_contract (";
						for(int j=0;j<al.Count;j++)
						{
							if(j>0)
							{
								strSql+=",";
							}
							strSql+=al[j];
						}
						strSql+=") VALUES (";

						//计算新的合同ID
						if(dv[i]["contractid"]==null ||dv[i]["contractid"].ToString().Length==0)
						{
							// Ids are assigned before the value loop so that the contractid column
							// receives the new id.
							dv[i]["contractid"]=NewID;
						}
						for(int j=0;j<al.Count;j++)
						{
							if(j>0)
							{
								strSql+=",";
							}
							// Blank or whitespace-only cells become SQL null; other values are
							// quoted without trimming.
							if(dv[i][al[j].ToString()].ToString().Trim().Length==0)
							{
								strSql+="null";
							}
							else
							{
								strSql+="'"+etier.util.StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+"'";
							}
						}	
						strSql+=")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}				
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// After the commit, every row becomes Unchanged, so later calls to UpdateRows skip
				// them.
				dv.Table.AcceptChanges();//终于成功
				bOk=true;
			}
			catch(Exception ex)
			{
				// Rolls back all inserts from this call, reports the error, and leaves bOk false.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return bOk;
		}
	}
}
