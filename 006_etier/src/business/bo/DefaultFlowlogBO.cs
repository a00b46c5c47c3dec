/*
 * Maps rows of the u_flowlog table onto one business object and runs SQL for it through the
 * database access object from DBAccessFactory. Each row ties a flow, a user, an activity, a
 * status, an activity date and a flow object under a key of its own. Retrieve fills the seven
 * string properties from the key. Update writes them back, or turns into Insert when the key is
 * blank, and Delete removes the keyed row. UpdateRows and InsertRows apply a whole DataView of
 * changes within a single transaction. Every failure is caught, raised through FireBusinessError
 * and written to the log by the constructor's handler, so callers only see null, false or -1.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;
using etier.business.bi;
using etier.util;

namespace etier.business.bo
{
	/// <summary>
	/// 对表u_flowlog的业务定制类
	/// 根据具体模块的需要，可继承本类以扩充功能
	/// </summary>
	public class DefaultFlowlogBO : DefaultFlowlogBI, BusinessInterface
	{
		/// <summary>
		/// 流程日志编号
		/// </summary>
		private String flowlogid;

		/// <summary>
		/// 流程编号
		/// </summary>
		private String flowid;

		/// <summary>
		/// 用户编号
		/// </summary>
		private String userid;

		/// <summary>
		/// 动作编号
		/// </summary>
		private String activityid;

		/// <summary>
		/// 状态编号
		/// </summary>
		private String statusid;

		/// <summary>
		/// 动作日期
		/// </summary>
		private String activitydate;

		/// <summary>
		/// 流程对象编号
		/// </summary>
		private String flowobjectid;

		/// <summary>
		/// 预先设定的新ID
		/// </summary>
		private String newId;

		/// <summary>
		/// 声明业务异常发生事件
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// 是否显示列的中文含义信息
		/// </summary>
		private bool bChinese = true;

		/// <summary>
		/// 构造函数
		/// </summary>
		public DefaultFlowlogBO()
		{
			//*********注册业务异常事件
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// 通知业务异常
		/// </summary>
		/// <param name="strOperateInfo">操作异常发生时的附加信息</param>
		/// <param name="strErrMsg">异常信息</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			//*********通知业务异常发生
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// 处理业务异常事件
		/// </summary>
		/// <param name="sender">事件触发者</param>
		/// <param name="e">业务异常事件参数</param>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			//***********写错误日志
			Log.AddLog(e.ErrMsg);
		}


		#region 属性
		/// <summary>
		/// 流程日志编号
		/// </summary>
		public String FLOWLOGID
		{
			get
			{
				return flowlogid;
			}
			set
			{
				flowlogid = value;
			}
		}
		/// <summary>
		/// 流程编号
		/// </summary>
		public String FLOWID
		{
			get
			{
				return flowid;
			}
			set
			{
				flowid = value;
			}
		}
		/// <summary>
		/// 用户编号
		/// </summary>
		public String USERID
		{
			get
			{
				return userid;
			}
			set
			{
				userid = value;
			}
		}
		/// <summary>
		/// 动作编号
		/// </summary>
		public String ACTIVITYID
		{
			get
			{
				return activityid;
			}
			set
			{
				activityid = value;
			}
		}
		/// <summary>
		/// 状态编号
		/// </summary>
		public String STATUSID
		{
			get
			{
				return statusid;
			}
			set
			{
				statusid = value;
			}
		}
		/// <summary>
		/// 动作日期
		/// </summary>
		public String ACTIVITYDATE
		{
			get
			{
				return activitydate;
			}
			set
			{
				activitydate = value;
			}
		}
		/// <summary>
		/// 流程对象编号
		/// </summary>
		public String FLOWOBJECTID
		{
			get
			{
				return flowobjectid;
			}
			set
			{
				flowobjectid = value;
			}
		}
		/// <summary>
		/// 是否显示列的中文含义
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				bChinese = value;
			}
		}
		/// <summary>
		/// 业务表记录的唯一标识id
		/// </summary>
		public String IDValue
		{
			get
			{
				// Uses the same flowlogid field as FLOWLOGID. UpdateRows sets it before calling
				// Delete, so after a batch delete the object's key is the last deleted row's key.
				return this.flowlogid;
			}
			set
			{
				flowlogid = value;
			}
		}
		/// <summary>
		/// 特意定义存取新ID的属性，提高程序的灵活性
		/// 注：虽然NewID在特殊情况如数据库无自动增值主键时仍不能满足需求，
		/// 但在一般情况下如数据库有自动增值主键时，通过本属性可屏蔽不同数据库产生新ID之间的差异，
		/// 不失为一种可行的方案。
		/// </summary>
		public String NewID
		{
			get
			{
				// A value preset through the setter is returned once and then cleared; otherwise a
				// new key for u_flowlog is requested. For example, after NewID = "A" the first
				// read returns "A" and the next read calls GetNewId, so reading this property
				// always consumes a key.
				if(newId == null)
					//如果没有设定newId,则从数据库中取新的newId
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("u_flowlog");
				else
					//如果设定过newId,则返回该newId值且使newId恢复成未设定的状态
				{
					string rValue = newId;
					newId = null;
					return rValue;
				}
			}
			set
			{
				newId = value;
			}
		}
		#endregion

		/// <summary>
		/// 按指定条件检索出匹配的记录集
		/// </summary>
		/// <param name="strWhere">条件(不含where)</param>
		/// <returns>DataView 检索结果</returns>
		virtual public DataView QueryByCondition(string strWhere)
		{
			DataView dvRst = null;
			try
			{
				string strSQL = @"SELECT flowlogid,flowid,userid,activityid,statusid,activitydate,flowobjectid FROM u_flowlog";

				// With a null or empty condition the whole table is returned; any other text goes
				// unchanged after WHERE and must be a full SQL condition.
				if (strWhere != null && strWhere.Length > 0)
				{
					strSQL = strSQL + " WHERE " + strWhere;
				}

				dvRst = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "u_flowlog");

				// The captions affect display only. The column names keep the field names that the
				// batch methods look up.
				if (IsShowChineseColumnName)
				{
					dvRst.Table.Columns["flowlogid"].Caption = "流程日志编号";

					dvRst.Table.Columns["flowid"].Caption = "流程编号";

					dvRst.Table.Columns["userid"].Caption = "用户编号";

					dvRst.Table.Columns["activityid"].Caption = "动作编号";

					dvRst.Table.Columns["statusid"].Caption = "状态编号";

					dvRst.Table.Columns["activitydate"].Caption = "动作日期";

					dvRst.Table.Columns["flowobjectid"].Caption = "流程对象编号";
				}
			}
			catch (Exception ex)
			{
				// After logging, dvRst is still null, so callers need a null check before using
				// the view.
				ProcessException("检索数据集失败", ex.Message);
			}
			return dvRst;
		}

		/// <summary>
		/// 按本记录的编号检索出单条记录并填充各属性
		/// </summary>
		/// <returns>检索成功返回true,否则返回false</returns>
		virtual public bool Retrieve()
		{
			bool bRst = false;
			try
			{
				// The lookup uses the current FLOWLOGID, so the key must be set before calling.
				string strSQL = "SELECT flowlogid,flowid,userid,activityid,statusid,activitydate,flowobjectid FROM u_flowlog WHERE flowlogid='" + StringConvert.ToSqlString(FLOWLOGID) + "'";

				object[] oRst = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if (oRst != null)
				{
					// Fields are read by position, matching the seven-column SELECT order above.
					// When no row comes back, the properties keep their values and the method
					// returns false.
					FLOWLOGID = oRst[0].ToString();
					FLOWID = oRst[1].ToString();
					USERID = oRst[2].ToString();
					ACTIVITYID = oRst[3].ToString();
					STATUSID = oRst[4].ToString();
					ACTIVITYDATE = oRst[5].ToString();
					FLOWOBJECTID = oRst[6].ToString();
					bRst = true;
				}
			}
			catch (Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}
			return bRst;
		}

		/// <summary>
		/// 按指定的条件检索出匹配的记录的记录数
		/// </summary>
		/// <param name="strWhere">SQL条件(不含where)</param>
		/// <returns>匹配的记录数</returns>
		virtual public int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSQL = "SELECT COUNT(*) FROM u_flowlog";

				if (strWhere != null && strWhere.Length > 0)
				{
					strSQL = strSQL + " WHERE " + strWhere;
				}
				object[] oRst = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if (oRst != null)
				{
					// The single COUNT(*) value is converted through its string form.
					return Convert.ToInt32(oRst[0].ToString());
				}
			}
			catch (Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			// -1 signals either a failed query or an empty result, keeping it distinct from a
			// genuine count of zero.
			return -1;
		}

		/// <summary>
		/// 删除本记录
		/// </summary>
		/// <returns>删除成功返回true,否则返回false</returns>
		virtual public bool Delete()
		{
			bool bRst = false;
			// Without a key nothing is sent and false is returned. The length test is not trimmed,
			// so a key of spaces still runs the DELETE.
			if (FLOWLOGID != null && FLOWLOGID.Length > 0)
			{
				try
				{
					string strSQL = "DELETE FROM u_flowlog WHERE flowlogid='" + StringConvert.ToSqlString(FLOWLOGID) + "'";

					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					// Success means only that no exception occurred; a key that matches no row
					// still returns true.
					bRst = true;
				}
				catch (Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
				}
			}
			return bRst;
		}

		/// <summary>
		/// 按指定条件删除表中匹配的记录
		/// </summary>
		/// <param name="strWhere">条件(不含where)</param>
		/// <returns>删除成功返回true,否则返回false</returns>
		virtual public bool DeleteByCondition(string strWhere)
		{
			bool bRst = false;
			try
			{
				string strSQL = "DELETE FROM u_flowlog";

				// A null or empty condition produces no WHERE clause, so every row in u_flowlog is
				// deleted.
				if (strWhere != null && strWhere.Length > 0)
				{
					strSQL = strSQL + " WHERE " + strWhere;
				}

				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bRst = true;
			}
			catch (Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			return bRst;
		}

		/// <summary>
		/// 更新数据表的一行或插入一行
		/// </summary>
		/// <returns>更新成功返回true,否则返回false</returns>
		virtual public bool Update()
		{
			bool bRst = false;

			// A non-blank key means the row already exists and is updated; a null or blank key
			// sends the object to Insert.
			if (FLOWLOGID != null && FLOWLOGID.Trim().Length > 0)
			{
				String strSQL = "UPDATE u_flowlog SET ";

				if (FLOWLOGID != null && FLOWLOGID.Trim().Length > 0)
				{
					// The key assignment is always present because of the outer test, so it opens
					// the SET list and each following item starts with a comma.
					strSQL += "flowlogid='" + StringConvert.ToSqlString(FLOWLOGID) + "'";
				}

				// FLOWID, ACTIVITYID and STATUSID are skipped when blank, keeping their stored
				// values.
				if (FLOWID != null && FLOWID.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL += "flowid='" + StringConvert.ToSqlString(FLOWID) + "'";
				}

				// USERID is only checked against null, unlike FLOWID, so an empty string is still
				// written to userid. ACTIVITYDATE and FLOWOBJECTID below follow the same null-only
				// rule.
				if (USERID != null)
				{
					strSQL += ",";
					strSQL += "userid='" + StringConvert.ToSqlString(USERID) + "'";
				}

				if (ACTIVITYID != null && ACTIVITYID.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL += "activityid='" + StringConvert.ToSqlString(ACTIVITYID) + "'";
				}

				if (STATUSID != null && STATUSID.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL += "statusid='" + StringConvert.ToSqlString(STATUSID) + "'";
				}

				// The date goes in as quoted text like every other value; this class does no date
				// formatting of its own.
				if (ACTIVITYDATE != null)
				{
					strSQL += ",";
					strSQL += "activitydate='" + StringConvert.ToSqlString(ACTIVITYDATE) + "'";
				}

				if (FLOWOBJECTID != null)
				{
					strSQL += ",";
					strSQL += "flowobjectid='" + StringConvert.ToSqlString(FLOWOBJECTID) + "'";
				}

				strSQL += " WHERE flowlogid='" + StringConvert.ToSqlString(FLOWLOGID) + "'";

				try
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bRst = true;
				}
				catch (Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				bRst = Insert();
			}

			return bRst;
		}

		/// <summary>
		/// 更新多条记录
		/// </summary>
		/// <param name="dv">待更新数据集</param>
		/// <returns>更新成功返回true,否则返回false</returns>
		virtual public bool UpdateRows(DataView dv)
		{
			bool bRst = false;

			try
			{
				//获取dv中包含的所有的表的列名
				ArrayList myArr = new ArrayList();
				// Only those columns from FlowlogEnColumn.Columns that also exist in the view are
				// written; DataColumnCollection returns null for a name it does not hold.
				for (int i=0;i<FlowlogEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[FlowlogEnColumn.Columns[i]]!=null)
					{
						myArr.Add(FlowlogEnColumn.Columns[i]);
					}
				}

				// The update, insert and delete passes all run inside this transaction, and any
				// exception rolls back all three in the catch block.
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();

				// Only rows modified since loading or the last accept are visited, and rows with a
				// blank key are passed over.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for (int j=0; j<dv.Count; j++)
				{
					if (dv[j]["flowlogid"].ToString().Trim().Length>0)
					{
						string sqlupdate = "UPDATE u_flowlog SET ";

						for(int i=0;i<myArr.Count;i++)
						{
							if(i>0)
								sqlupdate += ",";
							// Empty or all-space cells become SQL null. Other values are trimmed
							// here but quoted untrimmed in the insert pass.
							if(dv[j][myArr[i].ToString()].ToString().Trim().Length==0)
								sqlupdate += myArr[i]+"=null";
							else
								sqlupdate += myArr[i]+"='"+StringConvert.ToSqlString(dv[j][myArr[i].ToString()].ToString().Trim())+"'";
						}
						sqlupdate += " WHERE flowlogid='"+StringConvert.ToSqlString(dv[j]["flowlogid"].ToString())+"'";

						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sqlupdate);
					}
				}

				// Only rows added to the table are visited now. Writing a key into such a row
				// leaves it Added, so dv.Count does not change during the loop.
				dv.RowStateFilter=DataViewRowState.Added;
				for (int j=0; j<dv.Count; j++)
				{
					string sqlinsert = "INSERT INTO u_flowlog (";
					for(int i=0;i<myArr.Count;i++)
					{
						if(i>0)
							sqlinsert += ",";
						sqlinsert += myArr[i];
					}
					sqlinsert += ") VALUES (";
					// A missing key is taken from NewID and stored in the row before the values
					// are read, so the INSERT carries it and the caller sees it afterwards.
					if (dv[j]["flowlogid"].ToString().Length==0)
					{
						dv[j]["flowlogid"] = NewID;
					}
					for(int i=0;i<myArr.Count;i++)
					{
						if(i>0)
							sqlinsert += ",";
						if(dv[j][myArr[i].ToString()].ToString().Trim().Length==0)
							sqlinsert += "null";
						else
							sqlinsert += "'"+StringConvert.ToSqlString(dv[j][myArr[i].ToString()].ToString())+"'";
					}
					sqlinsert +=")";

					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sqlinsert);
				}

				// In the Deleted state the row's original values are read, which still hold the
				// key.
				dv.RowStateFilter=DataViewRowState.Deleted;
				for (int j=0; j<dv.Count; j++)
				{
					IDValue = dv[j]["flowlogid"].ToString();
					// Delete swallows its own exceptions and returns false, so this throw is what
					// triggers the rollback. The error ends up logged by both Delete and this
					// method.
					if (!Delete())
						throw new Exception("删除记录失败");
				}

				// The commit is reached only if every update, insert and delete ran without an
				// exception.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRst = true;
			}
			catch (Exception ex)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("更新多条记录失败", ex.Message);
			}

			// This is reached on both paths and puts the view back to showing current rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bRst;
		}

		/// <summary>
		/// 新增本记录
		/// </summary>
		/// <returns>更新成功返回true,否则返回false</returns>
		virtual public bool Insert()
		{
			bool bRst = false;

				// The key is always replaced by NewID, so any earlier FLOWLOGID is overwritten and
				// a preset NewID is used once.
				FLOWLOGID = NewID;

				String strSQL = "INSERT INTO u_flowlog(";
				String strTemp = ") VALUES (";

				// The key column starts both lists, which lets every later column be appended
				// after a comma.
				if (FLOWLOGID != null && FLOWLOGID.Trim().Length > 0)
				{
					strSQL += "flowlogid";
					strTemp += "'"+StringConvert.ToSqlString(FLOWLOGID)+"'";
				}

				if (FLOWID != null && FLOWID.Trim().Length > 0)
				{
					strSQL += ",";
					strTemp += ",";
					strSQL += "flowid";
					strTemp += "'"+StringConvert.ToSqlString(FLOWID)+"'";
				}

				// This follows the same null-only rule as in Update. For example, with FLOWID "5",
				// USERID "" and ACTIVITYDATE null, the statement lists flowlogid, flowid and
				// userid but not activitydate.
				if (USERID != null)
				{
					strSQL += ",";
					strTemp += ",";
					strSQL += "userid";
					strTemp += "'"+StringConvert.ToSqlString(USERID)+"'";
				}

				if (ACTIVITYID != null && ACTIVITYID.Trim().Length > 0)
				{
					strSQL += ",";
					strTemp += ",";
					strSQL += "activityid";
					strTemp += "'"+StringConvert.ToSqlString(ACTIVITYID)+"'";
				}

				if (STATUSID != null && STATUSID.Trim().Length > 0)
				{
					strSQL += ",";
					strTemp += ",";
					strSQL += "statusid";
					strTemp += "'"+StringConvert.ToSqlString(STATUSID)+"'";
				}

				if (ACTIVITYDATE != null)
				{
					strSQL += ",";
					strTemp += ",";
					strSQL += "activitydate";
					strTemp += "'"+StringConvert.ToSqlString(ACTIVITYDATE)+"'";
				}

				if (FLOWOBJECTID != null)
				{
					strSQL += ",";
					strTemp += ",";
					strSQL += "flowobjectid";
					strTemp += "'"+StringConvert.ToSqlString(FLOWOBJECTID)+"'";
				}

				strSQL = strSQL+strTemp+")";

				try
				{
					// After success, FLOWLOGID holds the key that was inserted.
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bRst = true;
				}
				catch (Exception ex)
				{
					this.ProcessException("插入记录失败", ex.Message);
				}

			return bRst;
		}

		/// <summary>
		/// 新增多条记录,为外部提供的统一进行新增记录方法
		/// </summary>
		/// <param name="dv">待插入的数据集</param>
		/// <returns>成功返回true,否则返回false</returns>
		virtual public bool InsertRows(DataView dv)
		{
			bool bRst = false;
			int i,j;

			try
			{
				//获取dv中包含的所有的表的列名
				ArrayList myArr = new ArrayList();
				for (i=0;i<FlowlogEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[FlowlogEnColumn.Columns[i]]!=null)
					{
						myArr.Add(FlowlogEnColumn.Columns[i]);
					}
				}

				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();

				// No row-state filter is applied, so all rows the view currently shows are
				// inserted, whatever their state.
				for (j=0; j<dv.Count; j++)
				{
					string sqlinsert = "INSERT INTO u_flowlog (";
					for(i=0;i<myArr.Count;i++)
					{
						if(i>0)
							sqlinsert += ",";
						sqlinsert += myArr[i];
					}
					sqlinsert += ") VALUES (";
					// A DBNull key prints as an empty string, so it also gets a new key from
					// NewID.
					if (dv[j]["flowlogid"]==null || dv[j]["flowlogid"].ToString().Length==0)
					{
						dv[j]["flowlogid"] = NewID;
					}
					for(i=0;i<myArr.Count;i++)
					{
						if(i>0)
							sqlinsert += ",";
						if(dv[j][myArr[i].ToString()].ToString().Trim().Length==0)
							sqlinsert += "null";
						else
							sqlinsert += "'"+StringConvert.ToSqlString(dv[j][myArr[i].ToString()].ToString())+"'";
					}
					sqlinsert +=")";

					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(sqlinsert);
				}

				// A single commit covers all rows, so one failing INSERT rolls back every row
				// inserted before it.
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRst = true;
			}
			catch (Exception ex)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("新增多条记录失败", ex.Message);
			}
			return bRst;
		}
	}
}
