/*
 * Manages monthly attendance records, whose item columns att00, att01 and so on line up by
 * position with the configured attendance items. QueryByCondition builds its select list from the
 * current item count and org levels. Its "1=2" form returns an empty table with that schema, which
 * AddMonth, AddEmployee and Import fill with new rows before saving them through the inherited
 * InsertRows or UpdateRows. AddMonth seeds zeroed rows for a month from employees and temporary
 * salary records, Import replaces a whole month from a spreadsheet, and Recalculate rewrites item
 * columns from SQL formulas stored with each item.
 */
using System;
using System.Data;
using System.Collections;
using salary.business.bi;
using humanresource.business;
using humanresource.business.bi;
using etier.business.bi;
using etier.business.common;
using etier.db;
using etier.business;
using etier.report;

namespace salary.business.bo
{
	/// <summary>
	/// AttendanceBO 的摘要说明。
	/// </summary>
	public class AttendanceBO:DefaultAttendanceBO,AttendanceBI
	{
		protected AttendanceItemBI _attendanceitembi=ABOFactory.BOFactory.GetAttendanceItemBI();
        /// <summary>
        /// Shared lookup object: AddMonth and Import set its IDValue or EMPLOYEENO and then call
        /// Retrieve or RetrieveByEmployeeNo, so its state changes on every loop pass.
        /// </summary>
        private EmployeeBI _employeebi = humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
        private SystemParamBI _systemparambi=etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI();
        private TempSalaryBI _tempsalarybi = ABOFactory.BOFactory.GetTempSalaryBI();
        private OrgLevelBI _orglevelbi = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();

		/// <summary>
		/// 转义SQL字符串中的单引号。
		/// </summary>
		private static string EscapeSql(string value)
		{
			if(value==null)
			{
				return null;
			}
			// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
			// O'Neil becomes O''Neil; null passes through unchanged.
			return value.Replace("'","''");
		}

		#region QueryByCondition
		/// <summary>
		/// 根据过滤条件检索记录。
		/// </summary>
		/// <param name="strWhere">过滤条件</param>
		/// <returns>数据集</returns>
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dvData=null;
			try
			{
				//查询考勤项目
				DataView dv=_attendanceitembi.QueryByCondition(null);
				// Builds one "attNN," entry per configured item, zero-padded by index, so three
				// items give "att00,att01,att02,", spliced into the select list in that order.
				string strAtt01="";
				int i;
				
				//检测配置的考勤项目
				if(dv!=null)
				{
					for(i=0;i<dv.Count;i++)
					{
						strAtt01=strAtt01+"att"+i.ToString("00")+",";
					}
				}
				else
				{
					// A null item view is reported and ends the query with null.
					ProcessException("查询考勤失败","确认是否配置考勤项目！");
					return null;
				}

				//读取考勤数据
				String strSql="SELECT attendanceid,{0}  workmonth,employeeid,employeeno,employeename,positiontype,status,"+strAtt01+
					"description FROM v_attendance LEFT OUTER JOIN u_parentdepts ON v_attendance.deptid = u_parentdepts.deptid";
				//查询部门等级
				DataView dvLevel=_orglevelbi.QueryByCondition(null);
				string strdept;

				// With no org levels the {0} slot gets a single department name column; otherwise
				// level i adds parent(i+1)name aliased to the value of that level row's second
				// column, so two levels give "parent1name as X,parent2name as Y," where X and Y
				// are those values.
				if(dvLevel==null||dvLevel.Count==0)
				{
					strSql=strSql.Replace("{0}","deptname as 部门名称,");
				}
				else
				{
					strdept="";
					for(i=0;i<dvLevel.Count;i++)
					{
						strdept=strdept+"parent"+(i+1).ToString()+"name as "+dvLevel[i][1]+",";
					}
					strSql=strSql.Replace("{0}",strdept);
				}
				//过滤条件
				if (strWhere!=null&&strWhere.Length!=0)
				{
                    // The attendance view and u_parentdepts are joined on deptid, so the filter's
                    // deptid is qualified to v_attendance; the replacement is plain text and
                    // changes every occurrence in the filter.
                    strWhere = strWhere.Replace("deptid", "v_attendance.deptid");
                    strSql=strSql+" WHERE "+strWhere;
				}

                strSql += "  ORDER BY ordernumber, oid";

                dvData = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_attendance");

				//使用中文列名
				if (IsShowChineseColumnName)
				{
					dvData.Table.Columns["attendanceid"].Caption="月考勤编号";
					dvData.Table.Columns["workmonth"].Caption="月份";
					dvData.Table.Columns["employeeid"].Caption="员工编号";
					dvData.Table.Columns["employeeno"].Caption="工号";
					dvData.Table.Columns["employeename"].Caption="员工姓名";
					dvData.Table.Columns["positiontype"].Caption="工种";
					dvData.Table.Columns["status"].Caption="员工状态";
					// Item captions use the same index that named the att columns, so att02 gets
					// the itemname of the third item row.
					for(i=0;i<dv.Count;i++)
					{
						dvData.Table.Columns["att"+i.ToString("00")].Caption=dv[i]["itemname"].ToString();
					}
					dvData.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception e)
			{
				// Any failure, including a missing column while setting captions, is reported and
				// dvData is returned as it stands, possibly null.
				ProcessException("检索数据集失败",e.Message);
			}
			return dvData;
		}
		#endregion

