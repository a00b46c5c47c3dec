/*
 * Builds employee schedule views from the shift tables. QueryByCondition reads assigned shift
 * periods from v_employeeshift. QueryEmployeeShift pivots a date range into one column per day,
 * naming each employee's temporary or regular shift. The two QueryEmployeeShiftDetail overloads
 * produce one DSShiftDetail row per date, listing attendance periods with check-in and check-out
 * times. For each date they find the covering shift period, turn the date into a cycle day number
 * and look up matching ShiftDetailBO entries; the range overload first lets temporary shifts
 * override that lookup.
 */
namespace att.business.bo
{
	using System;
	using System.Data;
	using att.business.bi;
    using etier.db;
	using att.business.dataset;

	/// <summary>
	/// EmployeeShift 的摘要说明。
	/// </summary>
	public class EmployeeShiftBO:DefaultEmployeeShiftBO,EmployeeShiftBI
	{
		#region 重载方法
		
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				//检索数据集和Data Adapter
				string sql=@"SELECT employeeshiftid,employeeid,shiftid,shifttype,shiftname,startdate,enddate,cycle,cycleunit FROM v_employeeshift";
				// strWhere is appended verbatim; null or empty returns all shift periods.
				if(strWhere!=null&&strWhere.Length!=0)
					sql+=" WHERE "+strWhere;
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_employeeshift");
				if(this.IsShowChineseColumnName)
				{
					//美化成中文列名
					dv.Table.Columns["employeeshiftid"].Caption="员工排班编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["shiftid"].Caption="班次编号";
					dv.Table.Columns["startdate"].Caption="开始日期";
					dv.Table.Columns["enddate"].Caption="结束日期";
					dv.Table.Columns["shifttype"].Caption="排班类型";
					dv.Table.Columns["shiftname"].Caption="班次名称";
					dv.Table.Columns["cycle"].Caption="周期";
					dv.Table.Columns["cycleunit"].Caption="周期单位";
				}
			}
			catch(Exception e)
			{
				// On failure dv is returned as null.
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;		
		}
		#endregion
		
