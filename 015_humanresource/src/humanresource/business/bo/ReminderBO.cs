/*
 * Manages reminder records: it cancels alerts, lists due alerts, creates alerts from a reminder
 * date, and queries reminders by condition or by time window. CancelAlert and SetAlert work on the
 * record fields inherited from DefaultReminderBO and persist them with the inherited Retrieve,
 * Update, Insert and Delete calls. ChangIsAlert and GetDataSet run SQL directly through
 * DBAccessFactory instead. SetAlert and ChangIsAlert share one rule: the alert date comes a
 * configured number of days before the reminder date, and the end date falls one day after it.
 */
using System;
using System.Data;
using etier.db;
using DBAccess = etier.db.IDBAccess;
using etier.business;
using etier.business.bi;
using etier.business.bo;
using etier.util;
using etier.util.tools;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
    /// 提醒业务对象
    /// </summary>
    public class ReminderBO : DefaultReminderBO, ReminderBI
	{
        #region 成员变量
        /// <summary>
        /// Reused by GetOperID, which overwrites its USERID on every call.
        /// </summary>
        private UserBI userBI = etier.business.ABusinessFactory.BusinessFactory.CreateUserBI();

        /// <summary>
        /// Supplies the logged-in user id that GetOperID looks up.
        /// </summary>
        private LoginBI loginBI = etier.business.ABusinessFactory.BusinessFactory.CreateAppLoginBI();
        #endregion

        #region ReminderBI成员

        /// <summary>
        /// 取消提醒
        /// </summary>
        /// <returns></returns>
        public bool CancelAlert()
        {
            string repeattype;

            //如果是不重复，直接更改是否提醒为“否”
            //否则是重复则更改当前更新日期，以便重新提醒
            if (REMINDERID != null && REMINDERID.Length != 0)
            {
                // Retrieve loads the record's fields by REMINDERID, and a false result falls
                // through to return false. An empty REMINDERID skips this whole block and returns
                // the result of Delete() instead.
                if (Retrieve())
                {
                    // A non-repeating reminder is only switched off; its dates stay unchanged.
                    if (REPEATTYPE == "不重复")
                    {
                        ISALERT = "否";
                        return Update();
                    }
                    else
                    {
                        //重复相应的一定周期内
                        DateTime reminderdate = DateTime.Parse(REMINDERDATE);
                        // All three dates are parsed before any field is overwritten below. A
                        // FormatException here reaches the caller, because this method has no
                        // catch.
                        DateTime enddate = DateTime.Parse(ENDDATE);
                        DateTime alertdate = DateTime.Parse(ALERTDATE);
                        // Kept aside because REPEATTYPE is set to "不重复" for the first Update and
                        // must be restored for the next occurrence.
                        repeattype = REPEATTYPE;

                        //先更新当前提醒
                        ISALERT = "否";
                        // The first Update closes the current occurrence as non-repeating and not
                        // alerting. Its result is not checked.
                        REPEATTYPE = "不重复";
                        Update();

                        //插入下一提醒
                        REPEATTYPE = repeattype;
                        ISALERT = "是";

                        // Cleared so the next occurrence, with its shifted dates, is saved apart
                        // from the identity of the closed one.
                        REMINDERID = string.Empty;

                        if (REPEATTYPE == "每年")
                        {
                            if (ISLUNARDATE == "是")
                            {
                                //首先将相应日期转换为农历
                                string[] lunarreminder = DateChange.GetCalendarDate(REMINDERDATE, DateChange.转换方式.阳历转阴历).Split('-');
                                // Each lunar date string is split on '-' into year, month and day
                                // parts. If the lunar form is "Y-M-D", the new solar date is the
                                // conversion of "(Y+1)-M-D".
                                string[] lunarend = DateChange.GetCalendarDate(ENDDATE, DateChange.转换方式.阳历转阴历).Split('-');
                                string[] lunaralert = DateChange.GetCalendarDate(ALERTDATE, DateChange.转换方式.阳历转阴历).Split('-');

                                //然后在农历上加1年，再转换为公历
                                REMINDERDATE = DateChange.GetCalendarDate((int.Parse(lunarreminder[0]) + 1) + "-" + lunarreminder[1] + "-" + lunarreminder[2], DateChange.转换方式.阴历转阳历);
                                ENDDATE = DateChange.GetCalendarDate((int.Parse(lunarend[0]) + 1) + "-" + lunarend[1] + "-" + lunarend[2], DateChange.转换方式.阴历转阳历);
                                ALERTDATE = DateChange.GetCalendarDate((int.Parse(lunaralert[0]) + 1) + "-" + lunaralert[1] + "-" + lunaralert[2], DateChange.转换方式.阴历转阳历);
                            }
                            else
                            {
                                // Plain calendar years are used here. By DateTime.AddYears,
                                // 2024-02-29 becomes 2025-02-28.
                                REMINDERDATE = reminderdate.AddYears(1).ToString("yyyy-MM-dd");
                                ENDDATE = enddate.AddYears(1).ToString("yyyy-MM-dd");
                                ALERTDATE = alertdate.AddYears(1).ToString("yyyy-MM-dd");
                            }

                            return Update();
                        }
                        else if (REPEATTYPE == "每月")
                        {
                            // The offset of the alert from the reminder is usually negative. For
                            // example, reminder 2024-01-31 and alert 2024-01-28 give -3 days.
                            TimeSpan days = alertdate.Date - reminderdate.Date;

                            // Convert.ToInt16 throws OverflowException when the offset is outside
                            // ±32767 days.
                            Int16 dayofbeforealert = Convert.ToInt16(days.Days);

                            REMINDERDATE = reminderdate.AddMonths(1).ToString("yyyy-MM-dd");
                            ENDDATE = enddate.AddMonths(1).ToString("yyyy-MM-dd");
                            // The alert is rebuilt from the shifted reminder date, not from the
                            // old alert date. In the example, AddMonths(1) clamps to 2024-02-29,
                            // so the alert becomes 2024-02-26.
                            ALERTDATE = reminderdate.AddMonths(1).AddDays(dayofbeforealert).ToString("yyyy-MM-dd");

                            return Update();
                        }
                        else if (REPEATTYPE == "每周")
                        {
                            // Weekly repeats move all three dates by exactly seven days, e.g.
                            // 2024-03-04 to 2024-03-11.
                            REMINDERDATE = reminderdate.AddDays(7).ToString("yyyy-MM-dd");
                            ENDDATE = enddate.AddDays(7).ToString("yyyy-MM-dd");
                            ALERTDATE = alertdate.AddDays(7).ToString("yyyy-MM-dd");

                            return Update();
                        }
                    }
                }
            }
            else
                return Delete();

            // Reached when Retrieve fails, or when the repeat type is none of the three known
            // values. In the second case the first Update has already run.
            return false;
        }

        /// <summary>
        /// 返回所有当前提醒
        /// </summary>
        /// <returns></returns>
        public DataView GetAllAlerts()
        {
            string condition;
            // The yyyy-MM-dd format makes string comparison agree with date order, so every alert
            // dated today or earlier matches.
            string dateTime = System.DateTime.Now.ToString("yyyy-MM-dd");

            condition = "alertdate<='" + dateTime + "' and  isalert='是'";

            // No user filter, so due alerts of all users are returned.
            return QueryByCondition(condition);
        }

        /// <summary>
        /// 返回所有当前提醒
        /// </summary>
        /// <returns></returns>
        public DataView GetAllAlerts(string userid)
        {
            string condition;
            string dateTime = System.DateTime.Now.ToString("yyyy-MM-dd");

            // A null userid becomes an empty string before escaping. The ORDER BY is carried
            // inside the condition string passed to QueryByCondition.
            condition = "alertdate<='" + dateTime + "' and  userid='" + StringConvert.ToSqlString(userid ?? string.Empty) + "'  and  isalert='是' order by reminderdate";

            return QueryByCondition(condition);
        }

        public string CurrentOper
        {
            get
            {
                return currentoper;
            }

            set
            {
                currentoper = value;
            }
        }

        string currentoper;
        /// <summary>
        /// 设置提醒
        /// </summary>
        /// <param name="reminderdate">提醒时间</param>        
        /// <returns>是否设置成功</returns>
        public bool SetAlert(DateTime reminderdate)
        {
            bool succeed;

            try
            {
                SystemParamBO sysbo = new SystemParamBO();
                // The lead-days parameter is read on every call. A non-numeric value throws, which
                // the catch turns into a false result.
                double dayofbeforenotice = Convert.ToDouble(sysbo.QueryValueByName("提醒提前天数"));

                // Example: reminder 2024-05-10 with 3 lead days gives alert 2024-05-07, reminder
                // 2024-05-10 and end 2024-05-11.
                ALERTDATE = reminderdate.AddDays(-dayofbeforenotice).ToString("yyyy-MM-dd");
                REMINDERDATE = reminderdate.ToString("yyyy-MM-dd");
                ENDDATE = reminderdate.AddDays(1).ToString("yyyy-MM-dd");

                // The return value of Insert is not checked; only an exception yields false.
                Insert();

                succeed = true;
            }
            catch (Exception e)
            {
                ProcessException("设置提醒失败", e.Message);
                succeed = false;
            }

            return succeed;
        }

        /// <summary>
        /// 改变是否提醒属性 根据关联ID在Reminder表修改相应信息
        /// </summary>
        /// <param name="associateid">关联编号</param>
        /// <param name="isalert">是否提醒</param>
        /// <param name="detpion">提醒信息</param>
        /// <param name="reminderdate">提醒时间</param>
        /// <returns></returns>
        public bool ChangIsAlert(string associateid, bool isalert, string detpion, DateTime reminderdate)
        {
            try
            {
                // An empty association id is reported and rejected before any database work.
                if (associateid == null || associateid.Length == 0)
                {
                    ProcessException("改变是否提醒失败", "关联编号不能为空");
                    return false;
                }

                string bl = "";
                if (isalert)
                    bl = "是";
                else
                    bl = "否";

                SystemParamBO sysbo = new SystemParamBO();
                double dayofbeforenotice = Convert.ToDouble(sysbo.QueryValueByName("提醒提前天数"));

                // Same date derivation as SetAlert, so both paths produce identical alert,
                // reminder and end dates.
                string AlertDate = reminderdate.AddDays(-dayofbeforenotice).ToString("yyyy-MM-dd");
                string ReminderDate = reminderdate.ToString("yyyy-MM-dd");
                string EndDate = reminderdate.AddDays(1).ToString("yyyy-MM-dd");


                string str1 = ",alertdate='" + AlertDate + "', reminderdate='" + ReminderDate + "',enddate='" + EndDate + "'";

                // Updates every row sharing this associatedid. Zero matching rows still returns
                // true.
                string updateSql = "update t_reminder set isalert ='" + bl + "',description='" + StringConvert.ToSqlString(detpion ?? string.Empty) + "'" + str1 + " where associatedid='" + StringConvert.ToSqlString(associateid) + "'";

                // Runs outside the inherited record fields, so this object's own field values are
                // left untouched.
                DBAccess dba = DBAccessFactory.GetDBAccess();
                dba.ExecNonQuery(updateSql);

                return true;
            }
            catch (System.Exception e)
            {
                ProcessException("改变是否提醒失败", e.Message);
                return false;
            }
        }

        /// <summary>
        /// 返回数据集
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string strWhere)
        {
            try
            {
                DataSet ds = new DataSet();
                DataTable dt;
                string sql = "SELECT * from t_reminder ";
                // strWhere is inserted verbatim as SQL, so callers must build and escape it
                // themselves.
                if (strWhere != null && strWhere.Length > 0)
                {
                    sql = sql + " WHERE " + strWhere;
                }

                DataView odv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "t_reminder");
                if (odv == null)
                    return null;

                // Clone copies the schema without rows. A DataColumn's DataType can only be
                // changed while the table holds no data, so the date columns are retyped before
                // ImportRow copies the rows and converts their values.
                dt = odv.Table.Clone();
                if (dt != null)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (dc.ColumnName == "enddate" || dc.ColumnName == "reminderdate" || dc.ColumnName == "alertdate")
                        {
                            dc.DataType = Type.GetType("System.DateTime");
                        }
                    }

                    ds.Tables.Add(dt);
                    foreach (DataRowView odr in odv)
                    {
                        dt.ImportRow(odr.Row);
                    }
                    return ds;
                }

                return null;
            }
            catch (Exception e)
            {
                ProcessException("返回数据集失败!", e.Message);
                return null;
            }
        }

        /// <summary>
        /// 根据当前操作者编号返回其描述
        /// </summary>
        /// <returns></returns>
        private string GetOperID()
        {
            try
            {
                // Returns the description of the logged-in user, or an empty string when no user
                // is logged in or the lookup fails.
                string userid = loginBI.Userid;
                if (userid != null && userid.Length > 0)
                {
                    userBI.USERID = userid;
                    if (userBI.Retrieve())
                    {
                        return userBI.DESCRIPTION;
                    }
                    else
                        return string.Empty;
                }
                else
                    return string.Empty;
            }
            catch (Exception e)
            {
                ProcessException("返回编号失败!", e.Message);
                // Null marks an exception, as distinct from the empty string returned for a
                // missing user.
                return null;
            }
        }
        
        
        /// <summary>
        ///提醒日程安排查询
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataView ScheduleSearch(string strWhere)
        {
            // The condition is passed to QueryByCondition unchanged.
            return QueryByCondition(strWhere);
        }

        /// <summary>
        /// 返回指定用户当前可用的提醒
        /// </summary>
        /// <returns></returns>
        public DataView GetCurrentReminder(string userid, int intervalMinute)
        {
            DataView odv = null;
            
            string dateTime;
            string tmStr;
            string condition; ;
            try
            {
                dateTime = DateTime.Now.ToString("yyyy-MM-dd");
                // Example: at 09:47:30 with intervalMinute 15 this yields "10:02:00". Only the
                // time part is kept, so a window that crosses midnight yields an early-morning
                // bound.
                tmStr = DateTime.Now.AddMinutes(intervalMinute).ToString("HH:mm:00");
                // Matches reminders dated exactly today whose alert time is at or before the
                // window end; the times are compared as strings.
                condition = "reminderdate='" + dateTime + "' and  userid='" + StringConvert.ToSqlString(userid ?? string.Empty) + "' and isalert='是' and  alerttime<='" + tmStr + "'";
                odv = QueryByCondition(condition);
            }
            catch (Exception e)
            {
                ProcessException("查询当前提醒项目失败", e.Message);
                return null;
            }

            return odv;
        }

        #endregion

    }
}