		#region AddMonth
		/// <summary>
		/// 插入一个月份的考勤记录。
		/// </summary>
		/// <param name="month">月份(格式：yyyy-MM)</param>
		/// <returns>成功返回true,失败返回false</returns>
		public bool AddMonth(string month)
		{
			// This overload never overwrites: a month with any attendance row already present is
			// refused.
			if(IsExistingMonth(month))
			{
				ProcessException("新开月份考勤记录失败","月份"+month+"的考勤记录已经存在！");
				return false;
			}
			// The always-false filter returns no rows but the full column set, giving an empty
			// table to add the new rows into.
			DataView dv=this.QueryByCondition("1=2");
			// Appending -31 turns the month into an upper bound, e.g. "2024-05" gives
			// startdate<='2024-05-31', selecting employees who started by that month's end.
			DataView dvEmp=_employeebi.QuerySimpleByCondition("startdate<='"+EscapeSql(month)+"-31'");

			DataView dvTemp=_tempsalarybi.QueryByCondition("salarydate='"+EscapeSql(month)+"'");
		
			string strid;
			DataRowView NewRow;
			string strFieldName;
			int j;
			DataRowView drView;
			string strFieldName2;
			int k;

			//察看在职的员工是否有工资计算记录
			for (int i=0;i<dvEmp.Count;i++)
			{
				strid=dvEmp[i]["employeeid"].ToString();
				// An employee who has a temporary salary row for the month is skipped here and
				// handled by the second loop instead.
				dvTemp.RowFilter="employeeid='"+EscapeSql(strid)+"' and salarydate='"+EscapeSql(month)+"'";
				if(dvTemp.Count==0)
				{
					//插入记录
					NewRow=dv.AddNew();
					
					NewRow["workmonth"]=month;
					NewRow["description"]="";
					NewRow["employeeid"]=dvEmp[i]["employeeid"];
					NewRow["employeeno"]=dvEmp[i]["employeeno"];
					
					//更新考勤项目
					for(j=0;j<dv.Table.Columns.Count;j++)
					{
						strFieldName=dv.Table.Columns[j].ColumnName;
						// Every column whose name starts with att, other than attendanceid, is an
						// item column and starts at 0.
						if(strFieldName.IndexOf("att")==0&&strFieldName!="attendanceid")
						{
							NewRow[strFieldName]=0;
						}
					}
					NewRow.EndEdit();
				}
			}

			// Clearing the filter restores all temporary salary rows for the month; each one whose
			// employee can be retrieved gets its own row, with employeeno taken from the retrieved
			// employee.
			dvTemp.RowFilter=null;
			//察看需要月结的员工是否已插入考勤记录
			for(k=0;k<dvTemp.Count;k++)
			{
				_employeebi.IDValue=dvTemp[k]["employeeid"].ToString();
				if(_employeebi.Retrieve())
				{
					//插入记录
					drView=dv.AddNew();
					
					drView["workmonth"]=month;
					drView["description"]="";
					drView["employeeid"]=dvTemp[k]["employeeid"];
					drView["employeeno"]=_employeebi.EMPLOYEENO;
					
					//更新考勤项目
					for(j=0;j<dv.Table.Columns.Count;j++)
					{
						strFieldName2=dv.Table.Columns[j].ColumnName;
						if(strFieldName2.IndexOf("att")==0&&strFieldName2!="attendanceid")
						{
							drView[strFieldName2]=0;
						}
					}
					drView.EndEdit();
				}
			}

			// Rows from both loops are saved together through the inherited InsertRows, whose
			// result is returned.
			return InsertRows(dv);
		}
		#endregion

