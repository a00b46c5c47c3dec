/*
 * Handles employment contracts. It lists them with department-level and custom columns, counts
 * them and marks them invalid. It also attaches a document file and manages per-user expiry and
 * probation-end reminders in t_reminder. The listing query is built at call time from the
 * organisation levels returned by OrgLevelBI, and the validity query passes its condition through
 * it. Reminder setup first checks for an existing reminder, then calls Retrieve, derives dates
 * from ENDDATE or DIFFNUMBER and subtracts DefaultContractAlertDay.
 */
using System;
using System.Data;
using etier.db;
using etier.business;
using etier.business.bi;

using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// ContractBO 的摘要说明。
	/// </summary>
	public class ContractBO:DefaultContractBO,ContractBI
	{
		/// <summary>
		/// Joins v_contract to u_parentdepts for department ancestry and to
		/// t_customercolumn_contract for the custom columns (b.*). It wraps the result as subquery
		/// a, so strWhere can refer to the aliased department columns and the custom columns by
		/// name.
		/// </summary>
		public override DataView QueryByCondition(string strWhere)
		{
			
			try
			{
                String strSQL = "select * from (SELECT contractid,v_contract.deptid,{0} employeeid,employeeno,employeename, contractname,contracttype,fileno,signdate,startdate,diffnumber,hasenddate,enddate,description,status,b.* FROM v_contract left join u_parentdepts on v_contract.deptid=u_parentdepts.deptid LEFT OUTER JOIN t_customercolumn_contract b ON  v_contract.contractid = b.customercolumn_contractid) a";
                OrgLevelBI orglevel = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
                // {0} becomes a single deptname column when there are no organisation levels;
                // otherwise it becomes one parentNname column per level row, aliased by that row's
                // second field.
                DataView dvorg = orglevel.QueryByCondition(null);
                if (dvorg == null || dvorg.Count == 0)
                {
                    strSQL = strSQL.Replace("{0}", "deptname as 部门名称,");
             
                }
                else
                {
                    string deptname = "";
                    for (int i = 0; i < dvorg.Count; i++)
                    {
                        // Two level rows named L1 and L2 yield parent1name as L1,parent2name as
                        // L2, and the trailing comma is needed because employeeid follows {0}. The
                        // level name goes into SQL unquoted, so it must be a valid column alias.
                        deptname += "parent" + (i+1) + "name as " + dvorg[i][1]+ ",";
                    }
                    strSQL = strSQL.Replace("{0}", deptname);
                }
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSQL += " WHERE " + strWhere;
				}
				
				DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "v_contract");

                // Without captions the view is returned as built, still holding
                // customercolumn_contractid; that column is removed only in the caption branch.
                if (!IsShowChineseColumnName)
                {
                    return dv;
                }

    
                dv.Table.Columns["contractid"].Caption = "合同编号";
                dv.Table.Columns["contracttype"].Caption = "合同类型";
                dv.Table.Columns["deptid"].Caption = "部门编号";
                dv.Table.Columns["employeeid"].Caption = "员工编号";
                dv.Table.Columns["employeeno"].Caption = "员工工号";
                dv.Table.Columns["employeename"].Caption = "员工姓名";
                dv.Table.Columns["signdate"].Caption = "签订日期";
                dv.Table.Columns["contractname"].Caption = "合同名称";
                dv.Table.Columns["startdate"].Caption = "开始日期";
                dv.Table.Columns["hasenddate"].Caption = "是否无限期";
                dv.Table.Columns["enddate"].Caption = "结束日期";
                dv.Table.Columns["description"].Caption = "描述";
                dv.Table.Columns["status"].Caption = "状态";
                dv.Table.Columns["fileno"].Caption = "档案号";
                dv.Table.Columns["diffnumber"].Caption = "试用结束日期";
                dv.Table.Columns.Remove("customercolumn_contractid");

				return dv;
			}
			catch(Exception ex)
			{
				// Failure here is rethrown as BusinessException with the message appended, so
				// callers get an exception rather than a null view.
				throw new BusinessException("检索数据集失败:" + ex.Message);
			}
			
		}

		/// <summary>
		/// Counts directly on v_contract, without the department and custom-column joins, so
		/// strWhere may use only v_contract columns. Returns -1 when no record comes back or, if
		/// ProcessException returns, on failure.
		/// </summary>
		public override int GetCountByCondition(string strWhere)
		{
			try
			{

				String strSQL = "SELECT COUNT(*) FROM v_contract";

				if (strWhere != null && strWhere.Length != 0)
				{
					strSQL += " WHERE " + strWhere;
				}
				
				Object[] record = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if (record != null)
				{
					return Convert.ToInt32(record[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件取得记录数失败" , ex.Message);
			}

			return -1;
		}

		/// <summary>
		/// Sets status to 失效 on each t_contract row matching condition. An empty condition is
		/// refused, so the update never runs without a WHERE clause, and condition must use
		/// t_contract column names.
		/// </summary>
		public bool SetContractInvalidByCondition(string condition)
		{
            
            if (condition == null || condition.Length == 0)
            {
                ProcessException("合同失效设置失败", "合同条件不能为空！");
                return false;
            }
            
			try
			{

				String strSQL = "update t_contract set status='失效' where "+condition ;

				
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				return true;
			}
			catch(Exception ex)
			{
				ProcessException("合同失效设置失败" , ex.Message);
				return false;
			}
            
		}
		/// <summary>
		/// Keeps contracts whose employee is not marked 离职 in t_employee and whose status is null
		/// or other than 失效, the value SetContractInvalidByCondition writes. strWhere is ANDed on
		/// and evaluated against the wrapped query in QueryByCondition.
		/// </summary>
		public DataView QueryValidateContract(string strWhere)
		{
			try
			{
				string condition = "employeeid not in(select employeeid from t_employee where status='离职') and (status is null or status<>'失效')";

			
				if(strWhere!=null && strWhere.Length!=0)
				{
					condition += " and " + strWhere;
				}

				return QueryByCondition(condition);
			}
			catch(Exception ex)
			{
				throw new BusinessException("检索数据集失败:" + ex.Message);
			}
		}
		/// <summary>
		/// Calls base.QueryByCondition and so bypasses the override above, with its department,
		/// custom-column and caption handling; a null or empty id returns null.
		/// </summary>
		public DataView QueryByEmployeeID(string employeeid)
		{
			if(employeeid == null || employeeid.Length == 0)
			{
				return null;
			}

			return base.QueryByCondition("employeeid='" + employeeid.Replace("'", "''") + "'");
		}

		/// <summary>
		/// Needs a non-null path and a contract id, otherwise returns false. With DOCUMENTID set,
		/// the existing document is refilled from the file; otherwise a new contract document is
		/// inserted, filled from the file, and its id saved on this contract with Update.
		/// </summary>
		public bool UpdateAssociatedFile(string strFile)
		{
			bool result = false;
			if(strFile!=null && CONTRACTID != null && CONTRACTID.Length!=0)
			{
				DocumentBO dbo = new DocumentBO();
				// Errors raised by the DocumentBO are forwarded to this object's ProcessException
				// through dbo_FireBusinessError.
				dbo.FireBusinessError += new BusinessErrorEventHandler(dbo_FireBusinessError);
				if(DOCUMENTID!=null && DOCUMENTID.Length!=0)
				{
					dbo.DOCUMENTID = DOCUMENTID;
					result = dbo.UpdateFromFile(strFile);
				}
				else
				{	
					dbo.DOCUMENTNAME = "<" + CONTRACTNAME + ">关联文档";
					dbo.DOCUMENTTYPE = "合同文档";
					dbo.CHANGEDATE = DateTime.Now.ToString("yyyy-MM-dd");
					dbo.CREATEDATE = dbo.CHANGEDATE;
					dbo.EMPLOYEEID = EMPLOYEEID;
					dbo.ISCOPIED = "1";
					// Only the part after the last backslash is kept: C:\docs\a.doc gives a.doc,
					// and a bare a.doc is used as it is.
					int index = strFile.LastIndexOf('\\');
					if(index==-1)//filename only
					{
						dbo.FILENAME = strFile;
					}
					else
					{
						dbo.FILENAME = strFile.Substring(index+1);
					}
					// && stops at a failed Insert, so the file is loaded only into a row that was
					// inserted, and the contract is updated only when both steps succeed.
					if(dbo.Insert() && dbo.UpdateFromFile(strFile))
					{
						this.DOCUMENTID = dbo.DOCUMENTID;
						result = this.Update();
					}
				}
			}
			return result;

		}

        /// <summary>
        /// Returns true at once when this user already has an expiry reminder for this contract, so
        /// repeated calls add no duplicates. Retrieve is called before ENDDATE and CONTRACTNAME are
        /// read.
        /// </summary>
        public bool SetContractAlert(string userid)
        {
            if (CONTRACTID != null && CONTRACTID.Length != 0)
            {
                if (IsContractAlert(userid))
                {
                    return true;
                }
                Retrieve();
                ReminderBO reminderBO = new ReminderBO();

                try
                {
                    // ENDDATE must parse as a date; a null or unparseable value throws into the
                    // catch and returns false. With DefaultContractAlertDay set to 30, the alert
                    // falls 30 days before the end date, and the reminder ends the day after.
                    DateTime dtReminder = DateTime.Parse(ENDDATE);
                    DateTime dtAlert = dtReminder.AddDays( -ABusinessParams.BusinessParams.DefaultContractAlertDay);
                    
                    
                    reminderBO.ALERTDATE = dtAlert.ToString("yyyy-MM-dd");
                    reminderBO.ASSOCIATEDID = CONTRACTID;
                    reminderBO.DESCRIPTION = "《" + CONTRACTNAME + "》合同到期";
                    reminderBO.REMINDERDATE = dtReminder.ToString("yyyy-MM-dd");
                    reminderBO.REMINDERNAME = "《" + CONTRACTNAME + "》合同到期提醒";
                    reminderBO.REMINDERTYPE = "合同到期提醒";
                    reminderBO.REPEATTYPE = "不重复";
                    reminderBO.ENDDATE = dtReminder.AddDays(1).ToString("yyyy-MM-dd");
                    reminderBO.USERID = userid;
                    reminderBO.ISALERT = "是";
                    
                    return reminderBO.Insert();
                }
                catch (Exception ex)
                {
                    ProcessException("设置合同提醒失败" , ex.Message);
                    return false;
                }
            }
            else
            {
                ProcessException("设置合同提醒失败", "员工编号不能为空！");
                return false;
            }
        }
        /// <summary>
        /// Deletes every expiry reminder for this contract and user in one statement and returns
        /// true even when no row matched.
        /// </summary>
        public bool CancelContractAlert(string userid)
        {

            if (CONTRACTID != null && CONTRACTID.Length != 0)
            {
                try
                {
                    // A null userid matches userid='' rather than all users.
                    string condition = "remindertype='合同到期提醒' AND associatedid='" + CONTRACTID.Replace("'", "''") + "' AND userid='" + (userid ?? "").Replace("'", "''") + "'";

                    string strSQL = "DELETE FROM t_reminder WHERE " + condition;

                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    return true;
                }
                catch (Exception ex)
                {
                    ProcessException("取消合同提醒失败", ex.Message);
                    return false;
                }
            }
            else
            {
                ProcessException("取消合同提醒失败", "合同编号不能为空！");
                return false;
            }
        }
        /// <summary>
        /// Reports whether at least one expiry reminder exists for this contract and user; a null
        /// view counts as none. SetContractAlert uses it to avoid duplicates.
        /// </summary>
        public bool IsContractAlert(string userid)
        {
            if (CONTRACTID != null && CONTRACTID.Length != 0)
            {
                ReminderBO reminderBO = new ReminderBO();

                string strWhere = "remindertype='合同到期提醒' AND associatedid='" + CONTRACTID.Replace("'", "''") + "' AND userid='" + (userid ?? "").Replace("'", "''") + "'";

                DataView dv = reminderBO.QueryByCondition(strWhere);
                if (dv != null && dv.Count != 0)
                {
                    return true;

                }

                return false;
            }
            else
            {
                ProcessException("获取合同提醒失败", "合同编号不能为空！");
                return false;
            }
        }

        //试用到期
        public bool SetTryoutEndAlert(string userid)
        {
            // Follows the same flow as SetContractAlert under the probation reminder type: the
            // date comes from DIFFNUMBER, which must parse as a date, and the alert precedes it by
            // the same DefaultContractAlertDay.
            if (CONTRACTID != null && CONTRACTID.Length != 0)
            {
                if (IsTryoutEndAlert(userid))
                {
                    return true;
                }
                Retrieve();
                ReminderBO reminderBO = new ReminderBO();

                try
                {
                    DateTime dtReminder = DateTime.Parse(DIFFNUMBER);
                    DateTime dtAlert = dtReminder.AddDays(-ABusinessParams.BusinessParams.DefaultContractAlertDay);


                    reminderBO.ALERTDATE = dtAlert.ToString("yyyy-MM-dd");
                    reminderBO.ASSOCIATEDID = CONTRACTID;
                    reminderBO.DESCRIPTION = "《" + CONTRACTNAME + "》合同试用到期提醒";
                    reminderBO.REMINDERDATE = dtReminder.ToString("yyyy-MM-dd");
                    reminderBO.REMINDERNAME = "《" + CONTRACTNAME + "》合同试用到期提醒";
                    reminderBO.REMINDERTYPE = "合同试用到期提醒";
                    reminderBO.REPEATTYPE = "不重复";
                    reminderBO.ENDDATE = dtReminder.AddDays(1).ToString("yyyy-MM-dd");
                    reminderBO.USERID = userid;
                    reminderBO.ISALERT = "是";

                    return reminderBO.Insert();
                }
                catch (Exception ex)
                {
                    ProcessException("设置合同试用提醒失败", ex.Message);
                    return false;
                }
            }
            else
            {
                ProcessException("设置合同试用提醒失败", "文档编号不能为空！");
                return false;
            }
        }
        /// <summary>
        /// Removes this user's probation-end reminders for the contract and returns true whether or
        /// not any existed.
        /// </summary>
        public bool CancelTryoutEndAlert(string userid)
        {

            if (CONTRACTID != null && CONTRACTID.Length != 0)
            {
                try
                {
                    string condition = "remindertype='合同试用到期提醒' AND associatedid='" + CONTRACTID.Replace("'", "''") + "' AND userid='" + (userid ?? "").Replace("'", "''") + "'";

                    string strSQL = "DELETE FROM t_reminder WHERE " + condition;

                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    return true;
                }
                catch (Exception ex)
                {
                    ProcessException("取消合同试用提醒失败", ex.Message);
                    return false;
                }
            }
            else
            {
                ProcessException("取消合同试用提醒失败", "合同编号不能为空！");
                return false;
            }
        }
        /// <summary>
        /// Matches the reminder type string written by SetTryoutEndAlert exactly, so both must
        /// change together.
        /// </summary>
        public bool IsTryoutEndAlert(string userid)
        {
            if (CONTRACTID != null && CONTRACTID.Length != 0)
            {
                ReminderBO reminderBO = new ReminderBO();

                string strWhere = "remindertype='合同试用到期提醒' AND associatedid='" + CONTRACTID.Replace("'", "''") + "' AND userid='" + (userid ?? "").Replace("'", "''") + "'";

                DataView dv = reminderBO.QueryByCondition(strWhere);
                if (dv != null && dv.Count != 0)
                {
                    return true;

                }

                return false;
            }
            else
            {
                ProcessException("获取合同试用提醒失败", "合同编号不能为空！");
                return false;
            }
        }

		/// <summary>
		/// Passes a DocumentBO error's operation text and message on to this object's own error
		/// handling.
		/// </summary>
		private void dbo_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			ProcessException(e.OperateInfo,e.ErrMsg);
		}
	}
}
