/*
 * Builds and fills monthly attendance reports. QueryByCondition reads the configured report items:
 * numeric items map to columns att00, att01… and text items to attstring00…, in item order. It
 * also adds department-level columns. GenerateMonthReport selects employees who were employed
 * during the period or have daily reports in it, and calls GenerateMonthReportRecord for each one,
 * which replaces any existing row for that employee and month. RecalculateItem then fills the item
 * columns by running each item's SQL formula as an UPDATE on matching rows. Errors from the
 * user-info lookup are forwarded through this object's ProcessException.
 */
using System;
using System.Data;
using System.Collections;

using hr;
using etier.business;
using att.business.bi;
using humanresource.business.bo;
using humanresource.business.bi;

namespace att.business.bo
{
	/// <summary>
	/// 月报表操作的业务实现类
	/// </summary>
	public class AttMonthReportBO : DefaultAttMonthReportBO, AttMonthReportBI
	{
		/// <summary>
		/// Field initializers run before the constructor body, so the constructor can subscribe to
		/// this object's error event.
		/// </summary>
		private AttUserInfoBI _attuserinfobi = ABOFactory.BOFactory.GetAttUserInfoBI();

		public AttMonthReportBO():base()
		{
			this._attuserinfobi.FireBusinessError +=new BusinessErrorEventHandler(_attuserinfobi_FireBusinessError);
		}
		
		#region implement method of BusinessInterface
		/// <summary>
		/// 根据查询条件检索数据
		/// </summary>
		/// <param name="strWhere"> 查询条件</param>
		/// <returns>根据查询条件返回的数据集,如果操作失败或者没有数据返回null.</returns>
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				//取得月报表的项目信息
				att.business.bo.MonthReportItemBO itembo=new att.business.bo.MonthReportItemBO();
				// An item's position decides its column: the i-th numeric item is stored in "att"
				// plus i as two digits. The captions below and RecalculateItem rely on the same
				// order.
				DataView numItemView=itembo.QueryByCondition("itemtype='数值项目'");
				DataView stringItemView=itembo.QueryByCondition("itemtype='文本项目'");
				//生成要查询的列
				string columns="";
				if (numItemView!=null)
				{
					for(int i=0;i<numItemView.Count;i++)
					{
						// Example: three numeric items give "att00,att01,att02,". The trailing
						// comma joins v_attmonthreport.status.
						columns=columns+"att"+i.ToString("00")+",";
					}
				}
				if (stringItemView!=null)
				{
					for(int i=0;i<stringItemView.Count;i++)
					{
						columns=columns+"attstring"+i.ToString("00")+",";
					}
				}
				
				string strSql="select * from (SELECT attmonthreportid,employeeid,v_attmonthreport.deptid,{0}"+
					"workmonth,startdate,enddate,employeeno,employeename,"+columns+"v_attmonthreport.status,"+
					"v_attmonthreport.description FROM v_attmonthreport left join u_parentdepts on v_attmonthreport.deptid=u_parentdepts.deptid) a";

