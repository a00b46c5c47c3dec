/*
 * Builds and reads per-employee daily attendance rows. GenerateDailyReport selects the employees
 * active in a date range and calls GenerateDailyReportRecord for each one. That method resolves
 * each day's periods (temporary schedule first, then holiday, then the regular shift through DayNo
 * and the shift details), matches sorted punches into check-in and check-out windows, deletes the
 * range's old rows and inserts the new ones. RecalculateItem then fills the item columns with
 * UPDATE statements built from each item's database formula, and QueryByCondition reads rows back
 * with captions and display properties. Columns att00.. and attstring00.. are named by each item's
 * position in QueryByItemType's result, so QueryByCondition and RecalculateItem both rely on that
 * query returning items in the same order.
 */
using System;
using System.Data;
using System.Collections;

using etier.business;
using att.business.bi;

namespace att.business.bo
{
	/// <summary>
	/// 日报表操作的业务实现类：按员工的班次（临时排班优先，其次员工排班的班次明细）和打卡记录
	/// 生成每人每天的日报记录（班次、时段、上下班打卡时间），再按日报项目的数据库公式计算各项目。
	/// </summary>
	public class AttDailyReportBO : DefaultAttDailyReportBO, AttDailyReportBI
	{
		/// <summary>
		/// Supplies the employees, with their startdate and outdate, to both generation methods.
		/// </summary>
		private AttUserInfoBI _attuserinfobi = ABOFactory.BOFactory.GetAttUserInfoBI();

		/// <summary>
		/// Indexed by (int)DayOfWeek, so Sunday comes first; ShiftBO keeps its own Monday-first
		/// list.
		/// </summary>
		private static readonly string[] WEEKDAYS = new string[]{"星期日","星期一","星期二","星期三","星期四","星期五","星期六"};

		public AttDailyReportBO():base()
		{
			// Errors raised by the user-info object are routed into this object's
			// ProcessException.
			this._attuserinfobi.FireBusinessError +=new BusinessErrorEventHandler(_attuserinfobi_FireBusinessError);
		}

