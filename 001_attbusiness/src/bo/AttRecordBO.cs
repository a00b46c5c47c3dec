/*
 * Reads punch records from v_attrecord, optionally with one department-name column per
 * organisation level, and generates simulated punches for one employee. GenerateAttRecord gathers
 * the employee's hire and leaving dates, temporary shifts, holidays, leave bills and regular shift
 * assignments. It walks the range one day at a time, building check-in and check-out rows with
 * random minute offsets and randomly choosing days to be late, leave early or miss a punch. It
 * then deletes the employee's stored records in the range and inserts the new rows.
 * GetLatestRecordTime reports the newest date and time stored for one machine.
 */
namespace att.business.bo{
    public class AttRecordBO:DefaultAttRecordBO,att.business.bi.AttRecordBI
    {
        /// <summary>
        /// 检索满足按某种条件排序的数据集。
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public override System.Data.DataView QueryByCondition(string strWhere)
        {
            System.Data.DataView dvSet = null;
            try
            {
                //先创建where语句
                //再创建sql语句
                string sql = "SELECT attrecordid,attmachineid,employeeid,employeeno,employeename,startdate,status,cardno,checkdate,checktime,checktype,machinename,description FROM v_attrecord";
                // strWhere is appended verbatim as the WHERE clause, so null or empty returns
                // every row; the result is always ordered by date, then time.
                if(strWhere!=null&&strWhere.Length>0)
                {
                    sql += " WHERE "+strWhere;
                }

                sql +=" order by checkdate,checktime";
                //再创建dbAccess并查询
                etier.db.IDBAccess dbAccess = etier.db.DBAccessFactory.GetDBAccess();

                dvSet = dbAccess.QueryDataView(sql,"t_attrecord") ;

                // Captions are set only when IsShowChineseColumnName is on; the column names
                // themselves stay unchanged.
                if (this.IsShowChineseColumnName)
                {
                    dvSet.Table.Columns["attrecordid"].Caption="打卡编号";
                    dvSet.Table.Columns["attmachineid"].Caption="考勤机编号";
                    dvSet.Table.Columns["employeeid"].Caption="员工编号";
                    dvSet.Table.Columns["cardno"].Caption="打卡登记号";
                    dvSet.Table.Columns["checkdate"].Caption="打卡日期";
                    dvSet.Table.Columns["checktime"].Caption="打卡时间";
                    dvSet.Table.Columns["checktype"].Caption="打卡类型";
                    dvSet.Table.Columns["description"].Caption="备注";
                    dvSet.Table.Columns["employeeno"].Caption="员工工号";
                    dvSet.Table.Columns["employeename"].Caption="员工姓名";
                    dvSet.Table.Columns["startdate"].Caption="入司日期";
                    dvSet.Table.Columns["status"].Caption="员工状态";
                    dvSet.Table.Columns["machinename"].Caption="设备名称";
                }
            }
            catch (System.Exception ex)
            {
                // On failure the error goes to ProcessException, and dvSet, still null, is
                // returned if that call does not throw.
                ProcessException("检索数据集失败",ex.Message);
            }
            return dvSet;
        }

