/*
 * Handles monthly utility and management charges per room. QueryByCondition reads fee rows with
 * room number and dormitory name. The GetInitial helpers take the latest earlier month's closing
 * meter readings as opening readings, and GetManageFees reads the latest management fee. Account
 * and Disaccount load one fee record by id, count each employee's lodging days in the room that
 * month from current and historical lodging, and split the water and electricity fees in
 * proportion to those days. Account adds the shares to employee fees and marks the record settled;
 * Disaccount removes them and marks it unsettled, so their share calculations must stay identical
 * for a reversal to match.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using etier;
using etier.db;
using etier.business;
using humanresource.business.bi;
using System.Collections;

namespace humanresource.business.bo
{
	/// <summary>
	///RoomFees 的摘要说明。
	/// </summary>
	public class RoomFeesBO : DefaultRoomFeesBO, RoomFeesBI
	{
		/// <summary>
		/// 根据条件查询信息。
		/// </summary>
		/// <returns>查询出的数据集，如果没有数据返回空</returns>
		public override DataView QueryByCondition(string strWhere)
		{
			DataView result = null;
			try
			{
                // The right outer joins keep every fee row even when its room or dormitory is
                // missing. The derived table a lets filters use roomno, dormitoryname, deptid and
                // bednumber, though the outer list returns neither deptid nor bednumber.
                string sqlstr = "SELECT roomfeesid,roomfeesmonth,roomid,dormitoryname,roomno,watermeterstart,watermeterend,waterprice,waterfees,elecmeterstart,elecmeterend,elecprice,elecfees,managefees,iscounted,description from (SELECT t_roomfees.*, t_room.deptid, t_room.roomno,t_dormitory.dormitoryname, t_room.bednumber FROM t_dormitory RIGHT OUTER JOIN t_room ON t_dormitory.dormitoryid = t_room.dormitoryid RIGHT OUTER JOIN t_roomfees ON t_room.roomid = t_roomfees.roomid ) a";
				if(strWhere!=null && strWhere.Length!=0)
				{
					 // The condition is appended last, so callers can end it with an order by
					 // clause, as the meter helpers below do.
					 sqlstr += " WHERE "+strWhere;
				}
				result=DBAccessFactory.GetDBAccess(null).QueryDataView(sqlstr, "t_roomfees");
				//替换显示标题
				if(this.IsShowChineseColumnName)
				{
				 result.Table.Columns["roomfeesid"].Caption ="房间费用编号";
				 result.Table.Columns["roomfeesmonth"].Caption ="月份";
				 result.Table.Columns["roomid"].Caption ="房间编号";
				 result.Table.Columns["watermeterstart"].Caption ="用水月初值";
				 result.Table.Columns["watermeterend"].Caption ="用水月末值";
				 result.Table.Columns["waterprice"].Caption ="水单价";
				 result.Table.Columns["waterfees"].Caption ="水费";
				 result.Table.Columns["elecmeterstart"].Caption ="用电月初值";
				 result.Table.Columns["elecmeterend"].Caption ="用电月末值";
				 result.Table.Columns["elecprice"].Caption ="电价";
				 result.Table.Columns["elecfees"].Caption ="电费";
                 result.Table.Columns["managefees"].Caption = "物业费";
				 result.Table.Columns["iscounted"].Caption ="是否已结";
				 result.Table.Columns["description"].Caption ="备注";
                 result.Table.Columns["dormitoryname"].Caption = "宿舍名称";
                 result.Table.Columns["roomno"].Caption = "房号";
				}
			}
			catch(Exception e)
			{
				// On failure result stays null.
				ProcessException("检索数据集失败",e.Message);
			}
				
			return result;
		}

		public decimal GetInitialWaterMeter(string roomid, string month)
		{
			decimal result = new decimal(0);
			try
			{
				// Selects only this room's months that sort before the given month as text, newest
				// first, so the first row is the latest earlier month.
				string sqlstr="roomfeesmonth<'" + EscapeSql(month) + "' and roomid='" + EscapeSql(roomid)+ "' order by roomfeesmonth desc";

				DataView dv = this.QueryByCondition(sqlstr);

				if (dv != null && dv.Count > 0)
				{
					// That month's closing water reading becomes the opening reading. With no
					// earlier record the result is 0. An empty value makes decimal.Parse throw,
					// which is caught, and 0 is returned.
					result=decimal.Parse(dv[0]["watermeterend"].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("查询月初用水错误",e.Message);
			}

			return result;

		}

		public decimal GetInitialElecMeter(string roomid, string month)
		{
			decimal result = new decimal(0);
			try
			{
				string sqlstr="roomfeesmonth<'" + EscapeSql(month) + "' and roomid='" + EscapeSql(roomid)+ "' order by roomfeesmonth desc";

				DataView dv = this.QueryByCondition(sqlstr);

				if (dv != null && dv.Count > 0)
				{
					// Same rule as the water reading, applied to the electricity meter.
					result=decimal.Parse(dv[0]["elecmeterend"].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("查询月初用电错误",e.Message);
			}

			return result;
		}

        public decimal GetManageFees(string roomid)
        {
            decimal result = new decimal(0);
            try
            {
                // Takes managefees from this room's newest month only.
                string sqlstr = "select managefees from t_roomfees where roomid='" + EscapeSql(roomid) + "' order by ROOMFEESMONTH desc limit 1";

                object[] oResult = DBAccessFactory.GetDBAccess().QueryOneRecord(sqlstr);

                // A database null turns into an empty string through ToString, and that case is
                // skipped so Parse is never given an empty value. The result then stays 0.
                if( oResult != null && oResult.Length > 0 && oResult[0].ToString().Length>0)
                {
                    result = decimal.Parse(oResult[0].ToString());
                }
            }
            catch (Exception e)
            {
                ProcessException("查询物业费失败",e.Message);
            }

            return result;
        }
		/// <summary>
		/// 水电费及物业费扣款.
		/// </summary>
		/// <returns>结果</returns>
		public bool Account(string idvalue, string roomno, string dormitoryname)
		{
			LodgingBI lodBI = ABusinessFactory.BusinessFactory.LodgingBI;
			LodgingHistoryBI lodhistroyBI = ABusinessFactory.BusinessFactory.LodginghistoryBI;
			EmployeeFeesBI depBI = ABusinessFactory.BusinessFactory.CreateEmployeeFeesBI();

            // IDValue must be set before Retrieve. Only if Retrieve returns true are the
            // ROOMFEESMONTH, ROOMID and fee properties read below used.
            this.IDValue = idvalue;

            if (this.Retrieve())
            {
                string month = this.ROOMFEESMONTH;
                // Appending "-31" to the month gives an upper bound for start dates in the month.
                // Current lodgers who started on or before it are counted.
                string strWhere = "roomid='" + EscapeSql(this.ROOMID) + "' and employeeid<>'' and not employeeid is null and startdate<='" + EscapeSql(month) + "-31'";
                //找出当月起始在入住的员工
                DataView dv = lodBI.QueryByCondition(strWhere);
                // i adds up the person-days of every lodger and becomes the divisor for each
                // share.
                int i = 0;
                Hashtable ht = new Hashtable();
                if(dv != null && dv.Count > 0)
                {
                    for (int j = 0; j < dv.Count; j++)
                    {
                        DateTime sDate = DateTime.Parse(dv[j]["startdate"].ToString());
                        DateTime mDate = DateTime.Parse(month + "-01");

                        int days = DateTime.DaysInMonth(mDate.Year, mDate.Month);
                        // Example for a 30-day month: a start on the 11th gives dd.Days of 10 and
                        // 20 days charged. A start on or before the 1st charges the full 30.
                        TimeSpan dd = sDate - mDate;

                        //天数
                        if (dd.Days > 0)
                        {
                            days=days-dd.Days;
                            i = i + days ;
                        }
                        else
                        {
                            i = i + days ;
                        }
                        // Hashtable.Add throws ArgumentException for a duplicate key, and nothing
                        // here catches it, so each employee must appear only once among current
                        // lodgers.
                        ht.Add(dv[j]["employeeid"].ToString(),days);
                    }
                }

                // History rows are matched by roomno and dormitoryname, not roomid. They must have
                // started by the month's end and left on or after its first day.
                strWhere = "roomno='" + EscapeSql(roomno) + "' and dormitoryname='" + EscapeSql(dormitoryname) + "' and employeeid<>'' and not employeeid is null and startdate<='" + EscapeSql(month) + "-31' and enddate>='"+ EscapeSql(month) + "-01'";

                //找出当月起始在入住的离开员工
                dv = lodhistroyBI.QueryByCondition(strWhere);

                if (dv != null && dv.Count > 0)
                {
                    for (int j = 0; j < dv.Count; j++)
                    {
                        DateTime sDate = DateTime.Parse(dv[j]["startdate"].ToString());
                        DateTime eDate = DateTime.Parse(dv[j]["enddate"].ToString());

                        DateTime mDate = DateTime.Parse(month + "-01");
                        int days = DateTime.DaysInMonth(mDate.Year, mDate.Month);

                        // The day count builds the last date of the month; the "00" format pads a
                        // single digit.
                        DateTime monthEndDate = DateTime.Parse(month + "-" + days.ToString("00"));

                        TimeSpan dd = sDate - mDate;
                        // Branch for a stay that began before the 1st. Example for a 30-day month,
                        // leaving on the 10th: monthEndDate minus eDate is 20 days, so 30 - 20 - 1
                        // = 9 days.
                        if (dd.Days < 0)
                        {
                            //如果起始时间在该月初，则结束日期为离开时间
                            days = days - (monthEndDate - eDate).Days - 1;
                            i = i + days;
                            // Hashtable returns null for a missing key. An employee already
                            // counted as a current lodger, or in another history row, has the new
                            // days added to the existing total.
                            if (ht[dv[j]["employeeid"].ToString()] == null)
                            { 
                                ht.Add(dv[j]["employeeid"].ToString(), days);
                            }
                            else
                            {
                                
                                days = days + (int)ht[dv[j]["employeeid"].ToString()];
                                ht[dv[j]["employeeid"].ToString()] = days;
                            }
                        }
                        else
                        {
                            // Stays starting on or after the 1st land here, including exactly on
                            // the 1st. Example for a 30-day month, start on the 6th and leave on
                            // the 20th: 30 - 5 - 1 = 24, then 24 - 10 = 14 days.
                            days = days - dd.Days - 1;
                            //判断离开时间与月末
                            dd = monthEndDate - eDate;
                            // If the employee left after the month's end, the difference is zero
                            // or negative and no days are removed.
                            if (dd.Days > 0)
                            {
                                days = days - dd.Days;
                            }

                            i = i + days;

                            if (ht[dv[j]["employeeid"].ToString()] == null)
                            {
                                ht.Add(dv[j]["employeeid"].ToString(), days);
                            }
                            else
                            {
                                days = days + (int)ht[dv[j]["employeeid"].ToString()];
                                ht[dv[j]["employeeid"].ToString()] = days;
                            }
                        }

                        
                    }
                }
                if (ht.Count > 0)
                {
                    decimal WATRER = decimal.Parse(this.WATERFEES.ToString());
                    decimal ELEC = decimal.Parse(this.ELECFEES.ToString());
                    IDictionaryEnumerator myEnumerator = ht.GetEnumerator();
                    while (myEnumerator.MoveNext())
                    {
                        // Each share is the employee's days over the total, so the shares add up
                        // to the whole fee. Example: 30 and 15 days give i = 45; a water fee of 90
                        // splits into 60 and 30.
                        decimal p = decimal.Parse(myEnumerator.Value.ToString()) / i;
                        //扣水费
                        decimal fees = WATRER * p;
                        depBI.AddEmployeeWaterFees(myEnumerator.Key.ToString(), month, fees);
                        //扣电费
                        fees = ELEC * p;
                        depBI.AddEmployeeElecFees( myEnumerator.Key.ToString(), month, fees);
                    }

                }
                else
                {
                    // With no lodger in the month nothing is posted, and the record is left
                    // unsettled.
                    this.ProcessException("扣款失败", "扣款月份没有入住的员工信息！");
                    return false;
                }

                // The employee charges above are already posted by now. The return value reports
                // only whether the record update succeeded.
                this.ISCOUNTED = "是";
                if (this.Update())
                {
                    return true;
                }
            }
			// Reached when Retrieve finds no record or the update fails.
			return false;
		}

        /// <summary>
        /// 反扣款。
        /// </summary>
        public bool Disaccount(string idvalue, string roomno, string dormitoryname)
        {
            // Disaccount repeats Account's day counting line for line so that it removes the same
            // amounts Account added.
            LodgingBI lodBI = ABusinessFactory.BusinessFactory.LodgingBI;
            LodgingHistoryBI lodhistroyBI = ABusinessFactory.BusinessFactory.LodginghistoryBI;
            EmployeeFeesBI depBI = ABusinessFactory.BusinessFactory.CreateEmployeeFeesBI();

            this.IDValue = idvalue;

            if (this.Retrieve())
            {
                string month = this.ROOMFEESMONTH;
                // Same filter for current lodgers as in Account.
                string strWhere = "roomid='" + EscapeSql(this.ROOMID) + "' and employeeid<>'' and not employeeid is null and startdate<='" + EscapeSql(month) + "-31'";
                //找出当月起始在入住的员工
                DataView dv = lodBI.QueryByCondition(strWhere);
                int i = 0;
                Hashtable ht = new Hashtable();
                if (dv != null && dv.Count > 0)
                {
                    for (int j = 0; j < dv.Count; j++)
                    {
                        DateTime sDate = DateTime.Parse(dv[j]["startdate"].ToString());
                        DateTime mDate = DateTime.Parse(month + "-01");

                        int days = DateTime.DaysInMonth(mDate.Year, mDate.Month);
                        TimeSpan dd = sDate - mDate;

                        //天数
                        if (dd.Days > 0)
                        {
                            days = days - dd.Days;
                            i = i + days;
                        }
                        else
                        {
                            i = i + days;
                        }
                        ht.Add(dv[j]["employeeid"].ToString(), days);
                    }
                }

                strWhere = "roomno='" + EscapeSql(roomno) + "' and dormitoryname='" + EscapeSql(dormitoryname) + "' and employeeid<>'' and not employeeid is null and startdate<='" + EscapeSql(month) + "-31' and enddate>='" + EscapeSql(month) + "-01'";

                //找出当月起始在入住的离开员工
                dv = lodhistroyBI.QueryByCondition(strWhere);

                if (dv != null && dv.Count > 0)
                {
                    for (int j = 0; j < dv.Count; j++)
                    {
                        DateTime sDate = DateTime.Parse(dv[j]["startdate"].ToString());
                        DateTime eDate = DateTime.Parse(dv[j]["enddate"].ToString());

                        DateTime mDate = DateTime.Parse(month + "-01");
                        int days = DateTime.DaysInMonth(mDate.Year, mDate.Month);

                        DateTime monthEndDate = DateTime.Parse(month + "-" + days.ToString("00"));

                        TimeSpan dd = sDate - mDate;
                        if (dd.Days < 0)
                        {
                            //如果起始时间在该月初，则结束日期为离开时间
                            days = days - (monthEndDate - eDate).Days - 1;
                            i = i + days;
                            // Same merging as in Account: a repeated employee has the new days
                            // added to the stored total.
                            if (ht[dv[j]["employeeid"].ToString()] != null)
                            {
                                ht[dv[j]["employeeid"].ToString()] = (int)ht[dv[j]["employeeid"].ToString()] + days;
                            }
                            else
                            {
                                ht.Add(dv[j]["employeeid"].ToString(), days);
                            }
                            
                        }
                        else
                        {
                            days = days - dd.Days - 1;
                            //判断离开时间与月末
                            dd = monthEndDate - eDate;
                            if (dd.Days > 0)
                            {
                                days = days - dd.Days;
                            }

                            i = i + days;
                            if (ht[dv[j]["employeeid"].ToString()] != null)
                            {
                                ht[dv[j]["employeeid"].ToString()] = (int)ht[dv[j]["employeeid"].ToString()] + days;
                            }
                            else
                            {
                                ht.Add(dv[j]["employeeid"].ToString(), days);
                            }
                        }


                    }
                }

                // Unlike Account, an empty table is not an error here. Nothing is removed, but the
                // record is still marked unsettled and updated.
                if (ht.Count > 0)
                {
                    decimal WATRER = decimal.Parse(this.WATERFEES.ToString());
                    decimal ELEC = decimal.Parse(this.ELECFEES.ToString());
                    IDictionaryEnumerator myEnumerator = ht.GetEnumerator();
                    while (myEnumerator.MoveNext())
                    {
                        decimal p = decimal.Parse(myEnumerator.Value.ToString()) / i;
                        //扣水费
                        decimal fees = WATRER * p;
                        // Subtracts the same proportional water and electricity shares that
                        // Account added.
                        depBI.RemoveEmployeeWaterFees(myEnumerator.Key.ToString(), month, fees);
                        //扣电费
                        fees = ELEC * p;
                        depBI.RemoveEmployeeElecFees(myEnumerator.Key.ToString(), month, fees);
                    }

                }

                this.ISCOUNTED = "否";
                if (this.Update())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted literal; null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

	}
}