		#region AddMonth 插入一个月份的部门考勤记录。
		/// <summary>
		/// 插入一个月份的部门考勤记录。
		/// </summary>
		/// <param name="month">月份(格式：yyyy-MM)</param>
		/// <param name="deptcondition">员工部门表的过滤条件</param>
		/// <returns>成功返回true,失败返回false</returns>
		public bool AddMonth(string month,string deptcondition)
		{
            // An empty department condition falls back to the whole-company overload, which
            // refuses months that already exist.
            if (deptcondition == null || deptcondition.Length == 0)
            {
                return AddMonth(month);
            }
			// Unlike that overload, this month's rows for employees matched by deptcondition are
			// deleted first, so the department's month is rebuilt; deptcondition is raw SQL and is
			// also appended to the employee and temporary salary filters.
			DeleteByCondition("workmonth='"+EscapeSql(month)+"' and employeeid in (select employeeid from t_employee where "+deptcondition+")");
			DataView dv=this.QueryByCondition("1=2");
			
			DataView dvEmp=_employeebi.QuerySimpleByCondition("startdate<='"+EscapeSql(month)+"-31' and "+deptcondition);
			DataView dvTemp=_tempsalarybi.QueryByCondition("salarydate='"+EscapeSql(month)+"' and "+deptcondition);
		
			string strid;
			DataRowView NewRow;
			string strFieldName;
			int j;
			DataRowView drView;
			string strFieldName2;
			int k;

			//察看在职的员工是否有工资计算记录
			for (int i=0;i<dvEmp.Count;i++)
			{
				strid=dvEmp[i]["employeeid"].ToString();
				dvTemp.RowFilter="employeeid='"+EscapeSql(strid)+"' and salarydate='"+EscapeSql(month)+"'";
				if(dvTemp.Count==0)
				{
					//插入记录
					NewRow=dv.AddNew();
					
					NewRow["workmonth"]=month;
					NewRow["description"]="";
					NewRow["employeeid"]=dvEmp[i]["employeeid"];
					NewRow["employeeno"]=dvEmp[i]["employeeno"];
					
					//更新考勤项目
					for(j=0;j<dv.Table.Columns.Count;j++)
					{
						strFieldName=dv.Table.Columns[j].ColumnName;
						if(strFieldName.IndexOf("att")==0&&strFieldName!="attendanceid")
						{
							NewRow[strFieldName]=0;
						}
					}
					NewRow.EndEdit();
				}
			}

			dvTemp.RowFilter=null;
			//察看需要月结的员工是否已插入考勤记录
			for(k=0;k<dvTemp.Count;k++)
			{
				_employeebi.IDValue=dvTemp[k]["employeeid"].ToString();
				if(_employeebi.Retrieve())
				{
					//插入记录
					drView=dv.AddNew();
					
					drView["workmonth"]=month;
					drView["description"]="";
					drView["employeeid"]=dvTemp[k]["employeeid"];
					drView["employeeno"]=_employeebi.EMPLOYEENO;
					
					//更新考勤项目
					for(j=0;j<dv.Table.Columns.Count;j++)
					{
						strFieldName2=dv.Table.Columns[j].ColumnName;
						if(strFieldName2.IndexOf("att")==0&&strFieldName2!="attendanceid")
						{
							drView[strFieldName2]=0;
						}
					}
					drView.EndEdit();
				}
			}

			return InsertRows(dv);
		}

		#endregion

		#region IsExistingMonth
		/// <summary>
		/// 检测月份的记录是否存在。
		/// </summary>
		public bool IsExistingMonth(string month)
		{
			string strWhere="workmonth = '"+EscapeSql(month)+"'";
			// True when GetCountByCondition finds at least one row for the month.
			int i=GetCountByCondition(strWhere);			
			//已经有记录,返回true,否则false;
			if(i>0)
			{
				return true;
			}
			return false;
		}
		#endregion