        public System.Data.DataView QueryByConditionWithMultiDept(string strWhere)
        {
            System.Data.DataView dvSet = null;
            try
            {
                //先创建where语句
                //再创建sql语句
                string sql = "SELECT * FROM (SELECT attrecordid,attmachineid,employeeid,v_attrecord.deptid,{0} employeeno,employeename,startdate,status,cardno,checkdate,checktime,checktype,machinename,description FROM v_attrecord LEFT JOIN u_parentdepts on v_attrecord.deptid=u_parentdepts.deptid) a";
                etier.business.bi.OrgLevelBI orgLevelBI =etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
                System.Data.DataView orgLevelDataView=orgLevelBI.QueryByCondition(null);
                // With no organisation levels, only deptname is exposed, under the alias 部门名称.
                if(orgLevelDataView==null||orgLevelDataView.Count==0)
                    sql=sql.Replace("{0}","deptname as 部门名称,");
                else
                {
                    string parent="";
                    // Each level adds one column: level i+1 maps parent(i+1)name to an alias taken
                    // from the second column of that level's row. For example, two levels whose
                    // second column holds X and Y give 'parent1name as X,parent2name as Y,'.
                    for(int i=0;i<orgLevelDataView.Count;i++)
                    {
                        parent+="parent"+(i+1).ToString()+"name as "+orgLevelDataView[i][1]+",";
                    }
                    sql=sql.Replace("{0}",parent);
                }
                if(strWhere!=null&&strWhere.Length>0)
                {
                    sql += " WHERE "+strWhere;
                }

                sql +=" order by checkdate,checktime";
                //再创建dbAccess并查询
                etier.db.IDBAccess dbAccess = etier.db.DBAccessFactory.GetDBAccess();

                dvSet = dbAccess.QueryDataView(sql,"t_attrecord") ;

                if (this.IsShowChineseColumnName)
                {
                    dvSet.Table.Columns["attrecordid"].Caption="打卡编号";
                    dvSet.Table.Columns["attmachineid"].Caption="考勤机编号";
                    dvSet.Table.Columns["employeeid"].Caption="员工编号";
                    dvSet.Table.Columns["cardno"].Caption="打卡登记号";
                    dvSet.Table.Columns["checkdate"].Caption="打卡日期";
                    dvSet.Table.Columns["checktime"].Caption="打卡时间";
                    dvSet.Table.Columns["checktype"].Caption="打卡类型";
                    dvSet.Table.Columns["description"].Caption="备注";
                    dvSet.Table.Columns["employeeno"].Caption="员工工号";
                    dvSet.Table.Columns["employeename"].Caption="员工姓名";
                    dvSet.Table.Columns["startdate"].Caption="入司日期";
                    dvSet.Table.Columns["status"].Caption="员工状态";
                    dvSet.Table.Columns["machinename"].Caption="设备名称";
                    // Unlike QueryByCondition, this result also carries deptid, which gets a
                    // caption here.
                    dvSet.Table.Columns["deptid"].Caption="部门编号";
                }
            }
            catch (System.Exception ex)
            {
                ProcessException("检索数据集失败",ex.Message);
            }
            return dvSet;
        }

