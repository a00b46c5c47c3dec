/*
 * Pulls attendance punches from one or more terminals, stores them and builds daily and monthly
 * reports. RetrieveData connects to each chosen machine, downloads its records and passes them to
 * InsertRecords. InsertRecords drops repeats of the last stored punch and saves the rest as raw
 * rows. It then keeps only rows whose card number matches an employee's enrollment number, saves
 * those as attendance records and calls GenerateReport over the dates they span. The shared
 * _machinecontrol field carries the open terminal connection from RetrieveData into InsertRecords,
 * which uses it to clear terminal memory.
 */
namespace att.common{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using att.business.bi;
    using att.business.function;
	using etier.business;
    using humanresource.business.bi;
    using etier.db;
    /// <summary>
    /// 采集考勤记录类,生成日报月报
    /// </summary>
    public class CheckRetrieveHelper
    {
        private AttRecordBI _attrecordbi=att.business.ABOFactory.BOFactory.GetAttRecordBI();
        private AttRawRecordBI _attrawrecordbi=att.business.ABOFactory.BOFactory.GetAttRawRecordBI();
        private AttMachineBI _attmachinebi=att.business.ABOFactory.BOFactory.GetAttMachineBI();
        private AttUserInfoBI _attuserinfobi=att.business.ABOFactory.BOFactory.GetAttUserInfoBI();
        private AttDailyReportBI _attdailyreportbi=att.business.ABOFactory.BOFactory.GetAttDailyReportBI();
        private AttMonthReportBI _attmonthreportbi=att.business.ABOFactory.BOFactory.GetAttMonthReportBI();
        private MonthConfigBI _monthconfigbi=att.business.ABOFactory.BOFactory.GetMonthConfigBI();
        /// <summary>
        /// Holds the terminal connection in use. GetDeviceInfo, ClearRecord and RetrieveData each
        /// replace it, and InsertRecords reads it to clear terminal memory, so InsertRecords
        /// depends on the caller having set it first.
        /// </summary>
        private IMachineControl _machinecontrol=null;
        public CheckRetrieveHelper()
        {
            // Both raw and final record objects report errors to OnFireBusinessError, whose body
            // is empty, so nothing in this class reacts to those events.
            _attrecordbi.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
            _attrawrecordbi.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
        }
        /// <summary>
        /// 出错异常处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
        }
        private static string SqlText(string value)
        {
            // Quotes a value as an SQL string literal by doubling embedded quotes, e.g. O'Neil
            // becomes 'O''Neil'; null becomes ''.
            return "'"+(value==null?"":value.Replace("'","''"))+"'";
        }
        private static string SqlTextList(string values)
        {
            // A null list yields an empty string rather than a quoted item.
            if(values==null)
            {
                return "";
            }
            // Splits on commas and trims each item before quoting, so "A, B" becomes 'A','B'.
            string[] parts=values.Split(',');
            for(int i=0;i<parts.Length;i++)
            {
                parts[i]=SqlText(parts[i].Trim());
            }
            return string.Join(",",parts);
        }
        /// <summary>
        /// 根据机器编号得到考勤机器的基本信息
        /// </summary>
        /// <param name="machineid"></param>
        /// <returns></returns>
        public string GetDeviceInfo(string machineid)
        {
            // Opens a connection for one machine, reads its status text and disconnects before
            // returning.
            _machinecontrol=att.business.ABOFactory.BOFactory.GetMachineControl(machineid);
            string strResult=_machinecontrol.GetDeviceStatus();
            _machinecontrol.Disconnect();
            return strResult;
        }
        /// <summary>
        /// 根据选中的考勤机器删除考勤机器内的考勤记录
        /// </summary>
        /// <param name="clb"></param>
        public void ClearRecord(CheckedListBox clb)
        {
            if(clb!=null)
            {
                for(int i=0;i<clb.CheckedItems.Count;i++)
                {
                    // Each checked item is expected to be a DataRowView carrying an attmachineid
                    // column; every checked machine gets its own connection, which is closed after
                    // its records are deleted.
                    DataRowView drv=(DataRowView)clb.CheckedItems[i];
                    _machinecontrol=att.business.ABOFactory.BOFactory.GetMachineControl(drv["attmachineid"].ToString());
                    _machinecontrol.DeleteAttRecords();
                    _machinecontrol.Disconnect();
                }

            }
        }
        /// <summary>
        /// 插入考勤记录到原始记录记录
        /// </summary>
        /// <param name="txtstatus">显示操作状态的textbox</param>
        /// <param name="dv">连接考勤机器采集后的考勤记录集</param>
        /// <param name="machineid">考勤机器编号</param>
        /// <param name="machinename">考勤机器名称</param>
        /// <param name="isautodelete">是否自动删除记录</param>
        /// <param name="maxcount">最大记录数</param>
		/// <param name="hasperiod">是否限制考勤日期</param>
		/// <param name="startdate">考勤开始日期 yyyy-MM-dd</param>
		/// <param name="enddate">考勤结束日期 yyyy-MM-dd</param>
		/// <param name="bcaldaily">是否统计日报 bolean</param>
		/// <param name="bcalmonth">是否统计月报 bolean</param>
        public bool InsertRecords(TextBox txtstatus,DataView dv,string machineid,string machinename
            , bool isautodelete, int maxcount
			, bool hasperiod, string startdate, string enddate, bool bcaldaily, bool bcalmonth
            )
        {
            if(dv!=null && dv.Count>0)
            {
                // Captured before any filtering or deletion, so the auto-delete threshold below
                // counts everything the terminal returned.
                int terminalcount=dv.Count;
                // Sorting by date then time puts the punches that share the last stored timestamp
                // at the front of the view, which the repeat-removal loop relies on.
                dv.Sort="checkdate,checktime";
                // Finds this machine's most recent stored raw punch that has a card number, taken
                // as the highest raw record id.
                DataView maxdv=_attrawrecordbi.QueryByCondition("attrawrecordid in (select max(attrawrecordid) from t_attrawrecord where attmachineid="+SqlText(machineid)+" and cardno<>'')");
                if(maxdv!=null && maxdv.Count==1)
                {
                    //下载的记录有可能有重复，删除重复的记录，取机器记录中上一次最后采集的记录的已经采集完成的日期时间（精确到秒）来处理
                    string strcardno=maxdv[0]["cardno"].ToString(), strcheckdate=maxdv[0]["checkdate"].ToString(),strchecktime=maxdv[0]["checktime"].ToString();
                    // Card numbers are compared as integers, so a stored "0012" matches a
                    // downloaded "12". Repeat removal only runs when the downloaded set really
                    // contains that last stored punch.
                    if(dv.Table.Select("checkdate+checktime='"+strcheckdate+strchecktime+"' and convert(cardno,'System.Int32')="+int.Parse(strcardno)).Length>0)
                    {
                        // This filter stays on the view, so the raw insert and the later employee
                        // matching only see punches at or after the last stored timestamp.
                        dv.RowFilter="checkdate+checktime>='"+strcheckdate+strchecktime+"'";
                        // Deletes rows from the front while they carry the last stored date and
                        // time. Other cards at that timestamp that sort before the stored card are
                        // removed too. Once the stored card's row is gone, the loop stops at the
                        // first row with a different card, so later punches at the same second are
                        // kept.
                        while(dv.Count>0 && strcheckdate.Equals(dv[0]["checkdate"]) && strchecktime.Equals(dv[0]["checktime"]))
                        {
                            if(strcardno.Equals(dv[0]["cardno"]))
                            {
                                dv.Delete(0);
                                if(dv.Count>0 && !strcardno.Equals(dv[0]["cardno"]))
                                {
                                    break;
                                }
                                continue;
                            }
                            else
                            {
                                dv.Delete(0);
                            }
                        }
                    }
                }
                // Inserting nothing is skipped; a failed raw insert ends the method before
                // terminal memory is touched.
                if(dv.Count>0 && !_attrawrecordbi.InsertRows(dv))
                {
                    return false;
                }
                // Counts all rows downloaded from the terminal; terminal
                // memory is cleared only after the raw insert succeeded.
                if(isautodelete && terminalcount>maxcount)
                {
                    etier.business.Log.AddLog("自动采集程序删除了考勤机"+machineid+"上的考勤记录！");
                    // Uses the connection opened by RetrieveData.
                    _machinecontrol.DeleteAttRecords();
                }
            }
            else if (!hasperiod)
            {
                txtstatus.Text=txtstatus.Text+"\r\n"+machinename+"没有新的考勤记录！";
                return true;
			}

            //根据员工登记号，添加id列
            DataView dvPsnInfo= this._attuserinfobi.QueryByCondition(null);
            ProgressBarForm pbf=new ProgressBarForm();
            pbf.Value=0;
            pbf.Description="正在插入数据库...";
            pbf.StartPosition=FormStartPosition.CenterParent;
            pbf.Show();

            //如果限制了考勤日期范围，就在这里按日期范围重新查询一次考勤记录
            if(hasperiod)
            {
                // Dates in yyyy-MM-dd form sort the same way as text and as dates, so a string
                // comparison is enough to check the range.
                if(enddate.CompareTo(startdate)>=0)//在插记录之前重新取记录集，保证只插入限定的日期之间的记录
                {
                    // Re-reads stored raw punches for this machine in the range, so rows
                    // downloaded earlier and lying within the dates are processed again.
                    dv=this._attrawrecordbi.QueryByCondition("checkdate>="+SqlText(startdate)+" and checkdate<="+SqlText(enddate)+" and attmachineid="+SqlText(machineid)+" order by checkdate,checktime");
                    // Raw rows lack the columns needed for attendance records, so employeeid and
                    // attrecordid are added before the rows are filled.
                    if(null!=dv && -1==dv.Table.Columns.IndexOf("employeeid"))
                    {
                        dv.Table.Columns.Add("employeeid",typeof(string));
                        dv.Table.Columns.Add("attrecordid",typeof(string));
                    }
                    // Walks the rows from the end so that deleting row i does not shift rows still
                    // to be visited. Rows deleted here skip the progress step, so the bar may stop
                    // short of MaxValue.
                    pbf.MaxValue=dv.Count;
                    //如果考勤机中的cardno在psninfo中找不到对应的工号，就不插入数据库中。
                    for(int i=dv.Count-1;i>=0;i--)
                    {
                        //空登记号，过滤掉(员工编号在考勤机也用int型表示)
                        int nCardno =0;
                        try
                        {
                            nCardno =int.Parse(dv[i]["cardno"].ToString());
                        }
                        catch(System.Exception e)
                        {
                            // A card number that does not parse as an integer, such as an empty
                            // one, removes the row.
                            dv[i].Delete();
                            
                            continue;
                        }

                        // Matches a non-empty enrollment number numerically, so enrollment "007"
                        // links card 7 to that employee; rows with no match are dropped.
                        dvPsnInfo.RowFilter="enrollno<>'' and convert(enrollno,'System.Int32')="+nCardno;
                        if (dvPsnInfo.Count > 0)
                        {
                                dv[i]["employeeid"] = dvPsnInfo[0]["employeeid"];
                        }
                        //员工已离职的就过滤掉
                        else
                        {
                            dv[i].Delete();
                            continue;
                        }
                        dv[i].EndEdit();
                        // Cancelling returns false after the raw rows have already been inserted.
                        if (pbf.HasCanceled())
                        {
                            pbf.Hide();
                            return false;
                        }
                        pbf.Value += 1;

                    }

					if (dv.Count > 0)
					{

						// The count shown is of rows left after filtering.
						if (this._attrecordbi.InsertRows(dv))
						{
							pbf.TopMost=false;
							txtstatus.Text=txtstatus.Text+"\r\n共采集"+dv.Count+"条有效记录！";
						}
						else
						{
							pbf.Hide();
							return false;
						}
					}
					else
					{
						txtstatus.Text=txtstatus.Text+"\r\n"+machinename+"没有有效记录，请确认员工登记号是否与考勤机上登记号（没有登记号用考勤机上卡号代替）对应！";
					}
                }
                else
                {
                    txtstatus.Text+="\r\n结束日期不能小于开始日期！";
                }
            }
            else
            {
                // This path fills employeeid without adding the column, so the downloaded view
                // must already have one.
                pbf.MaxValue=dv.Count;
                //如果考勤机中的cardno在psninfo中找不到对应的工号，就不插入数据库中。
                for(int i=dv.Count-1;i>=0;i--)
                {
                    //空登记号，过滤掉
                    int nCardno = 0;
                    try
                    {
                        nCardno = int.Parse(dv[i]["cardno"].ToString());
                    }
                    catch(System.Exception e)
                    {
                        dv[i].Delete();
                        continue;
                    }

                    // Same numeric enrollment match as the date-range path.
                    dvPsnInfo.RowFilter="enrollno<>'' and convert(enrollno,'System.Int32')="+nCardno;
                    if(dvPsnInfo.Count>0)
                    {
                            dv[i]["employeeid"] = dvPsnInfo[0]["employeeid"];            
                    }
                    //员工已离职的就过滤掉
                    else
                    {
                        dv[i].Delete();
                        continue;
                    }
                    dv[i].EndEdit();
                    // Cancelling stops before any attendance rows are inserted on this path.
                    if(pbf.HasCanceled())
                    {
                        pbf.Hide();
                        return false;
                    }
                    pbf.Value+=1;
                    
                }
                if(dv.Count>0)
                {
                    if(_attrecordbi.InsertRows(dv))
                    {
                        txtstatus.Text=txtstatus.Text+"\r\n共采集"+dv.Count+"条有效记录！";
                    }
                    else
                    {
                        pbf.Hide();
                        return false;
                    }
                }
            }
            pbf.Hide();

            if(dv!=null && dv.Count>0)
            {
                // The view is ordered by date, so the first and last rows give the span that the
                // reports must cover.
                GenerateReport(txtstatus, dv[0]["checkdate"].ToString(), dv[dv.Count-1]["checkdate"].ToString(), bcaldaily, bcalmonth);
                // Removes duplicate attendance rows across the whole table. For each employee,
                // date, time and machine it keeps only the row with the highest attrecordid,
                // covering punches saved again by a date-range rerun.
                DBAccessFactory.GetDBAccess(null)
                    .ExecNonQuery(@"delete from t_attrecord where  attrecordid not in(select max(attrecordid) from t_attrecord group by  employeeid,checkdate,checktime,attmachineid)");
            }

            return true;

        }