		#region 新增方法
		/// <summary>
		/// 查询人员排班数据集
		/// </summary>
		/// <param name="startdate">开始日期</param>
		/// <param name="enddate">结束日期，注意，为了保证班次数据正确性，必须传递排列月份第一天和最\后一天日期</param>
		/// <param name="condition">查询过滤条件</param>
		/// <returns></returns>
		public DataView QueryEmployeeShift(DateTime startdate,DateTime enddate,string condition)
		{
			// A reversed range returns null with no message; a span over 40 days is reported
			// through ProcessException and also returns null.
			if(startdate>enddate)
				return null;
			DataView dv=null;
			//检查跨度是否小于40天
			TimeSpan ts=enddate-startdate;
			// ts.Days counts whole days and drops any time part, and the loop runs days+1 times,
			// so the range is inclusive: the first to the last day of a 31-day month gives days=30
			// and columns col0 to col30.
			int days=ts.Days;
			if(days>40)
			{
				this.ProcessException("查询失败","跨度的天数不能超出40天！");
				return null;
			}
			//构建查询Sql语句
			string sql="select employeeid,employeeno,employeename,status";
			for(int i=0;i<=days;i++)
			{
				DateTime tempdate=startdate.AddDays(i);
				string tempdatestr = tempdate.ToString("yyyy-MM-dd");
				// Cell colN: with more than one temporary entry on that date it reads 临时排班; with
				// exactly one it shows the attendance class name, or 休息 when attclassid is -1;
				// with none it falls back to the name of a v_employeeshift period covering the
				// date, taking one row via limit 1 with no ordering given.
				sql+=@",(select (case when(count(*)>1)then('临时排班')when(count(*)=1)then(case when(max(attclassid)=-1)then('休息')else(max(attclassname))end)else(select shiftname from v_employeeshift f where f.employeeid=c.employeeid and startdate<='"+tempdatestr+@"' and enddate>='"+tempdatestr+@"' limit 1)end) from v_tempshift d where d.employeeid=c.employeeid and d.startdate='"+tempdatestr+@"') as col" + i;
			}
			sql+=@" from v_attuserinfo c";
			// condition is appended verbatim and filters employees from v_attuserinfo, aliased c.
			if(condition!=null&&condition.Length>0)
				sql+=" where "+condition;
			//检索数据集和Data Adapter
			dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,"employeeshift");
			//美化界面
			if(this.IsShowChineseColumnName)
			{
				//美化成中文列名
				dv.Table.Columns["employeename"].Caption="员工姓名";
				dv.Table.Columns["employeeno"].Caption="员工工号";
				dv.Table.Columns["employeeid"].Caption="员工编号";
				dv.Table.Columns["status"].Caption="员工状态";
				for(int i=0;i<=days;i++)
				{
					// Captions show the date with its weekday name; under a Chinese culture
					// removing 星期 shortens 星期一 to 一.
					System.Data.DataColumn dc = dv.Table.Columns["col"+i];
					DateTime tempdate=startdate.AddDays(i);
					dc.Caption = tempdate.ToString("yyyy-MM-dd(dddd)");
					dc.Caption = dc.Caption.Replace("星期","");
				}
			}
			return dv;			
		}
		/// <summary>
		/// 查询指定员工人员排班细节数据集（数据集格式：日期，时段1，上班1，下班1，时段2...）
		/// </summary>
		/// <param name="startdate"></param>
		/// <param name="enddate"></param>
		/// <param name="employeeid"></param>
		/// <returns></returns>
		public DataView QueryEmployeeShiftDetail(DateTime startdate,DateTime enddate,string employeeid)
		{
			if(startdate>enddate)
				return null;
			DSShiftDetail ds;
			//求时间跨度
			TimeSpan ts=enddate-startdate;
			int days=ts.Days;
			//查询班次数据
			//临时排班
			EmployeeShiftBO emShiftBO = new EmployeeShiftBO();
			ShiftDetailBO sdBO = new ShiftDetailBO();
			TempShiftBO tempBO = new TempShiftBO();
			ds = new DSShiftDetail();
			// EscapeSql doubles quotes in employeeid before it is placed inside the quoted
			// literal.
			DataView tempdv = tempBO.QueryByCondition("employeeid='"+EscapeSql(employeeid)+"' and startdate>='"+startdate.ToString("yyyy-MM-dd")+"' and startdate<='"+enddate.ToString("yyyy-MM-dd")+"'");
			//班次排班
			DataView tempshift = emShiftBO.QueryByCondition("employeeid='"+EscapeSql(employeeid)+"' and startdate<='"+enddate.ToString("yyyy-MM-dd")+"' and enddate>='"+startdate.ToString("yyyy-MM-dd")+"'");
			//班ci数据
			DataView sddv = sdBO.QueryByCondition(null);
			for(int i=0;i<=days;i++)
			{
				DSShiftDetail.ShiftDetailTableRow dr = ds.ShiftDetailTable.NewShiftDetailTableRow();
				string currentdate = startdate.AddDays(i).ToString("yyyy-MM-dd");
				dr.名称 = startdate.AddDays(i).ToString("yyyy-MM-dd(dddd)");
				// Temporary entries on this date replace the regular schedule entirely, and 天号 -1
				// marks such a row.
				tempdv.RowFilter = "startdate='"+currentdate+"'";
				if(tempdv.Count>0)
				{
					//增加为临时排班时段
					dr.天号 = -1;
					// Entry j fills 时段j, 上班j and 下班j, so a day with more entries than the table
					// has period columns makes the row indexer throw.
					for(int j=1;j<=tempdv.Count;j++)
					{
						string temp="";
						// countovertime adds (加班) when positive and (允许加班) when negative; zero or
						// DBNull, whose text is empty, adds nothing.
						if(tempdv[j-1]["countovertime"].ToString().Length>0)
						{
							if((int)tempdv[j-1]["countovertime"]>0)
								temp="(加班)";
							else if((int)tempdv[j-1]["countovertime"]<0)
								temp="(允许加班)";
						}
						dr["时段"+j.ToString()]=tempdv[j-1]["attclassname"]+temp;
						dr["上班"+j.ToString()]=tempdv[j-1]["checkintime"];
						dr["下班"+j.ToString()]=tempdv[j-1]["checkouttime"];
					}
				}
				else
				{
					tempshift.RowFilter="startdate<='"+currentdate+"' and enddate>='"+currentdate+"'";
					if(tempshift!=null&&tempshift.Count>0)
					{
						//查找对应班次时间段
						int countday = 0;
						// Only the first period that covers the date is used.
						int shiftcycle = int.Parse(tempshift[0]["cycle"].ToString());						
						if(tempshift[0]["cycleunit"].ToString()=="天")
						{
							// Day cycle: days from the period start to this date, modulo cycle. A
							// period starting 3 days before startdate with cycle 7 and i=5 gives 8
							// % 7 = 1. The row filter keeps the period start on or before the
							// date, so the result is not negative.
							ts = startdate - DateTime.Parse(tempshift[0]["startdate"].ToString());
							countday = ts.Days + i;
							countday%=shiftcycle;
						}
						else if(tempshift[0]["cycleunit"].ToString()=="周")
						{
							//首周为起始日期之前最近的周日
							DateTime firstsundy = DateTime.Parse(tempshift[0]["startdate"].ToString());
							ts = startdate-firstsundy;
							// Week cycle: the offset is shifted by the period start's DayOfWeek
							// minus 1 (Sunday is 0), giving Monday-based slots over cycle*7 days.
							// A period starting on a Wednesday gives 0+3-1=2 on that day and 7 on
							// the next Monday. A Sunday start gives -1, which the correction below
							// turns into 6.
							countday = ts.Days + (int)firstsundy.DayOfWeek-1 + i;
							countday%=shiftcycle*7;
							if(countday<0)
								countday+=shiftcycle*7;
						}
						else if(tempshift[0]["cycleunit"].ToString()=="月")
						{
							DateTime firstday = DateTime.Parse(tempshift[0]["startdate"].ToString());
							// Month cycle: offset counts calendar months since the period start
							// modulo cycle, and each month owns a block of 31 day numbers. With
							// cycle 2, day 5 of the second month gives 4 + 31 = 35.
							int offset = ((startdate.AddDays(i).Year-firstday.Year)*12 + startdate.AddDays(i).Month-firstday.Month) % shiftcycle;
							countday = startdate.AddDays(i).Day + offset*31 -1;
						}
						// With no detail rows for this shift and day number, the row keeps only
						// its date and no period columns are filled.
						sddv.RowFilter = "shiftid="+tempshift[0]["shiftid"]+" and startday="+countday;						
						if(sddv.Count>0)
						{
							dr.天号=countday;
							for(int j=1;j<=sddv.Count;j++)
							{
								string temp="";
								if(sddv[j-1]["countovertime"].ToString().Length>0)
								{
									if((int)sddv[j-1]["countovertime"]>0)
										temp="(加班)";
									else if((int)sddv[j-1]["countovertime"]<0)
										temp="(允许加班)";
								}	
								dr["时段"+j.ToString()]=sddv[j-1]["attclassname"]+temp;
								dr["上班"+j.ToString()]=sddv[j-1]["checkintime"];
								dr["下班"+j.ToString()]=sddv[j-1]["checkouttime"];
							}
						}
					}
				}

				// The row is added whether or not a schedule was found, giving one row per date in
				// order.
				dr.EndEdit();
				ds.ShiftDetailTable.AddShiftDetailTableRow(dr);
			}
			ds.ShiftDetailTable.Columns["名称"].Caption="日期";
			return ds.ShiftDetailTable.DefaultView;
		}
		/// <summary>
		/// 查询指定员工人员排班细节数据集（数据集格式：日期，时段1，上班1，下班1，时段2...）
		/// </summary>
		/// <param name="selecteddates"></param>
		/// <param name="employeeid"></param>
		/// <returns></returns>
		public DataView QueryEmployeeShiftDetail(string[] selecteddates,string employeeid)
		{
			DSShiftDetail ds = new DSShiftDetail();
			// Null or empty input gives an empty table view, not null.
			if(selecteddates==null||selecteddates.Length==0)
			{
				return ds.ShiftDetailTable.DefaultView;
			}
			EmployeeShiftBO emShiftBO = new EmployeeShiftBO();
			ShiftDetailBO sdBO = new ShiftDetailBO();
			for(int i=0;i<selecteddates.Length;i++)
			{
				// The raw string, not the parsed value, goes into the SQL filter below, so its
				// format is what the database compares against startdate and enddate.
				DateTime selecteddate = DateTime.Parse(selecteddates[i]);
				DSShiftDetail.ShiftDetailTableRow dr = ds.ShiftDetailTable.NewShiftDetailTableRow();
				dr.名称 = selecteddate.ToString("yyyy-MM-dd(dddd)");
				// Unlike the range overload, this one queries each date separately and does not
				// consult temporary shifts.
				DataView shifts = emShiftBO.QueryByCondition("employeeid='"+EscapeSql(employeeid)+"' and startdate<='"+selecteddates[i]+"' and enddate>='"+selecteddates[i]+"'");
				//班次			
				if(shifts!=null&&shifts.Count>0)
				{
					//查找对应班次时间段
					int countday = 0;
					// Same day-number rules as the range overload, computed directly from the
					// selected date.
					if(shifts[0]["cycleunit"].ToString()=="天")
					{
						TimeSpan ts = selecteddate - DateTime.Parse(shifts[0]["startdate"].ToString());
						countday = ts.Days;
						countday%=int.Parse(shifts[0]["cycle"].ToString());
					}
					else if(shifts[0]["cycleunit"].ToString()=="周")
					{
						//首周为起始日期之前最近的周日
						DateTime firstsundy = DateTime.Parse(shifts[0]["startdate"].ToString());
						TimeSpan ts = selecteddate - firstsundy;
						countday = ts.Days + (int)firstsundy.DayOfWeek-1;
						countday%=int.Parse(shifts[0]["cycle"].ToString())*7;
						if(countday<0)
							countday+=int.Parse(shifts[0]["cycle"].ToString())*7;
					}
					else if(shifts[0]["cycleunit"].ToString()=="月")
					{
						DateTime firstday = DateTime.Parse(shifts[0]["startdate"].ToString());
						int offset = ((selecteddate.Year-firstday.Year)*12 + selecteddate.Month-firstday.Month) % int.Parse(shifts[0]["cycle"].ToString());
						countday = selecteddate.Day + offset*31 -1;
					}
					DataView dvshiftdetail = sdBO.QueryByCondition("shiftid="+shifts[0]["shiftid"]+" and startday="+countday);
					if(dvshiftdetail.Count>0)
					{
						dr.天号=countday;
						for(int j=1;j<=dvshiftdetail.Count;j++)
						{
							string temp="";
							if(dvshiftdetail[j-1]["countovertime"].ToString().Length>0)
							{
								if((int)dvshiftdetail[j-1]["countovertime"]>0)
									temp="(加班)";
								else if((int)dvshiftdetail[j-1]["countovertime"]<0)
									temp="(允许加班)";
							}	
							dr["时段"+j.ToString()]=dvshiftdetail[j-1]["attclassname"]+temp;
							dr["上班"+j.ToString()]=dvshiftdetail[j-1]["checkintime"];
							dr["下班"+j.ToString()]=dvshiftdetail[j-1]["checkouttime"];
						}
					}
				}
				dr.EndEdit();
				ds.ShiftDetailTable.AddShiftDetailTableRow(dr);
			}
			ds.ShiftDetailTable.Columns["名称"].Caption="日期";
			return ds.ShiftDetailTable.DefaultView;
		}
		#endregion

		/// <summary>
		/// Doubles single quotes so the value can sit inside a '...' SQL literal; null stays null,
		/// which concatenates as an empty string.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value==null?null:value.Replace("'","''");
		}
	}
}