        /// <summary>
        /// Simulates punches for one employee from startdate to enddate inclusive. iearlier and
        /// ilater bound the random minutes a normal check-in comes early and a normal check-out
        /// comes late. iLateCount and iLeaveCount set how many day draws are made for late arrivals
        /// and early leaves, with iLateMin and iLeaveMin bounding their minutes. iMissCount sets
        /// the day draws for a missed punch. Returns false when the range is reversed, when no row
        /// is generated, or when InsertRows does.
        /// </summary>
        public bool GenerateAttRecord(System.DateTime startdate,System.DateTime enddate,string employeeid,
                int iearlier,int ilater,int machineid,
                int iLateCount,int iLateMin,int iLeaveCount,int iLeaveMin,int iMissCount)
        {
            if(startdate>enddate)return false;
            // length is the whole number of days between the dates, and the loop below covers
            // length+1 days; for example, a range of three calendar days gives length 2 and day
            // indexes 0, 1 and 2.
            System.TimeSpan span=enddate-startdate;
            int length=span.Days;

            att.business.bo.EmployeeShiftBO employeeShiftBO=new EmployeeShiftBO();
            att.business.bo.ShiftDetailBO shiftDetailBO=new ShiftDetailBO();
            att.business.bo.TempShiftBO tempShiftBO=new TempShiftBO();
            att.business.bo.HolidayBO holidayBO=new HolidayBO();
            att.business.bo.AttLeaveBillBO attLeaveBillBO=new AttLeaveBillBO();

            humanresource.business.bi.EmployeeBI employeeBI=humanresource.business.ABusinessFactory.BusinessFactory.EmployeeBI;
            employeeBI.IDValue=employeeid;
            string employeeidLiteral=employeeid==null?null:employeeid.Replace("'","''");
            string startDate=null;
            string outDate=null;
            // If the employee cannot be retrieved, startDate and outDate stay null.
            // String.CompareTo(null) is positive, so every day then passes the hire-date test.
            if(    employeeBI.Retrieve())
            {
                startDate=employeeBI.STARTDATE;
                outDate=employeeBI.OUTDATE;
            }
            // The inherited query with the always-false condition 1=2 returns an empty view with
            // the record table's schema, which collects the generated rows. The holiday and
            // leave-bill conditions select entries overlapping the range. They compare starttime
            // against the day after enddate, so entries beginning at any time on enddate are
            // included.
            System.Data.DataView recordView=base.QueryByCondition("1=2"),
                tempShiftView=tempShiftBO.QueryByCondition("employeeid='"+employeeidLiteral+"' and startdate>='"+startdate.ToString("yyyy-MM-dd")+"' and startdate<='"+enddate.ToString("yyyy-MM-dd")+"'"),
                holidayView=holidayBO.QueryByCondition("endtime>='"+startdate.ToString("yyyy-MM-dd")+"' and starttime<='"+enddate.AddDays(1).ToString("yyyy-MM-dd")+"'"),
                leaveBillView=attLeaveBillBO.QueryByCondition("employeeid='"+employeeidLiteral+"' and endtime>='"+startdate.ToString("yyyy-MM-dd")+"' and starttime<='"+enddate.AddDays(1).ToString("yyyy-MM-dd")+"'");
            // These flags let the day loop skip filtering views already known to be empty.
            bool HaveHoliday=holidayView.Count>0,
                HaveLeaveBill=leaveBillView.Count>0;

            // One Random instance feeds every draw in this call, so results differ between calls.
            System.Random rand=new System.Random();
            System.Collections.ArrayList lateArrayList=new System.Collections.ArrayList();
            if(iLateCount>0&&iLateMin>0)
            {
                // Day indexes are drawn with replacement, so the same day can be picked more than
                // once and fewer distinct days than iLateCount may be affected.
                // rand.Next(length+1) picks any day from 0 to length inclusive.
                for(int i=0;i<iLateCount;i++)
                    lateArrayList.Add(rand.Next(length+1));
            }

            System.Collections.ArrayList leaveArrayList=new System.Collections.ArrayList();
            if(iLeaveCount>0&&iLeaveMin>0)
            {
                for(int i=0;i<iLeaveCount;i++)
                    leaveArrayList.Add(rand.Next(length+1));
            }

            // Missed-punch days are drawn the same way; which punch is dropped is chosen later,
            // per day.
            System.Collections.ArrayList missArrayList=new System.Collections.ArrayList();
            if(iMissCount>0)
            {
                for(int i=0;i<iMissCount;i++)
                    missArrayList.Add(rand.Next(length+1));
            }
            for(int i=0;i<=length;i++)
            {
                string tDate=startdate.AddDays(i).ToString("yyyy-MM-dd");
                // Dates are compared as yyyy-MM-dd strings, which matches date order only if
                // STARTDATE and OUTDATE use the same form. The leaving date and every later day
                // end the loop, and days before the hire date are skipped.
                if(outDate!=null&&outDate.Length>0&&tDate.CompareTo(outDate)>=0)break;
                if(tDate.CompareTo(startDate)>=0)
                {
                    // Temporary shift rows for the day take priority over the regular schedule,
                    // and holidays are not consulted in this branch.
                    tempShiftView.RowFilter="startdate='"+tDate+"'";
                    if(tempShiftView.Count>0)
                    {
                        if(HaveLeaveBill)
                        {
                            // A leave bill whose span covers noon of the day suppresses all
                            // punches for that day.
                            leaveBillView.RowFilter="starttime <='"+tDate+" 12:00' and endtime>='"+tDate+" 12:00'";
                            if(leaveBillView.Count>0)continue;
                        }
                        //调班
                        if(!tempShiftView[0]["attclassid"].ToString().Equals("-1"))
                        {
                            // Reached only when the first temporary shift row's attclassid is not
                            // -1; a day marked -1 gets no punches.
                            int missID=-1;
                            if(missArrayList.IndexOf(i)>=0)
                            {
                                // Punch slots are numbered 2j for the check-in and 2j+1 for the
                                // check-out of segment j. Next(n*2-1) yields 0 to 2n-2, so two
                                // segments give 0, 1 or 2. missID stays -1 on days not drawn for a
                                // miss.
                                missID=rand.Next(tempShiftView.Count*2-1);
                            }
                            for(int j=0;j<tempShiftView.Count;j++)
                            {
                                System.DateTime dtIn=System.DateTime.Parse(tDate+" "+tempShiftView[j]["checkintime"].ToString());
                                System.DateTime dtOut=System.DateTime.Parse(tDate+" "+tempShiftView[j]["checkouttime"].ToString());
                                // A check-out earlier than the check-in is treated as overnight;
                                // for example, 22:00 to 06:00 puts the check-out on the next day.
                                if(dtIn>dtOut)dtOut=dtOut.AddDays(1);
                                if(missID<0||missID!=j*2)
                                {
                                    int min=0;
                                    // A day not in the late list gets a check-in 0 to iearlier-1
                                    // minutes early. Otherwise the check-in is 0 to iLateMin-1
                                    // minutes late and one occurrence of the day is removed. A day
                                    // drawn twice therefore makes its first two segments late and
                                    // later ones normal.
                                    if(lateArrayList.IndexOf(i)<0)
                                    {
                                    min=rand.Next(iearlier);
                                    dtIn=dtIn.AddMinutes(0-min);
                                    }
                                    else
                                    {
                                        min=rand.Next(iLateMin);
                                        dtIn=dtIn.AddMinutes(min);
                                        lateArrayList.Remove(i);
                                    }
                                    // Date and time are taken from the adjusted DateTime, so an
                                    // offset that crosses midnight lands on the correct checkdate.
                                    System.Data.DataRowView recordRow=recordView.AddNew();
                                    recordRow["attmachineid"]=machineid;
                                    recordRow["checkdate"]=dtIn.ToString("yyyy-MM-dd");
                                    recordRow["checktime"]=dtIn.ToString("HH:mm");
                                    recordRow["checktype"]="上班签卡";
                                    recordRow["employeeid"]=employeeid;
                                    recordRow.EndEdit();
                                }

                                if(missID<0||missID!=j*2+1)
                                {
                                    int min=0;
                                    // Check-outs mirror check-ins: normally 0 to ilater-1 minutes
                                    // late, or on a drawn leave day 0 to iLeaveMin-1 minutes
                                    // early, consuming one occurrence of the day.
                                    if(leaveArrayList.IndexOf(i)<0)
                                    {
                                    min=rand.Next(ilater);
                                    dtOut=dtOut.AddMinutes(min);
                                    }
                                    else
                                    {
                                        min=rand.Next(iLeaveMin);
                                        dtOut=dtOut.AddMinutes(0-min);
                                        leaveArrayList.Remove(i);

                                    }

                                    System.Data.DataRowView recordRow=recordView.AddNew();
                                    recordRow["attmachineid"]=machineid;
                                    recordRow["checkdate"]=dtOut.ToString("yyyy-MM-dd");
                                    recordRow["checktime"]=dtOut.ToString("HH:mm");
                                    recordRow["checktype"]="下班签卡";
                                    recordRow["employeeid"]=employeeid;
                                    recordRow.EndEdit();
                                }


                            }
                        }
                    }
                    else
                    {
                        if(HaveHoliday)
                        {
                            // Without a temporary shift, a day is skipped if a holiday covers it
                            // or a leave bill covers its noon.
                            holidayView.RowFilter="starttime <='"+tDate+"' and endtime>='"+tDate+"'";
                            if(holidayView.Count>0)continue;
                        }
                        if(HaveLeaveBill)
                        {
                            leaveBillView.RowFilter="starttime <='"+tDate+" 12:00' and endtime>='"+tDate+" 12:00'";
                            if(leaveBillView.Count>0)continue;
                        }

                        //判断员工排班
                        if(holidayView.Count==0)
                        {
                            // Only the first assignment covering the day is used, and only the
                            // 规律班次 type produces punches; other types leave the day empty.
                            System.Data.DataView employeeShiftView=employeeShiftBO.QueryByCondition("employeeid='"+employeeidLiteral+"' and startdate<='"+tDate+"' and enddate>='"+tDate+"'");
                            if(employeeShiftView!=null&&employeeShiftView.Count>0)
                            {
                                string type=employeeShiftView[0]["shifttype"].ToString();

                                //规律班次
                                if(type=="规律班次")
                                {
                                    int dayno=0;
                                    string employeeshiftid=employeeShiftView[0]["employeeshiftid"].ToString();

                                    if(employeeShiftView[0]["cycleunit"].ToString()=="天")
                                    {
                                        // Daily cycle: dayno is the number of days from the
                                        // assignment start to the current day, modulo cycle. For
                                        // example, a start 10 days before startdate, with i=2 and
                                        // cycle 7, gives 12 % 7 = 5.
                                        span=startdate-System.DateTime.Parse(employeeShiftView[0]["startdate"].ToString());
                                        dayno=span.Days+i;
                                        dayno=dayno%System.Int32.Parse(employeeShiftView[0]["cycle"].ToString());
                                    }
                                    else if(employeeShiftView[0]["cycleunit"].ToString()=="周")
                                    {
                                        System.DateTime dtTemp=System.DateTime.Parse(employeeShiftView[0]["startdate"].ToString());
                                        span=startdate-dtTemp;
                                        // Weekly cycle: adding DayOfWeek-1 of the assignment start
                                        // aligns dayno to a Monday-based week, since DayOfWeek
                                        // counts Sunday as 0. For example, an assignment starting
                                        // on a Wednesday that is also startdate gives dayno 2 at
                                        // i=0, before taking modulo cycle*7.
                                        dayno=span.Days+i+(int)dtTemp.DayOfWeek-1;
                                        dayno=dayno%(System.Int32.Parse(employeeShiftView[0]["cycle"].ToString())*7);
                                    }
                                    else if(employeeShiftView[0]["cycleunit"].ToString()=="月")
                                    {
                                        System.DateTime dtTemp=System.DateTime.Parse(employeeShiftView[0]["startdate"].ToString());
                                        System.DateTime dtDay=startdate.AddDays(i);
                                        // iTemp is the month's position in the cycle. For example,
                                        // the 5th of the third month after the assignment's start
                                        // month, with a 2-month cycle, gives iTemp 1 and dayno
                                        // 5+31-1 = 35.
                                        int iTemp=((dtDay.Year-dtTemp.Year)*12+dtDay.Month-dtTemp.Month)%System.Int32.Parse(employeeShiftView[0]["cycle"].ToString());;
                                        // Monthly cycles give each month a block of 31 day
                                        // numbers, so day d of the k-th month in the cycle is
                                        // k*31+d-1. The day and month of the current day are used.
                                        dayno=dtDay.Day+iTemp*31-1 ;
                                    }
                                    // Each shift detail row for dayno is one segment of the day;
                                    // no rows means no punches.
                                    System.Data.DataView shiftDetailView=shiftDetailBO.QueryByCondition("shiftid="+employeeShiftView[0]["shiftid"]+" and startday="+dayno);


                                    if(shiftDetailView.Count>0)
                                    {
                                        int missID=-1;
                                        if(missArrayList.IndexOf(i)>=0)
                                        {
                                            // Here any slot from 0 to 2n-1 can be dropped. At most
                                            // one segment per day is chosen for a late check-in
                                            // and one for an early check-out, however many times
                                            // the day was drawn.
                                            missID=rand.Next()%(shiftDetailView.Count*2);
                                        }

                                        int lateID=-1;
                                        if(lateArrayList.IndexOf(i)>=0)
                                        {
                                            lateID=rand.Next(shiftDetailView.Count);
                                        }

                                        int leaveID=-1;
                                        if(leaveArrayList.IndexOf(i)>=0)
                                        {
                                            leaveID=rand.Next(shiftDetailView.Count);
                                        }


                                        for(int j=0;j<shiftDetailView.Count;j++)
                                        {
                                            System.DateTime dtIn=System.DateTime.Parse(tDate+" "+shiftDetailView[j]["checkintime"].ToString());
                                            System.DateTime dtOut=System.DateTime.Parse(tDate+" "+shiftDetailView[j]["checkouttime"].ToString());
                                            if(dtIn>dtOut)dtOut=dtOut.AddDays(1);
                                            if(missID<0||missID!=j*2)
                                            {
                                                int min=0;
                                                if(lateID!=j)
                                                {
                                                min=rand.Next(iearlier);
                                                dtIn=dtIn.AddMinutes(0-min);
                                                }
                                                else
                                                {
                                                    min=rand.Next(iLateMin);
                                                    dtIn=dtIn.AddMinutes(min);
                                                    // Only one occurrence of the day is removed; further
                                                    // draws of the same day have no effect in this
                                                    // branch.
                                                    lateArrayList.Remove(i);
                                                }
                                                System.Data.DataRowView recordRow=recordView.AddNew();
                                                recordRow["attmachineid"]=machineid;
                                                recordRow["checkdate"]=dtIn.ToString("yyyy-MM-dd");
                                                recordRow["checktime"]=dtIn.ToString("HH:mm");
                                                recordRow["checktype"]="上班签卡";
                                                recordRow["employeeid"]=employeeid;
                                                recordRow.EndEdit();
                                            }

                                            if(missID<0||missID!=j*2+1)
                                            {
                                                int min=0;
                                                if(leaveID!=j)
                                                {
                                                min=rand.Next(ilater);
                                                dtOut=dtOut.AddMinutes(min);
                                                }
                                                else
                                                {
                                                    min=rand.Next(iLeaveMin);
                                                    dtOut=dtOut.AddMinutes(0-min);
                                                    leaveArrayList.Remove(i);

                                                }

                                                System.Data.DataRowView recordRow=recordView.AddNew();
                                                recordRow["attmachineid"]=machineid;
                                                recordRow["checkdate"]=dtOut.ToString("yyyy-MM-dd");
                                                recordRow["checktime"]=dtOut.ToString("HH:mm");
                                                recordRow["checktype"]="下班签卡";
                                                recordRow["employeeid"]=employeeid;
                                                recordRow.EndEdit();
                                            }


                                        }
                                    }
                                }

                            }
                        }
                    }

                }
            }
            // The employee's stored records between the two dates are deleted before inserting,
            // even when nothing was generated. The result is false in that case, otherwise
            // whatever InsertRows returns.
            DeleteByCondition("employeeid='"+employeeidLiteral+"' and checkdate>='"+startdate.ToString("yyyy-MM-dd")+"' and checkdate<='"+enddate.ToString("yyyy-MM-dd")+"'");
            return recordView.Count>0&&InsertRows(recordView);
        }
        public string GetLatestRecordTime(string machineid)
        {
            // machineid is parsed as an integer, so non-numeric input throws into the catch. The
            // newest record is the maximum of checkdate and checktime joined as text. That matches
            // time order for zero-padded yyyy-MM-dd and HH:mm values like those generated above.
            try
            {
                //再创建sql语句
                string sql = "SELECT max(checkdate+' '+checktime) FROM t_attrecord where attmachineid="+System.Int32.Parse(machineid);
                //再创建dbAccess并查询
                etier.db.IDBAccess dbAccess = etier.db.DBAccessFactory.GetDBAccess();

                object[] values = dbAccess.QueryOneRecord(sql);
                if(values!=null&&values.Length>0)
                return values[0].ToString();
            }
            catch (System.Exception ex)
            {
                ProcessException("检索数据集失败",ex.Message);
            }

            // null is returned after a failure or when QueryOneRecord yields no values.
            return null;
        }
    }
}