        /// <summary>
        /// 采集考勤记录
        /// </summary>
        /// <param name="machineids">采集哪几台考勤机 format:"machineid1,[machineid2]..."></param>
        /// <param name="txtstatus">返回采集过程的状态信息的显示控件</param>
        /// <param name="isautodelete">是否自动删除机器上的记录</param>
        /// <param name="maxcount">当机器上的记录多于这个数时自动删除</param>
		/// <param name="hasperiod">是否限制开始日期</param>
		/// <param name="startdate">考勤开始日期 yyyy-MM-dd</param>
		/// <param name="enddate">考勤结束日期 yyyy-MM-dd</param>
		/// <param name="bcaldaily">是否统计日报 bolean</param>
		/// <param name="bcalmonth">是否统计月报 bolean</param>
        public bool RetrieveData(string machineids,TextBox txtstatus, bool isautodelete, int maxcount
			, bool hasperiod, string startdate, string enddate, bool bcaldaily, bool bcalmonth
            )
        {
            txtstatus.Text="开始采集...";
            txtstatus.Update();
            
            // Loads the chosen machines; each one is handled in turn.
            DataView dv=_attmachinebi.QueryByCondition("attmachineid in("+SqlTextList(machineids)+")");
            for(int i=0;i<dv.Count;i++)
            {
                DataRowView drv=dv[i];

                string machineid=drv["attmachineid"].ToString(),machinename=drv["machinename"].ToString();
                // Sets the shared connection that InsertRecords later uses for auto-delete.
                _machinecontrol=att.business.ABOFactory.BOFactory.GetMachineControl(machineid);
                ((etier.business.common.BaseBI)_machinecontrol).FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
                if(_machinecontrol.Connect())
                {
                    txtstatus.Text=txtstatus.Text+"\r\n正在采集："+drv["machinename"].ToString();
                    txtstatus.Update();
                    DataView dvrecord=null;
                    // With a date range, the download is only stored as raw rows; the range query
                    // in InsertRecords picks them up afterwards.
                    if (hasperiod)
                    {
                        //如果下载时限制日期，只要下载到原始表，不要检验插入记录
                        dvrecord=_machinecontrol.DownloadAttRecords(machineid,true);
                    }
                    else
                    {
                        // The machine control is also a Form and is shown while an unrestricted
                        // download runs.
                        System.Windows.Forms.Form machineController = ((System.Windows.Forms.Form)_machinecontrol);
                        machineController.Show();
                        dvrecord=_machinecontrol.DownloadAttRecords(machineid,false);
                        machineController.Hide();
                        
                    }
                    txtstatus.Text=txtstatus.Text+"\r\n正在插入记录...";
                    txtstatus.Update();
                    // A failed insert disconnects and stops the whole run, so machines after this
                    // one are not processed.
                    if(!InsertRecords(txtstatus,dvrecord,machineid,machinename,isautodelete,maxcount
						,hasperiod,startdate,enddate,bcaldaily,bcalmonth))
                    {
                        txtstatus.Text=txtstatus.Text+"\r\n"+drv["machinename"].ToString()+"插入记录失败，采集终止！";
                        txtstatus.Update();
                        _machinecontrol.Disconnect();
                        return false;
                    }
                    _machinecontrol.Disconnect();
                }
                else
                {
                    // A failed connection is only reported, and the loop moves on to the next
                    // machine.
                    txtstatus.Text=txtstatus.Text+"\r\n"+drv["machinename"].ToString()+"连接失败！";
					txtstatus.Update();
                }
            }
            txtstatus.Text=txtstatus.Text+"\r\n采集结束！";

            return true;
        }
		public void GenerateReport(TextBox txtstatus, string startdate, string enddate, bool bcaldaily, bool bcalmonth)
		{
			// Neither flag set means no reports are built.
			if (bcaldaily || bcalmonth) 
			{
				// generate Report for the current employee
				string aStrCurrentUserEmployee = null;
				// When a user is logged in, their department condition limits which employees the
				// reports cover. Without one, the condition stays null and is not appended below.
				if (etier.util.system.AppGlobalParams.loginBI != null &&
					etier.util.system.AppGlobalParams.loginBI.Userid != null)
				{
					aStrCurrentUserEmployee = humanresource.business.ABusinessFactory.BusinessFactory.CreatePrivilegeBI().GetDeptConditionByUserID(etier.util.system.AppGlobalParams.loginBI.Userid);
				}
				if (bcaldaily) 
				{
					// The range is inclusive on both ends, and startdate and enddate come from the
					// first and last inserted punches.
					string dailyCondition = "reportdate>="+SqlText(startdate)+"and reportdate<="+SqlText(enddate);
					txtstatus.Text+="\r\n正在生成日报表";
					if(_attdailyreportbi.GenerateDailyReport(Convert.ToDateTime(startdate),Convert.ToDateTime(enddate),aStrCurrentUserEmployee))
					{
						//重新计算一次日报表的分钟时间
						txtstatus.Text+="\r\n重新计算日报表";
						// The department condition narrows the recalculation in the same way it
						// narrowed generation.
						if (aStrCurrentUserEmployee != null && aStrCurrentUserEmployee.Length > 0)
							dailyCondition += " and " + aStrCurrentUserEmployee;
						_attdailyreportbi.RecalculateItem(dailyCondition,null);
					}
				}
				if (bcalmonth) 
				{
					#region 采集数据后生成月报表
					// Both ends are moved to the first day of their month, so a span from November
					// to the following January runs three times: November, December and January.
					DateTime lastmonth=Convert.ToDateTime(enddate.Substring(0,7)+"-01");
					for(DateTime month=Convert.ToDateTime(startdate.Substring(0,7)+"-01");month<=lastmonth;month=month.AddMonths(1))
					{
					// Month text is always four-digit year and two-digit month, e.g. month 3 gives
					// "…-03", matching the workmonth format stored in month configs.
					string monthtext=month.Year.ToString("0000")+"-"+month.Month.ToString("00");
					//可能已经存在了这个月的配置了，所以在插入月配置考勤表之间先查询出来
					DataView dvM=_monthconfigbi.QueryByCondition("workmonth="+SqlText(monthtext));
					string workmonth = null,monthstartdate=null,monthenddate=null;
					// When no config exists for the month, a calendar-month config is inserted,
					// from day 01 through the last day given by DaysInMonth, e.g. 29 for February
					// in a leap year.
					if(null==dvM || 0==dvM.Count)
					{
						((DefaultMonthConfigBI)_monthconfigbi).WORKMONTH=monthtext;
						((DefaultMonthConfigBI)_monthconfigbi).STARTDATE=((DefaultMonthConfigBI)_monthconfigbi).WORKMONTH+"-01";
						((DefaultMonthConfigBI)_monthconfigbi).ENDDATE=((DefaultMonthConfigBI)_monthconfigbi).WORKMONTH+"-"+
							DateTime.DaysInMonth(month.Year,month.Month);
						// If this insert fails, workmonth and its dates stay null and are passed
						// on as null.
						if(((DefaultMonthConfigBI)_monthconfigbi).Insert())
						{
							workmonth=((DefaultMonthConfigBI)_monthconfigbi).WORKMONTH;
							monthstartdate=((DefaultMonthConfigBI)_monthconfigbi).STARTDATE;
							monthenddate=((DefaultMonthConfigBI)_monthconfigbi).ENDDATE;
						}
					}
					else
					{
						// An existing config's dates are kept, so a month defined with custom
						// start and end dates is reported on that period.
						workmonth=dvM[0]["workmonth"].ToString();
						monthstartdate=dvM[0]["startdate"].ToString();
						monthenddate=dvM[0]["enddate"].ToString();
					}
					txtstatus.Text+="\r\n正在生成月报表";
					if(_attmonthreportbi.GenerateMonthReport(workmonth,monthstartdate,monthenddate,aStrCurrentUserEmployee))
					{
						//重新计算一次月报表的小时数
						txtstatus.Text+="\r\n重新计算月报表";
						// Recalculation is limited to this work month, and to the user's
						// departments when a condition exists.
						string monthCondision = "workmonth="+SqlText(workmonth);
						if (aStrCurrentUserEmployee != null && aStrCurrentUserEmployee.Length > 0)
							monthCondision += " and " + aStrCurrentUserEmployee;
						_attmonthreportbi.RecalculateItem(monthCondision,null);
					}
					}
					#endregion
				}
			}
		}
    }
}