		#region AddEmployee
		/// <summary>
		/// 新开员工记录。
		/// </summary>
		public bool AddEmployee(string employeeid,string month)
		{
			// Both arguments are required, and a second row for the same employee and month is
			// refused.
			if(employeeid==null||employeeid.Length==0||month==null||month.Length==0)
			{
				ProcessException("新开员工失败","员工编号或者月份不能为空！");
				return false;
			}
			if(IsExistingEmployee(employeeid,month))
			{
				ProcessException("新开员工失败",month+"月份，此员工已经开了工资记录！");
				return false;
			}

			DataView dv=this.QueryByCondition("1=2");

			DataView dvEmp=_employeebi.QueryByCondition("employeeid='"+EscapeSql(employeeid)+"'");
	
			//插入考勤记录
			if(dvEmp.Count>0)
			{
				//插入记录
				DataRowView drView=dv.AddNew();
					
				drView["workmonth"]=month;
				drView["description"]="";
				drView["employeeid"]=dvEmp[0]["employeeid"];
				drView["employeeno"]=dvEmp[0]["employeeno"];
					
				//更新考勤项目
				for(int j=0;j<dv.Table.Columns.Count;j++)
				{
					string strFieldName=dv.Table.Columns[j].ColumnName;
					if(strFieldName.IndexOf("att")==0&&strFieldName!="attendanceid")
					{
						drView[strFieldName]=0;
					}
				}
				drView.EndEdit();
				
				// The single new row is saved through the inherited UpdateRows rather than
				// InsertRows.
				return UpdateRows(dv);
			}
			else
			{
				ProcessException("新开员工考勤失败","此员工编号不存在!");
				return false;
			}

		}
		#endregion

		#region IsExistingEmployee 检测该员工的本月的考勤记录是否存在。
		/// <summary>
		/// 检测该员工的本月的考勤记录是否存在。
		/// </summary>
		/// <param name="month">月份</param>
		/// <param name="employeeid">员工编号</param>
		public bool IsExistingEmployee(string employeeid,string month)
		{
			string strWhere="workmonth = '"+EscapeSql(month)+"' and ";
			strWhere=strWhere+"employeeid='"+EscapeSql(employeeid)+"'";
			int i=GetCountByCondition(strWhere);			
			//已经有记录,返回true,否则false;
			if(i>0)
			{
				return true;
			}
			return false;
		}

		#endregion	

		#region Import 导入考勤数据。
		/// <summary>
		/// 导入考勤数据。
		/// </summary>
		/// <param name="month">月份</param>
		/// <param name="tablename">源表名</param>
		/// <param name="worknocolumn">员工编号字段名</param>
		/// <param name="filepath">excel文件名（包含全路径）</param>
		/// <param name="dvItem">一查询考勤表项目得到的dataview数据集</param>
		/// <returns>成功返回true,失败返回false</returns>
		public bool Import(string month,string tablename,string worknocolumn,string filepath,DataView dvItem)
		{
			try
			{
				IExcelAccess exa=DBAccessFactory.GetExcelAccess(filepath);
				string strSql="";
				if(dvItem!=null)
				{
					// Builds the select list in item order: an item with a mapped spreadsheet
					// column selects that column and an unmapped one selects the constant 0, e.g.
					// mappings A, empty, C give "A,0,C,".
					for(int i=0;i<dvItem.Count;i++)
					{
						string strcolumn=dvItem[i]["columnname"].ToString();
						if(strcolumn.Length>0)
						{
							strSql=strSql+strcolumn+",";
						}
						else
						{
							strSql+="0,";
						}
					}
					string strWorkno=worknocolumn;
					
					// The employee number column and a constant month column named 月份 follow the
					// item columns; tablename is the worksheet, wrapped in brackets.
					strSql="select "+strSql+strWorkno+",'"+EscapeSql(month)+"' as 月份"+" from ["+tablename+"]";

					DataView dv=exa.QueryDataView(strSql,tablename);
					
					// Renaming relies on position: the first dvItem.Count columns are the items in
					// order, so they become att00, att01 and so on, matching QueryByCondition's
					// naming.
					for(int i=0;i<dvItem.Count;i++)
					{
						dv.Table.Columns[i].ColumnName="att"+i.ToString("00");
					}
					dv.Table.Columns[strWorkno].ColumnName="employeeno";
					dv.Table.Columns["月份"].ColumnName="workmonth";
					// Both key columns are added empty; employeeid is filled in by the lookup
					// below.
					dv.Table.Columns.Add("attendanceid");
					dv.Table.Columns.Add("employeeid");
					
					//依据userno取出userid;
					for(int i=0;i<dv.Count;i++)
					{
						// Each spreadsheet employee number is looked up; a row whose number is not
						// found keeps an empty employeeid.
						_employeebi.EMPLOYEENO=dv[i]["employeeno"].ToString();
						if(_employeebi.RetrieveByEmployeeNo())
						{
							dv[i]["employeeid"]=_employeebi.IDValue;
						}
					}

					DBAccessFactory.GetDBAccess().BeginTransaction();
					// The whole month is deleted and the imported rows inserted inside one
					// transaction; && skips the insert when the delete fails, and the combined
					// result goes to EndTransaction and is returned.
					bool rs=this.DeleteByCondition("workmonth='"+EscapeSql(month)+"'") && InsertRows(dv);
					DBAccessFactory.GetDBAccess().EndTransaction(rs);
					return rs;
				}
				else
				{
					ProcessException("导入考勤数据失败","考勤项目不能为空！");
					return false;
				}
			}
			catch(Exception e)
			{
				ProcessException("导入考勤数据失败",e.Message);
				return false;
			}
		}
		#endregion