		#region implement method of BusinessInterface
		/// <summary>
		/// 根据查询条件检索数据：部门层次、员工工号姓名、打卡时间（上班1..下班5）及已设置的日报项目列
		/// </summary>
		/// <param name="strWhere"> 查询条件</param>
		/// <returns>根据查询条件返回的数据集,如果操作失败返回null.</returns>
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				//取得日报表的项目信息
				DailyReportItemBO itembo=new DailyReportItemBO();
				// Item position i becomes a two-digit column name: the third numeric item maps to
				// att02, and text items map to attstring00.. the same way.
				DataView numItemView=itembo.QueryByItemType(att.util.AttItemType.NUMBER);
				DataView stringItemView=itembo.QueryByItemType(att.util.AttItemType.TEXT);
				//生成要查询的列
				string columns="";
				if (numItemView!=null)
				{
					for(int i=0;i<numItemView.Count;i++)
					{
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

				// The {0} placeholder is replaced below by department columns. The item column
				// list ends with a comma so it joins onto status. Wrapping everything as "a" turns
				// the aliases into real columns that the caller's WHERE can use.
				string strSql="select * from (SELECT attdailyreportid,employeeid,v_attdailyreport.deptid,{0}"+
					"employeeno,employeename,reportdate,dayofweek,shiftname,"+
					"in1 as 上班1,out1 as 下班1,in2 as 上班2,out2 as 下班2,in3 as 上班3,out3 as 下班3,in4 as 上班4,out4 as 下班4,in5 as 上班5,out5 as 下班5,"+
					columns+"v_attdailyreport.status,v_attdailyreport.description "+
					"FROM v_attdailyreport left join u_parentdepts on v_attdailyreport.deptid=u_parentdepts.deptid) a";

				//组织架构层次
				etier.business.bi.OrgLevelBI bi=etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
				DataView levelView=bi.QueryByCondition(null);
				// With no org levels, only the plain department name is shown. Otherwise level i
				// contributes parent(i+1)name, aliased to that level's second column; two levels
				// give parent1name and parent2name.
				if (levelView==null||levelView.Count==0)
				{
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

				// The condition applies to the wrapped result, so it may refer to reportdate,
				// employeeid or the Chinese aliases.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql+ " WHERE "+strWhere ;
				}
				strSql=strSql+" order by employeeno,reportdate";

				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSql,"v_attdailyreport");

				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["attdailyreportid"].Caption="日报表编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["deptid"].Caption="部门编号";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
					dv.Table.Columns["reportdate"].Caption="考勤日期";
					dv.Table.Columns["dayofweek"].Caption="星期";
					dv.Table.Columns["shiftname"].Caption="班次";
					dv.Table.Columns["status"].Caption="状态";
					dv.Table.Columns["description"].Caption="备注";
				}
				for(int i=0;numItemView!=null && i<numItemView.Count;i++)
				{
					DataColumn dc=dv.Table.Columns["att"+i.ToString("00")];
					dc.Caption=numItemView[i]["itemname"].ToString();
					// formatstring is "0." padded with zeros to digit decimals, so digit 2 gives
					// "0.00"; an empty digit adds no format.
					if (numItemView[i]["digit"].ToString().Length>0)
					{
						int digit=int.Parse(numItemView[i]["digit"].ToString());
						dc.ExtendedProperties.Add("formatstring","0.".PadRight(digit+2,'0'));
					}
					// Only items whose hascolor is 是 carry a real comparison. The others get empty
					// strings, so every numeric column has both properties.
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
				for(int i=0;stringItemView!=null && i<stringItemView.Count;i++)
				{
					dv.Table.Columns["attstring"+i.ToString("00")].Caption=stringItemView[i]["itemname"].ToString();
				}
			}
			catch(System.Exception e)
			{
				// If the query itself throws, dv stays null and null is returned.
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
		#endregion

		#region implement method of AttDailyReportBI
		/// <summary>
		/// 查询指定日期范围、指定员工的日报表
		/// </summary>
		public virtual DataView QueryReport(string startdate, string enddate, string employeeid)
		{
			// Quotes are doubled before the dates are embedded. A null or blank employeeid adds no
			// employee filter.
			string condition="reportdate>='"+QuoteSqlValue(startdate)+"' and reportdate<='"+QuoteSqlValue(enddate)+"'";
			string empcondition=EmployeeCondition(employeeid);
			if (empcondition!=null)
			{
				condition+=" and "+empcondition;
			}
			return QueryByCondition(condition);
		}

		/// <summary>
		/// 产生日报表记录（未进行项目的计算）：员工在日期范围内每天一条，带班次、时段和上下班打卡时间
		/// </summary>
		/// <param name="startdate">开始时间</param>
		/// <param name="enddate">结束时间</param>
		/// <param name="employeeid">员工编号，或条件格式的字符串如"'1','2'"、"select employeeid from ..."</param>
		public virtual bool GenerateDailyReportRecord(DateTime startdate,DateTime enddate,string employeeid)
		{
			// Time parts are dropped so the day loop and the delete range cover whole days. A
			// start after the end returns false without reporting an error.
			startdate=startdate.Date;
			enddate=enddate.Date;
			if(startdate>enddate)
			{
				return false;
			}
			string empcondition=EmployeeCondition(employeeid);
			if (empcondition==null)
			{
				ProcessException("生成日报表失败","没有指定员工！");
				return false;
			}
			string sqlStart=startdate.ToString("yyyy-MM-dd");
			string sqlEnd=enddate.ToString("yyyy-MM-dd");
			try
			{
				DataView empView=_attuserinfobi.QueryByCondition(empcondition);
				if (empView==null)
				{
					return false;
				}
				//时段、节假日
				DataView classView=new AttClassBO().QueryByCondition(null);
				// A holiday is kept if it ends on or after the start and begins no later than the
				// day after the end. This way a starttime carrying a time of day on the last day
				// still passes the string comparison.
				DataView holidayView=new HolidayBO().QueryByCondition("endtime>='"+sqlStart+"' and starttime<='"+enddate.AddDays(1).ToString("yyyy-MM-dd")+"'");
				EmployeeShiftBO employeeShiftBO=new EmployeeShiftBO();
				ShiftDetailBO shiftDetailBO=new ShiftDetailBO();
				TempShiftBO tempShiftBO=new TempShiftBO();
				AttRecordBO attRecordBO=new AttRecordBO();

				// "1=2" matches nothing, so dv is an empty view with the report table's columns;
				// it collects the new rows for all employees.
				DataView dv = base.QueryByCondition("1=2");
				for(int e=0;e<empView.Count;e++)
				{
					string empid=empView[e]["employeeid"].ToString();
					if (empid.Length==0)
					{
						continue;
					}
					string empidLiteral=QuoteSqlValue(empid);
					// Entry and leave dates are reduced to yyyy-MM-dd strings so the day loop can
					// compare them lexicographically.
					string empStart=DateString(empView[e]["startdate"]);
					string empOut=DateString(empView[e]["outdate"]);

					// Fetched by start date only; the day loop narrows the rows to each day in
					// memory with RowFilter.
					DataView tempView=tempShiftBO.QueryByCondition("employeeid='"+empidLiteral+"' and startdate>='"+sqlStart+"' and startdate<='"+sqlEnd+"'");
					DataView shiftView=employeeShiftBO.QueryByCondition("employeeid='"+empidLiteral+"' and startdate<='"+sqlEnd+"' and enddate>='"+sqlStart+"'");
					//前后各多取一天的打卡记录，供跨天的时段使用
					DataView recordView=attRecordBO.QueryByCondition("employeeid='"+empidLiteral+"' and checkdate>='"+startdate.AddDays(-1).ToString("yyyy-MM-dd")+"' and checkdate<='"+enddate.AddDays(1).ToString("yyyy-MM-dd")+"'");
					// Punches lacking a date or time, or failing to parse, are dropped. Sorting
					// ascending lets the check-in scan find the earliest punch and the check-out
					// scan the latest.
					ArrayList punches=new ArrayList();
					for(int r=0;recordView!=null && r<recordView.Count;r++)
					{
						DateTime punch;
						if (TryGetDateTime(DateString(recordView[r]["checkdate"]),TimeString(recordView[r]["checktime"]),out punch))
						{
							punches.Add(punch);
						}
					}
					punches.Sort();

					// Both ends are included: start and end three days apart give i = 0..3, which
					// is four rows.
					for(int i=0;i<=(enddate-startdate).Days;i++)
					{
						DateTime day=startdate.AddDays(i);
						string tDate=day.ToString("yyyy-MM-dd");
						//入职前、离职后不生成
						if (empStart.Length>0 && tDate.CompareTo(empStart)<0) continue;
						if (empOut.Length>0 && tDate.CompareTo(empOut)>=0) continue;

						DataRowView row=dv.AddNew();
						row["employeeid"]=empid;
						row["reportdate"]=tDate;
						row["dayofweek"]=WEEKDAYS[(int)day.DayOfWeek];

						//当天的时段：临时排班优先，其次为节假日，再次为员工排班
						ArrayList classes=new ArrayList();
						ArrayList overtimes=new ArrayList();
						tempView.RowFilter="startdate='"+tDate+"'";
						if (tempView.Count>0)
						{
							row["shiftname"]="临时排班";
							for(int j=0;j<tempView.Count;j++)
							{
								// Period id -1 marks rest: the name becomes 休息 and no period is
								// added, though other temporary rows for that day still add
								// theirs.
								if (tempView[j]["attclassid"].ToString()=="-1")
								{
									row["shiftname"]="休息";
									continue;
								}
								classes.Add(tempView[j]["attclassid"].ToString());
								overtimes.Add(tempView[j]["countovertime"].ToString());
							}
						}
						else
						{
							holidayView.RowFilter="starttime<='"+tDate+"' and endtime>='"+tDate+"'";
							shiftView.RowFilter="startdate<='"+tDate+"' and enddate>='"+tDate+"'";
							// A holiday sets only the shift name and adds no periods, so the day
							// gets no check-in or check-out times.
							if (holidayView.Count>0)
							{
								row["shiftname"]=holidayView[0]["holidayname"].ToString();
							}
							else if (shiftView.Count>0)
							{
								// Only the first overlapping shift assignment is used.
								row["shiftname"]=shiftView[0]["shiftname"].ToString();
								// DayNo returns -1 for a non-regular shift or an unparseable start
								// date; the day then keeps the shift name but has no periods.
								int dayno=DayNo(shiftView[0],day);
								if (dayno>=0)
								{
									DataView detailView=shiftDetailBO.QueryByCondition("shiftid='"+QuoteSqlValue(shiftView[0]["shiftid"].ToString())+"' and startday='"+dayno+"'");
									for(int j=0;detailView!=null && j<detailView.Count;j++)
									{
										classes.Add(detailView[j]["attclassid"].ToString());
										overtimes.Add(detailView[j]["countovertime"].ToString());
									}
								}
							}
						}

						//按时段匹配打卡：上班取上班时间范围内最早的一次，下班取下班时间范围内最晚的一次
						ArrayList used=new ArrayList();
						// Only the first five periods fit the attclass1..5, in1..5 and out1..5
						// columns; any more are ignored.
						for(int j=0;j<classes.Count && j<5;j++)
						{
							row["attclass"+(j+1)]=classes[j];
							row["countovertime"+(j+1)]=overtimes[j].ToString().Length>0?overtimes[j]:"0";
							classView.RowFilter="attclassid='"+classes[j].ToString().Replace("'","''")+"'";
							// An unknown period id, or one whose times do not parse, keeps its id
							// and overtime but gets no check-in or check-out times.
							if (classView.Count==0)
							{
								continue;
							}
							DataRowView attclass=classView[0];
							string checkin=TimeString(attclass["checkintime"]);
							string checkout=TimeString(attclass["checkouttime"]);
							DateTime dtIn,dtOut;
							if (!TryGetDateTime(tDate,checkin,out dtIn) || !TryGetDateTime(tDate,checkout,out dtOut))
							{
								continue;
							}
							// If check-out is not after check-in, the period ends the next day:
							// 22:00–06:00 ends at 06:00 tomorrow, with its midpoint at 02:00
							// tomorrow.
							if (dtOut<=dtIn) dtOut=dtOut.AddDays(1);
							DateTime middle=dtIn.AddMinutes((dtOut-dtIn).TotalMinutes/2);

							// By default check-in runs from 4 hours before to the midpoint, and
							// check-out from the midpoint to 4 hours after. For 08:00–17:00 the
							// midpoint is 12:30, giving check-in 04:00–12:30 and check-out
							// 12:30–21:00.
							DateTime inStart=WindowTime(tDate,attclass["startcheckin"],dtIn.AddHours(-4),dtIn,true);
							DateTime inEnd=WindowTime(tDate,attclass["endcheckin"],middle,dtIn,false);
							DateTime outStart=WindowTime(tDate,attclass["startcheckout"],middle,dtIn,false);
							DateTime outEnd=WindowTime(tDate,attclass["endcheckout"],dtOut.AddHours(4),dtIn,false);

							// When check-in is not required (否), the scheduled time is written
							// instead of a punch.
							if (attclass["needcheckin"].ToString()=="否")
							{
								row["in"+(j+1)]=dtIn.ToString("HH:mm");
							}
							else
							{
								for(int p=0;p<punches.Count;p++)
								{
									DateTime punch=(DateTime)punches[p];
									if (punch>=inStart && punch<=inEnd && !used.Contains(p))
									{
										row["in"+(j+1)]=punch.ToString("HH:mm");
										used.Add(p);
										break;
									}
								}
							}
							if (attclass["needcheckout"].ToString()=="否")
							{
								row["out"+(j+1)]=dtOut.ToString("HH:mm");
							}
							else
							{
								for(int p=punches.Count-1;p>=0;p--)
								{
									DateTime punch=(DateTime)punches[p];
									if (punch>=outStart && punch<=outEnd && !used.Contains(p))
									{
										row["out"+(j+1)]=punch.ToString("HH:mm");
										used.Add(p);
										break;
									}
								}
							}
						}
						// Commits the row opened by AddNew into dv's table.
						row.EndEdit();
					}
				}
				// Old rows matching the employee condition are deleted across the whole range,
				// including days now skipped because of entry or leave dates. When dv is empty,
				// this delete is all that happens.
				this.DeleteByCondition(empcondition+" and reportdate>='"+sqlStart+"' and reportdate<='"+sqlEnd+"'");
				if (dv.Count==0)
				{
					return true;
				}
				return this.InsertRows(dv);
			}
			catch(System.Exception e)
			{
				ProcessException("生成日报表失败",e.Message);
				return false;
			}
		}

		/// <summary>
		/// 生成和重新生成日报表：条件内在日期范围内在职的考勤人员，每人生成日报记录
		/// </summary>
		/// <param name="startdate">开始时间</param>
		/// <param name="enddate">结束时间</param>
		/// <param name="condition">人员选择条件</param>
		public virtual bool GenerateDailyReport(DateTime startdate, DateTime enddate, string condition)
		{
			string sqlStart=startdate.ToString("yyyy-MM-dd");
			string sqlEnd=enddate.ToString("yyyy-MM-dd");
			// An employee is active if entry is empty or on or before the end, and leave is empty
			// or after the start. Someone leaving on the start day is therefore excluded, matching
			// the day loop.
			string active="((startdate is null or startdate<='"+sqlEnd+"') and (outdate is null or outdate='' or outdate>'"+sqlStart+"'))";
			if (condition!=null&&condition.Length>0)
			{
				// Parenthesising the caller's condition keeps an OR inside it from bypassing the
				// active filter.
				condition="("+condition+") and "+active;
			}
			else
			{
				condition=active;
			}
			DataView empView=_attuserinfobi.QueryByCondition(condition);
			if (empView!=null&&empView.Count>0)
			{
				bool success=true;
				for(int i=0;i<empView.Count;i++)
				{
					if (empView[i]["employeeid"].ToString().Length>0)
					{
						// The call is placed before && so every employee is generated even after
						// an earlier failure; the overall result is false if any one failed.
						success=GenerateDailyReportRecord(startdate,enddate,empView[i]["employeeid"].ToString()) && success;
					}
				}
				return success;
			}
			// Also reached when the user query fails and returns null.
			ProcessException("生成日报表失败","没有参与考勤的员工记录！");
			return false;
		}

		/// <summary>
		/// 计算项目属性方法：数值项目写入att00..，文本项目写入attstring00..（按项目的数据库公式）
		/// </summary>
		/// <param name="condition">选择条件</param>
		/// <param name="itemnames">项目名称数组，null为全部项目</param>
		/// <returns>操作成功返回true，失败返回false</returns>
		public virtual bool RecalculateItem(string condition, ArrayList itemnames)
		{
			// An empty condition is refused; the updates below would otherwise touch every row.
			if (condition==null||condition.Length==0)
			{
				ProcessException("计算考勤日报表失败","条件不能为空！");
				return false;
			}
			DailyReportItemBO itembo=new DailyReportItemBO();
			DataView numitemView=itembo.QueryByItemType(att.util.AttItemType.NUMBER);
			DataView stringitemView=itembo.QueryByItemType(att.util.AttItemType.TEXT);
			try
			{
				for(int i=0;numitemView!=null && i<numitemView.Count;i++)
				{
					// Skipped items still advance i, which keeps positions aligned with the att
					// columns named in QueryByCondition.
					if (itemnames!=null && itemnames.IndexOf(numitemView[i]["itemname"].ToString())<0)
					{
						continue;
					}
					string itemfiled="att"+i.ToString("00");
					string formular=numitemView[i]["dbformular"].ToString();
					string strSql;
					if (formular.Length!=0)
					{
						// A formula that yields null stores 0.
						strSql="update v_attdailyreport set "+itemfiled+"=(CASE WHEN (("+formular+") is null) THEN (0) ELSE ("+formular+") END) where "+condition;
					}
					else
					{
						// Without a formula, only null cells are set to 0; existing values are
						// left as they are.
						strSql="update v_attdailyreport set "+itemfiled+"=0 where ("+condition+") and "+itemfiled+" is null";
					}
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				for(int i=0;stringitemView!=null && i<stringitemView.Count;i++)
				{
					if (itemnames!=null && itemnames.IndexOf(stringitemView[i]["itemname"].ToString())<0)
					{
						continue;
					}
					string formular=stringitemView[i]["dbformular"].ToString();
					// Text items without a formula are left unchanged.
					if (formular.Length!=0)
					{
						string strSql="update v_attdailyreport set attstring"+i.ToString("00")+"="+formular+" where "+condition;
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
			}
			catch(System.Exception e)
			{
				// An exception stops the remaining items, but updates already executed stay
				// applied.
				ProcessException("计算考勤日报表失败",e.Message);
				return false;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// 员工在规律班次中当天的天号（与班次明细的startday对应）：
		/// 周期单位为天时从班次开始日起按周期取余；为周时星期一为0；为月时第k个月的第d天为k*31+d-1。
		/// </summary>
		public static int DayNo(DataRowView employeeshift, DateTime day)
		{
			// An empty shifttype counts as a regular shift.
			if (employeeshift["shifttype"].ToString().Length>0 && employeeshift["shifttype"].ToString()!=att.util.ShiftType.SHIFT)
			{
				return -1;
			}
			DateTime shiftstart;
			if (!DateTime.TryParse(DateString(employeeshift["startdate"]),out shiftstart))
			{
				return -1;
			}
			int cycle=1;
			if (employeeshift["cycle"].ToString().Length>0)
			{
				// The cycle is parsed as a decimal and truncated, so "2.0" gives 2; zero or a
				// negative cycle becomes 1.
				cycle=(int)decimal.Parse(employeeshift["cycle"].ToString());
			}
			if (cycle<=0) cycle=1;
			string unit=employeeshift["cycleunit"].ToString();
			int dayno;
			if (unit=="周")
			{
				// Counts from the Monday of the start week. A Wednesday start (DayOfWeek 3) with a
				// Monday five days later gives 5+3-1=7, and 7%7=0 in a one-week cycle. A Sunday
				// start gives -1, which wraps to 6.
				dayno=(day-shiftstart).Days+(int)shiftstart.DayOfWeek-1;
				dayno%=cycle*7;
				if (dayno<0) dayno+=cycle*7;
			}
			else if (unit=="月")
			{
				// Months are counted from the start month modulo the cycle, and each month takes
				// 31 slots. In a two-month cycle, day 15 of the month after the start gives
				// 1*31+14=45.
				int offset=((day.Year-shiftstart.Year)*12+day.Month-shiftstart.Month)%cycle;
				dayno=offset*31+day.Day-1;
			}
			else
			{
				// A day ten days after the start, in a three-day cycle, gives 10%3=1.
				dayno=(day-shiftstart).Days%cycle;
				if (dayno<0) dayno+=cycle;
			}
			return dayno;
		}

		/// <summary>
		/// 员工条件：单个编号为employeeid='x'，条件格式（含引号或select）为employeeid in (...)
		/// </summary>
		private static string EmployeeCondition(string employeeid)
		{
			if (employeeid==null || employeeid.Trim().Length==0)
			{
				return null;
			}
			employeeid=employeeid.Trim();
			// A quote or a leading select is treated as a list or subquery and placed as-is inside
			// in(...): "'1','2'" becomes employeeid in ('1','2'). A plain 1001 becomes
			// employeeid='1001'.
			if (employeeid.IndexOf("'")>=0 || employeeid.ToLower().StartsWith("select"))
			{
				return "employeeid in ("+employeeid+")";
			}
			return "employeeid='"+QuoteSqlValue(employeeid)+"'";
		}

		/// <summary>
		/// 时段的打卡时间范围：设置为空时用缺省值；早于上班时间的时刻属于次日
		/// </summary>
		private static DateTime WindowTime(string tDate, object value, DateTime defaultvalue, DateTime checkin, bool allowBefore)
		{
			DateTime result;
			// A blank or unparseable value returns the default. An endcheckout of 02:00 on a 22:00
			// period becomes 02:00 the next day.
			if (!TryGetDateTime(tDate,TimeString(value),out result))
			{
				return defaultvalue;
			}
			if (!allowBefore && result<checkin)
			{
				result=result.AddDays(1);
			}
			return result;
		}

		private static bool TryGetDateTime(string date, string time, out DateTime result)
		{
			result=DateTime.MinValue;
			// An empty date or time returns false with MinValue; otherwise "date time" is parsed
			// with DateTime.TryParse.
			if (date==null || date.Length==0 || time==null || time.Length==0)
			{
				return false;
			}
			return DateTime.TryParse(date+" "+time,out result);
		}

		private static string DateString(object value)
		{
			if (value is DateTime)
			{
				return ((DateTime)value).ToString("yyyy-MM-dd");
			}
			if (value==null || value==DBNull.Value)
			{
				return "";
			}
			string s=value.ToString().Trim();
			// Other values are trimmed and cut to ten characters, which drops any time part.
			return s.Length>10?s.Substring(0,10):s;
		}

		private static string TimeString(object value)
		{
			if (value is DateTime)
			{
				return ((DateTime)value).ToString("HH:mm:ss");
			}
			if (value is TimeSpan)
			{
				// For values under a day, a TimeSpan renders as hh:mm:ss.
				return ((TimeSpan)value).ToString();
			}
			if (value==null || value==DBNull.Value)
			{
				return "";
			}
			return value.ToString().Trim();
		}

		private static string QuoteSqlValue(string value)
		{
			// Doubles single quotes, so a'b becomes a''b; null stays null.
			return value==null ? null : value.Replace("'","''");
		}

		private void _attuserinfobi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			ProcessException(e.OperateInfo,e.ErrMsg);
		}
	}
}