				//据说的组织架构层次
				etier.business.bi.OrgLevelBI bi=etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
				DataView levelView=bi.QueryByCondition(null);
				if (levelView==null||levelView.Count==0)
				{
					// When no levels are defined, this query falls back to a single
					// department-name column with a Chinese alias.
					strSql=strSql.Replace("{0}","deptname as 部门名称,");
				}
				else
				{
					string temp="";
					for (int i=0;i<levelView.Count;i++)
					{
						temp=temp+"parent"+(i+1).ToString()+"name as "+levelView[i][1]+",";
					}
					strSql=strSql.Replace("{0}",temp);
				}



				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql+ " WHERE "+strWhere ;
				}

				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSql,"v_attmonthreport");
				
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["attmonthreportid"].Caption="月报表编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["workmonth"].Caption="报表月份";
					dv.Table.Columns["startdate"].Caption="开始日期";
					dv.Table.Columns["enddate"].Caption="结束日期";
					dv.Table.Columns["status"].Caption="状态";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
                    dv.Table.Columns["deptid"].Caption = "部门编号";
                    // Each numeric column gets its item name as the caption. It also gets
                    // formatting and coloring hints in ExtendedProperties for display code to
                    // read.
                    for(int i=0;i<numItemView.Count;i++)
					{
						DataColumn dc=dv.Table.Columns["att"+i.ToString("00")];
						dc.Caption=numItemView[i]["itemname"].ToString();
						if (numItemView[i]["digit"].ToString().Length>0)
						{
							int digit=int.Parse(numItemView[i]["digit"].ToString());
							// Example: digit 2 pads "0." to length 4, giving "0.00"; digit 0
							// leaves "0.".
							dc.ExtendedProperties.Add("formatstring","0.".PadRight(digit+2,'0'));
							// Comparison settings are copied only for items marked 是. The other
							// items get empty strings, so every column with a digit setting has
							// both keys.
							if (numItemView[i]["hascolor"].ToString()=="是")
							{
								dc.ExtendedProperties.Add("comparation",numItemView[i]["comparation"]);
								dc.ExtendedProperties.Add("comparevalue",numItemView[i]["comparevalue"]);
							}
							else
							{
								dc.ExtendedProperties.Add("comparation","");
								dc.ExtendedProperties.Add("comparevalue","");
							}
						}
					}
					for(int i=0;i<stringItemView.Count;i++)
					{
						dv.Table.Columns["attstring"+i.ToString("00")].Caption=stringItemView[i]["itemname"].ToString();
					}
				}
			}
			catch(System.Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
		#endregion

		#region implement method of AttMonthReportBI
		/// <summary>
		/// 月报表生成方法
		/// </summary>
		/// <returns>操作成功返回true，失败返回false</returns>
		public virtual bool GenerateMonthReportRecord(String workmonth,string startdate,string enddate,string employeeid)
		{
			// The dates are compared as strings, so they must share one sortable format such as
			// yyyy-MM-dd. A start date after the end date creates nothing.
			if(startdate.CompareTo(enddate)>0)
			{
				return false;
			}
			// "1=2" matches no rows, so this returns an empty view with the table's schema, which
			// serves as the template for the new row.
			DataView dv = base.QueryByCondition("1=2");
			DataRowView dview = dv.AddNew();
			dview["employeeid"]=employeeid;
			dview["enddate"]=enddate;
			dview["startdate"]=startdate;
			dview["workmonth"]=workmonth;
			dview.EndEdit();
			// The existing row for this employee and month is deleted first, so regeneration
			// replaces the record instead of duplicating it.
			this.DeleteByCondition("employeeid='"+QuoteSqlValue(employeeid)+"' and workmonth='"+QuoteSqlValue(workmonth)+"'");
			return this.InsertRows(dv);
		}

		/// <summary>
		/// 生成和重新生成月报表服务
		/// </summary>
		/// <param name="workmonth">月份</param>
		/// <param name="startdate">开始日期</param>
		/// <param name="enddate">结束结束</param>
		/// <param name="condition">人员选择条件</param>
		public virtual bool GenerateMonthReport(string workmonth,string startdate,string enddate,string condition)
		{
			// Single quotes are doubled before the dates go into the SQL literals below.
			string sqlStart=QuoteSqlValue(startdate);
			string sqlEnd=QuoteSqlValue(enddate);
			//处理条件语句
			if (condition!=null&&condition.Length>0)
			{
				// An employee qualifies if they joined by the end date and have no leaving date or
				// one after the start date. An employee with a daily report in the period also
				// qualifies. The caller's condition limits both the outer query and the subquery.
				condition=condition+" and (((startdate is null or startdate<='"+sqlEnd+"') and (outdate is null or outdate='' or outdate>'"+sqlStart+"')) or employeeid in (select employeeid from v_attdailyreport where reportdate>='"+sqlStart+"' and reportdate<='"+sqlEnd+"' and "+condition+"))";
			}
			else
			{
				condition="((startdate is null or startdate<='"+sqlEnd+"') and (outdate is null or outdate='' or outdate>'"+sqlStart+"')) or employeeid in (select employeeid from v_attdailyreport where reportdate>='"+sqlStart+"' and reportdate<='"+sqlEnd+"')";
			}
			//检索人员
			DataView empView=_attuserinfobi.QueryByCondition(condition);
			//生成记录
			if (empView!=null&&empView.Count>0)
			{
				for(int i=0;i<empView.Count;i++)
				{
					// The method returns true whenever employees were found, whatever each
					// record's own result.
					GenerateMonthReportRecord(workmonth,startdate,enddate,empView[i]["employeeid"].ToString());
				}
				return true;
			}
			ProcessException("生成月报表失败","当月没有参与考勤的员工记录！");
			return false;
		}

		/// <summary>
		/// 计算项目属性方法
		/// </summary>
		/// <param name="condition">选择条件</param>
		/// <param name="itemnames">属性名称数组</param>
		/// <returns>操作成功返回true，失败返和false</returns>
		public virtual bool RecalculateItem(string condition,ArrayList itemnames)
		{
			// An empty condition is refused, so the formula UPDATEs below never run without a
			// WHERE filter.
			if (condition==null||condition.Length==0)
			{
				ProcessException("计算考勤月报表失败","条件不能为空！");
				return false;
			}
			//取得首项目信息
			att.business.bo.MonthReportItemBO itembo=new att.business.bo.MonthReportItemBO();
			DataView numitemView=itembo.QueryByItemType("数值项目");
			DataView stringitemView=itembo.QueryByItemType("文本项目");
			//数值项目
			if(numitemView!=null && numitemView.Count>0)
			{
				try
				{
					for(int i=0;i<numitemView.Count;i++)
					{
						if (itemnames!=null)
						{
							// A null list recalculates every item. Otherwise, items whose names
							// aren't listed are skipped, but i still advances, so column numbering
							// stays tied to item order.
							if (itemnames.IndexOf(numitemView[i]["itemname"].ToString())<0) 
							{
								continue;
							}
						}
						string itemfiled="att"+i.ToString("00");
						string formular=numitemView[i]["dbformular"].ToString();
						if (formular.Length!=0)
						{
							// Example: item 0 with formula F and condition C becomes "update
							// v_attmonthreport set att00=(CASE WHEN ((F) is null) THEN (0) ELSE
							// (F) END) where C", so a null result is stored as 0.
							string strSql="update v_attmonthreport set {0}=(CASE WHEN (({1}) is null) THEN (0) ELSE ({1}) END) where {2}";
							strSql=strSql.Replace("{0}",itemfiled);
							strSql=strSql.Replace("{1}",formular);
							strSql=strSql.Replace("{2}",condition);
							etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
						}
						else
						{
							// For an item without a formula, only nulls are set to 0, and this
							// applies to all rows, not just those matching the condition.
							string strSql="update v_attmonthreport set "+itemfiled+"=0 where "+itemfiled+" is null";
							etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
						}
					}
				}
				catch(System.Exception e)
				{
					// The first failing statement stops the loop; updates already run stay
					// applied.
					ProcessException("计算考勤月报表失败",e.Message);
					return false;
				}
			}
			//文本项目
			if(stringitemView!=null && stringitemView.Count>0)
			{
				try
				{
					for(int i=0;i<stringitemView.Count;i++)
					{
						if (itemnames!=null)
						{
							if (itemnames.IndexOf(stringitemView[i]["itemname"].ToString())<0) 
							{
								continue;
							}
						}
						string itemfiled="attstring"+i.ToString("00");
						string formular=stringitemView[i]["dbformular"].ToString();
						if (formular.Length!=0)
						{
							// Text formulas are assigned without the CASE wrapper, so a null
							// result stays null. Text items without a formula are left untouched.
							string strSql="update v_attmonthreport set {0}={1} where {2}";
							strSql=strSql.Replace("{0}",itemfiled);
							strSql=strSql.Replace("{1}",formular);
							strSql=strSql.Replace("{2}",condition);
							etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
						}
					}
				}
				catch(System.Exception e)
				{
					ProcessException("计算考勤月报表失败",e.Message);
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// 根据月份和员工编号获取相应的ID号
		/// </summary>
		public virtual string GetIDBy(string strMonth,string employeeid)
		{
			try
			{
				string strSql="SELECT attmonthreportid FROM t_attmonthreport WHERE workmonth='"+QuoteSqlValue(strMonth)+"' and employeeid='"+QuoteSqlValue(employeeid)+"'";
				object[] values = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// The query must return exactly one value, the report id; any other outcome
				// returns null.
				if(values!=null && values.Length==1)
				{
					return values[0].ToString();
				}
			}
			catch(System.Exception e)
			{
				ProcessException("查询考勤编号失败",e.Message);
			}
			return null;
		}
		#endregion

		private static string QuoteSqlValue(string value)
		{
			// Doubling single quotes keeps a value inside a SQL string literal; null stays null.
			return value==null ? null : value.Replace("'","''");
		}

		private void _attuserinfobi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Errors raised by the user-info object are reported through this report object, so
			// callers see them in one place.
			ProcessException(e.OperateInfo,e.ErrMsg);
		}

	}
}
