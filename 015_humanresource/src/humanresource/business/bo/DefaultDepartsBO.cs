/*
 * Maps the departs table, reached through ABusinessParams.BusinessParams.BeldeViaDBAccess, onto an
 * object whose properties mirror its six columns. Single-record methods key on DEPART_ID; batch
 * methods take a WHERE condition or a DataView. Statements are built by concatenation: values pass
 * through StringConvert.ToSqlString, and conditions are appended as written. Failures are caught
 * rather than thrown: they go to ProcessException, which raises FireBusinessError, and the method
 * returns false, null or -1. UpdateRows and InsertRows each run in one transaction and roll it
 * back on any exception.
 */
using System;
using System.Data;
using System.Collections;

using etier.business.util;
using etier.util;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	///  数据表 departs 的业务对象缺省实现
	/// </summary>
	public class DefaultDepartsBO:humanresource.business.bi.DefaultDepartsBI
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public DefaultDepartsBO()
		{
			// Subscribing its own logger gives the event a handler when ProcessException invokes
			// it directly; without a subscriber that call would throw a NullReferenceException.
			FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		/// <summary>
		/// 处理发生的错误
		/// </summary>
		/// <param name="strOperateInfo">低层模块反馈的操作信息</param>
		/// <param name="strErrMsg">低层模块反馈的错误信息</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// BusinessErrorEventArgs takes the message first and the operate info second, the
			// reverse of this method's parameters.
			FireBusinessError(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			// Only the message is logged; the operate info is dropped.
			etier.business.Log.AddLog(e.ErrMsg);
		}

		// 声明函数（以便编译器自动生成的接口可以实现）
		/// <summary>
		/// 事件：程序一般错误处理
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;

		// 保存每个属性的私有变量

		private string depart_id;

		private string inside_id;

		private string group_id;

		private string depart_name;

		private string principal;

		private string emp_prefix;

		/// <summary>
		/// One-shot override for NewID; null means the next id comes from the database.
		/// </summary>
		private string newid;

		// 定义属性
		public string DEPART_ID
		{
			get	{ return depart_id;	}
			set	{ depart_id = value;}
		}

		public string INSIDE_ID
		{
			get	{ return inside_id;	}
			set	{ inside_id = value;}
		}

		public string GROUP_ID
		{
			get	{ return group_id;	}
			set	{ group_id = value;}
		}

		public string DEPART_NAME
		{
			get	{ return depart_name;	}
			set	{ depart_name = value;}
		}

		public string PRINCIPAL
		{
			get	{ return principal;	}
			set	{ principal = value;}
		}

		public string EMP_PREFIX
		{
			get	{ return emp_prefix;	}
			set	{ emp_prefix = value;}
		}

		private bool bChinese=true;
		/// <summary>
		/// 是否显示字段的中文字段名
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese=value;}
		}

		/// <summary>
		/// 主键属性
		/// </summary>
		public string IDValue
		{

            // IDValue is an alias of DEPART_ID: setting either one sets both.
            get { return depart_id; }

            set { depart_id = value; }

		}

		/// <summary>
		/// 产生一个新的主键
		/// </summary>
		public string NewID
		{
			get
			{
				// Every read has an effect. A value set through the setter is returned once and
				// then cleared; otherwise the database is asked for a new departs id. Example:
				// after NewID = "D7", the first read gives D7 and the second a generated id, so
				// read it once and keep the result.
				if(newid==null)
				{
					return ABusinessParams.BusinessParams.BeldeViaDBAccess.GetNewId("departs");
				}
				else
				{
					string retVal=newid;
					newid = null;
					return retVal;
				}
			}
			set
			{
				newid=value;
			}
		}
		// 各种数据访问方法

		/// <summary>
		/// 根据条件查询数据表所对应的记录
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>匹配查询条件的数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = "SELECT depart_id,inside_id,group_id,depart_name,principal,emp_prefix"+" FROM departs";
				// A null or empty condition selects every row; otherwise the condition is placed
				// after WHERE as written.
				if(strWhere != null && strWhere.Length !=0)
				{
					strSql = strSql+" WHERE "+strWhere;
				}
				
				dv = ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryDataView(strSql,"departs");

				// Each caption is set to the column's own name.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["depart_id"].Caption = "depart_id";
					dv.Table.Columns["inside_id"].Caption = "inside_id";
					dv.Table.Columns["group_id"].Caption = "group_id";
					dv.Table.Columns["depart_name"].Caption = "depart_name";
					dv.Table.Columns["principal"].Caption = "principal";
					dv.Table.Columns["emp_prefix"].Caption = "emp_prefix";
				}

			}
			catch(Exception ee)
			{
				ProcessException("检索数据集失败",ee.Message);
			}
			
			// On failure the error is reported and dv is returned as it stood: null if the query
			// threw, or the filled view if only a caption step failed.
			return dv;
		}

		/// <summary>
		/// 根据主键检索数据表所对应的记录
		/// </summary>
		public virtual bool Retrieve()
		{
			bool retVal = false;

			try
			{
				// A null DEPART_ID is searched as the empty string. Database nulls arrive as
				// DBNull, whose ToString is empty, so such properties become "" rather than null.
				string strSql = "SELECT depart_id,inside_id,group_id,depart_name,principal,emp_prefix"+" FROM departs WHERE depart_id='"+StringConvert.ToSqlString(DEPART_ID ?? "")+"'";
				object[] obj = ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
				// No row found: the properties are left unchanged and false is returned.
				if(obj!=null)
				{
					DEPART_ID = obj[0].ToString();
					INSIDE_ID = obj[1].ToString();
					GROUP_ID = obj[2].ToString();
					DEPART_NAME = obj[3].ToString();
					PRINCIPAL = obj[4].ToString();
					EMP_PREFIX = obj[5].ToString();
					retVal = true;
				}
			}
			catch(Exception ee)
			{
				ProcessException("检索单条记录失败",ee.Message);
			}

			return retVal;
		}

		/// <summary>
		/// 根据条件查询数据表所对应的记录数
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>查询结果的记录数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM departs";
				if(strWhere != null && strWhere.Length !=0)
				{
					strSql = strSql+" WHERE "+strWhere;
				}
				object[] obj = ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
				if(obj!=null)
				{
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch(Exception ee)
			{
				ProcessException("根据条件删除记录失败",ee.Message);
			}
			// Returns -1 on error or when no row comes back, so a real count of 0 can still be
			// told apart from a failure.
			return -1;
		}

		public virtual bool Delete()
		{
			bool retVal=false;

			// A null or empty key returns false without a query and without reporting an error.
			if(DEPART_ID != null && DEPART_ID.Length !=0)
			{
				try
				{
					string strSql = "DELETE FROM departs WHERE depart_id='"+StringConvert.ToSqlString(DEPART_ID)+"'";
					ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);

					retVal=true;
				}
				catch(Exception ee)
				{
					ProcessException("删除记录失败",ee.Message);
				}
			}

			return retVal;
		}

		/// <summary>
		/// 根据条件删除数据表所对应的记录
		/// </summary>
		/// <param name="strWhere">删除条件</param>
		/// <returns>是否删除成功</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool retVal=false;

			try
			{
				// A null or empty condition deletes every row in departs.
				string strSql = "DELETE FROM departs";
				if(strWhere != null && strWhere.Length !=0)
				{
					strSql = strSql+" WHERE "+strWhere;
				}

				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);

				retVal=true;
			}
			catch(Exception ee)
			{
				ProcessException("根据条件删除记录失败",ee.Message);
			}
			return retVal;
		}

		public virtual bool Update()
		{
			bool retVal=false;

			// A null, empty or whitespace key turns the update into Insert, which assigns a new
			// id.
			if(DEPART_ID != null && DEPART_ID.Trim().Length !=0)
			{
				string strSql = "UPDATE departs SET ";
				
				// Always true at this point; putting depart_id first lets every later column start
				// with a comma.
				if(DEPART_ID != null)
				{
					strSql = strSql+"depart_id"+"='"+StringConvert.ToSqlString(DEPART_ID)+"'";
				}
				

				// Null properties are left out and keep their stored values; an empty string
				// overwrites with ''. Example: with only DEPART_NAME set, the statement is UPDATE
				// departs SET depart_id='5',depart_name='X' WHERE depart_id='5'.
				if(INSIDE_ID != null)
				{
					strSql += ",";
					strSql = strSql+"inside_id"+"='"+StringConvert.ToSqlString(INSIDE_ID)+"'";
				}
				

				if(GROUP_ID != null)
				{
					strSql += ",";
					strSql = strSql+"group_id"+"='"+StringConvert.ToSqlString(GROUP_ID)+"'";
				}
				

				if(DEPART_NAME != null)
				{
					strSql += ",";
					strSql = strSql+"depart_name"+"='"+StringConvert.ToSqlString(DEPART_NAME)+"'";
				}
				

				if(PRINCIPAL != null)
				{
					strSql += ",";
					strSql = strSql+"principal"+"='"+StringConvert.ToSqlString(PRINCIPAL)+"'";
				}
				

				if(EMP_PREFIX != null)
				{
					strSql += ",";
					strSql = strSql+"emp_prefix"+"='"+StringConvert.ToSqlString(EMP_PREFIX)+"'";
				}
				
				strSql = strSql+" WHERE depart_id='"+StringConvert.ToSqlString(DEPART_ID)+"'";
				try
				{
					ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);

					retVal=true;
				}
				catch(Exception ee)
				{
					ProcessException("更新记录失败",ee.Message);
				}
			}
			else
			{
				retVal = Insert();
			}

			return retVal;
		}

        /// <summary>
        /// Applies a DataView's pending changes in one transaction: modified rows are updated, then
        /// added rows inserted, then deleted rows removed. The view must have a depart_id column,
        /// or indexing throws and everything is rolled back. The view's RowStateFilter is changed
        /// and not restored.
        /// </summary>
        public virtual bool UpdateRows(DataView dv)
        {
            bool retVal = false;

            try
            {                
                //保存数据集中包含的指定于数据库中的字段
                ArrayList ar = new ArrayList();
                // Only columns named in DepartsEnColumn.Columns that also exist in the view are
                // written; other view columns are ignored.
                for(int i=0;i<DepartsEnColumn.Columns.Length;i++)
                {
                    if(dv.Table.Columns[DepartsEnColumn.Columns[i]]!=null)
                    {
                        ar.Add(DepartsEnColumn.Columns[i]);
                    }
                }

                ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();

                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                string strSql;
                for(int i=0;i<dv.Count;i++)
                {
                    // Modified rows with a blank depart_id are skipped. Every listed column is
                    // written; values are trimmed, and blank ones become NULL.
                    if(dv[i]["depart_id"].ToString().Trim().Length != 0)
                    {
                        strSql = "UPDATE departs SET ";
                        for(int j=0;j<ar.Count;j++)
                        {
                            if(j>0)
                            {
                                strSql += ",";
                            }
                            if(dv[i][ar[j].ToString()].ToString().Trim().Length == 0)
                            {
                                strSql = strSql+ar[j]+"=null";
                            }
                            else
                            {
                                strSql = strSql+ar[j]+"='"+StringConvert.ToSqlString(dv[i][ar[j].ToString()].ToString().Trim())+"'";
                            }
                        }
                        // The row is located by the current value of its depart_id.
                        strSql = strSql+" WHERE depart_id='"+StringConvert.ToSqlString(dv[i]["depart_id"].ToString())+"'";
                        
                        ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
                    }
                }
                
                dv.RowStateFilter = DataViewRowState.Added;
                for(int i=0;i<dv.Count;i++)
                {

                    strSql = "INSERT INTO departs (";
                    for(int j=0;j<ar.Count;j++)
                    {
                        if(j>0)
                        {
                            strSql += ",";
                        }
                        strSql = strSql+ar[j];
                    }
                    strSql += ") VALUES (";

                    // An added row with an empty depart_id gets NewID written back into the view
                    // before its values are read, so the generated id is both inserted and visible
                    // to the caller.
                    if(dv[i]["depart_id"].ToString().Length == 0)
                    {
                        dv[i]["depart_id"] = NewID;
                    }
                    for(int j=0;j<ar.Count;j++)
                    {
                        if(j>0)
                        {
                            strSql += ",";
                        }
                        // Whitespace-only values become NULL; other values are inserted untrimmed,
                        // unlike in the update branch.
                        if(dv[i][ar[j].ToString()].ToString().Trim().Length == 0)
                        {
                            strSql += "null";
                        }
                        else
                        {
                            strSql = strSql+"'"+StringConvert.ToSqlString(dv[i][ar[j].ToString()].ToString())+"'";
                        }
                    }
                    strSql += ")";
                    ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
                }
                
                // For deleted rows the view returns the original row version, so depart_id is the
                // key as it was loaded.
                dv.RowStateFilter = DataViewRowState.Deleted;
                for(int i=0;i<dv.Count;i++)
                {
                    // Delete works on this object's DEPART_ID, so each key is assigned through
                    // IDValue first; afterwards DEPART_ID holds the last deleted key.
                    IDValue=dv[i]["depart_id"].ToString();
                    // Delete logs its own errors and does not throw, so its false result is turned
                    // into an exception that rolls back the transaction.
                    if(!Delete()) throw new Exception("删除记录失败");
                }

                ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
                retVal=true;
            }
            catch(Exception ee)
            {
                // Rolls back the updates, inserts and deletes together.
                ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
                ProcessException("更新多条记录失败",ee.Message);
            }

            return retVal;
        }

		/// <summary>
		/// Always takes a fresh key from NewID and discards any DEPART_ID already set; a pending
		/// one-shot value is used up if present.
		/// </summary>
		public virtual bool Insert()
		{
			bool retVal = false;

			DEPART_ID = NewID;
			string strSql1 = "INSERT INTO departs(";
			string strSql2 = ") VALUES (";
			
			// Columns whose property is null are left out, so the database default applies.
			// depart_id comes first so the others can start with a comma.
			if(DEPART_ID != null)
			{
				strSql1 += "depart_id";
				strSql2 = strSql2+"'"+StringConvert.ToSqlString(DEPART_ID)+"'";
			}

			if(INSIDE_ID != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "inside_id";
				strSql2 = strSql2+"'"+StringConvert.ToSqlString(INSIDE_ID)+"'";
			}

			if(GROUP_ID != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "group_id";
				strSql2 = strSql2+"'"+StringConvert.ToSqlString(GROUP_ID)+"'";
			}

			if(DEPART_NAME != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "depart_name";
				strSql2 = strSql2+"'"+StringConvert.ToSqlString(DEPART_NAME)+"'";
			}

			if(PRINCIPAL != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "principal";
				strSql2 = strSql2+"'"+StringConvert.ToSqlString(PRINCIPAL)+"'";
			}

			if(EMP_PREFIX != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "emp_prefix";
				strSql2 = strSql2+"'"+StringConvert.ToSqlString(EMP_PREFIX)+"'";
			}

			string strSql = strSql1+strSql2+")";

			try
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
				
				retVal=true;
			}
			catch(Exception ee)
			{
				ProcessException("插入记录失败",ee.Message);
			}

			return retVal;
		}

		/// <summary>
		/// Inserts every row currently visible through the view, whatever its row state, in one
		/// transaction; either all rows are written or none.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool retVal = false;
			
			try
			{

				//保存数据集中包含的指定于数据库中的字段
				ArrayList ar = new ArrayList();
				for(int i=0;i<DepartsEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[DepartsEnColumn.Columns[i]]!=null)
					{
						ar.Add(DepartsEnColumn.Columns[i]);
					}
				}

				ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();

				string strSql;
				for(int i=0;i<dv.Count;i++)
				{

					strSql = "INSERT INTO departs (";
					for(int j=0;j<ar.Count;j++)
					{
						if(j>0)
						{
							strSql += ",";
						}
						strSql = strSql+ar[j];
					}
					strSql += ") VALUES (";

					// Blank ids are filled from NewID and written back into the row.
					if(dv[i]["depart_id"]==null || dv[i]["depart_id"].ToString().Length == 0)
					{
						dv[i]["depart_id"] = NewID;
					}
					for(int j=0;j<ar.Count;j++)
					{
						if(j>0)
						{
							strSql += ",";
						}
						if(dv[i][ar[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql += "null";
						}
						else
						{
							strSql = strSql+"'"+StringConvert.ToSqlString(dv[i][ar[j].ToString()].ToString())+"'";
						}
					}
					strSql += ")";
					ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
				}

				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
				retVal=true;
			}
			catch(Exception ee)
			{
				// After a failure, no row from this call remains.
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				ProcessException("新增多条记录失败",ee.Message);
			}

			return retVal;
		}
	}
}