		#region GetMaxMonth
		/// <summary>
		/// 得到最后一次考勤结算的月份，如果没有结算过，则返回空。
		/// </summary>
		public string GetMaxMonth()
		{
			try
			{
				// Months in yyyy-MM form compare in date order, so the maximum is the latest
				// month, e.g. "2024-01" sorts after "2023-12".
				string strSql="SELECT max(workmonth) FROM t_attendance";
				object[] obj=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(obj!=null&&obj.Length>0)
				{
					return obj[0].ToString();
				}
				else
				{
					return null;
				}
			}
			catch(Exception e)
			{
				ProcessException("查询已结工资月份失败",e.Message);
				return null;
			}
		}
		#endregion

        /// <summary>
        /// Each attendance item whose description holds text is run as an SQL expression into the
        /// att column with that item's index for every row of the month, e.g. the fourth item with
        /// description "att00*8" produces "update t_attendance set att03=(att00*8) where
        /// workmonth='2024-05'".
        /// </summary>
        public bool Recalculate(string strMonth)
        {
            bool res = false;
            try
            {
                // Items must come back in the same order as in QueryByCondition, since index i
                // picks the target column.
                DataView dv = _attendanceitembi.QueryByCondition(null);
                for (int i = 0; i < dv.Count; i++)
                {
                    string strFormula = dv[i]["description"].ToString();
                    if (strFormula.Trim().Length > 0)
                    {
                        //考勤项目的公式
                        strFormula = "update t_attendance set att" + i.ToString("00") + "=(" + strFormula + ")";
                        //添加当前月份
                        strFormula = strFormula + " where workmonth='" + EscapeSql(strMonth) + "'";

                        //更新数据记录
                        DBAccessFactory.GetDBAccess().ExecNonQuery(strFormula);
                    }
                }

                res = true;
            }
            catch (Exception e)
            {
                ProcessException("重新计算失败 ", e.Message);
            }
            return res;
        }

        #region 查询已开的月份
        /// <summary>
        /// 查询已开的月份
        /// </summary>
        /// <returns>数组</returns>
        public ArrayList GetOpenMonth()
        {
            try
            {
                // Lists distinct months newest first; returns null rather than an empty list when
                // there are none or the query fails.
                string strSql = "SELECT distinct workmonth FROM t_attendance order by workmonth desc";
                DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_month");
                if (dv != null && dv.Count > 0)
                {
                    ArrayList months = new ArrayList(dv.Count);
                    
                    for (int i = 0; i < dv.Count; i++)
                    {
                        months.Add(dv[i][0].ToString());
                    }
                    
                    return months;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                ProcessException("查询已开的考核月份失败", e.Message);
                return null;
            }
        }
        #endregion
	}
}
