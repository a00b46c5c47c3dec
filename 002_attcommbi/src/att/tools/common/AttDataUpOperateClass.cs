/*
 * Moves attendance data between this database and another side by wrapping the business-object
 * fields: it reads parameters, departments, employees, bills, punch records and reports, and
 * writes received report items, employees and fingerprints. The bill methods load local bills and
 * mark as Deleted those already present in a passed-in set, so only the rest remain visible.
 * UpdateEmployee builds a quoted employee-number list, loads those employees through
 * GetEmployeeByEmployeeNo and rewrites their deptid through a description-matched department map.
 * Every business object is an instance field, so calls on one instance share them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using etier.business.common;
using etier.business.bi;
using etier.business.bo;
using etier.business.util;
using etier.business;
using etier.db;
using attcommbi.bi;
using attcommbi.bo;
using static att.business.ABOFactory;
using att.business.bi;
using att.business.bo;
using humanresource.business.bi;

namespace att.tools.common
{
    public class AttDataUpOperateClass
    {

        #region  实例化对象

        /// <summary>
        /// Each instance builds its own business objects here; nothing is shared between instances.
        /// </summary>
        private SystemParamBI _systemparambi = new etier.business.bo.SystemParamBO();
        private ExtendDepartMentBI _extenddepartmentbi = new ExtendDepartMentBO();
        private ExtendEmployeeBI _extendemployeebi = new ExtendEmployeeBO();
        private ExtendAttOverTimeBillBI _extendattovertimebillbi = new ExtendAttOverTimeBillBO();
        private ExtendAttAddCheckBillBI _extendattaddcheckbillbi = new ExtendAttAddCheckBillBO();
        private ExtendAttLeaveBillBI _extendattleavebillbi = new attcommbi.bo.ExtendAttLeaveBillBO();
        private ExtendAttRecordBI _extendattrecordbi = new ExtendAttRecordBO();
        private ExtendAttChangeBillBI _extendattchangebillbi = new ExtendAttChangeBillBO();
        private ExtendAttFingerPrintBI _extendattfingerprintbi = new ExtendAttFingerPrintBO();
        private ExtendAttDailyReportBI _extendattdailyreportbi = new attcommbi.bo.ExtendAttDailyReportBO();
        private ExtendAttMonthReportBI _extendattmonthreportbi = new attcommbi.bo.ExtendAttMonthReportBO();
        private ServerEmployeeBI _serveremployeebi = new ServerEmployeeBO();
        private AttParamBI _attparambi = new AttParamBO();
        private DailyReportItemBI _dailyreportitembi = new DailyReportItemBO();
        private MonthReportItemBI _monthreportitembi = new MonthReportItemBO();
        /// <summary>
        /// This one comes from the factory. InsertEmployee sets its EMPLOYEEID and ENROLLNO on
        /// every call before Insert, so the values of the last call stay on it.
        /// </summary>
        private AttUserInfoBI _attuserinfobi = BOFactory.GetAttUserInfoBI();

        #endregion

        #region 从服务器上获取相关数据

        /// <summary>
        /// 获取公司编号
        /// </summary>
        /// <returns></returns>
        public string GetOrganizeNumber()
        {
            // Returns the value stored under that parameter name in the system parameter table.
            return _systemparambi.QueryValueByName("企业代码"); 
        }

        /// <summary>
        /// 同时获取自己的公司编号
        /// </summary>
        /// <returns></returns>
        public string GetClientDeptOrganizeNumber(string  OrganizeNumber )
        {
            DataSet ds =new DataSet ();
            // Each non-empty description is quoted and followed by a comma, and OrganizeNumber
            // closes the list. Example: descriptions A and B with OrganizeNumber X give
            // 'A','B','X'. With no such rows the result is just 'X'.
            string sql = "SELECT description FROM u_department where (description<>'') AND (description IS NOT NULL)";
            string cstr=null;
            IDBAccess _access = DBAccessFactory.GetDBAccess();
            _access.FillDataSet(ds, sql, "u_department");
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    cstr += "'" + ds.Tables[0].Rows[i]["description"] + "',";
                } 
                //设置过滤条件                               
                if (cstr != null && cstr.Length > 0)
                {
                    // This consumes the trailing comma left by the loop.
                    cstr += "'" + OrganizeNumber + "'";
                }
            }
            else //如果不存在则单元名称等于公司名称
            {
                cstr = "'" + OrganizeNumber + "'";
            }
            return cstr;
        }

        /// <summary>
        /// 获取客户端人员的服务端部门编号
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public string GetServerDeptId(DataSet ds)
        {
            string strServerDeptId = null;
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    strServerDeptId += "'" + ds.Tables[0].Rows[i]["deptid"].ToString() + "',";
                }
                // Drops the trailing comma. Example: deptids 3 and 7 give '3','7'. A null set or
                // an empty first table returns null instead.
                strServerDeptId = strServerDeptId.Substring(0, strServerDeptId.Length - 1);
                return strServerDeptId;
            }
            return null ;
        }
        /// <summary>
        /// 员工数据下放
        /// </summary>
        /// <returns></returns>
        public DataSet QueryAllEmployeeNo()
        {
            return _extendemployeebi.QueryAllEmployeeNo();
        }

        /// <summary>
        /// 获取员工信息数据集
        /// </summary>
        /// <returns></returns>
        public DataSet GetEmployeeByEmployeeNo(string strEmployeeNo)
        {
            return _extendemployeebi.GetEmployeeByEmployeeNo(strEmployeeNo);
        }

        /// <summary>
        /// 修改员工部门标识为客户端的部门标识
        /// </summary>
        /// <param name="dsServerDeptId"></param>
        /// <param name="ds"></param>
        /// <param name="OrganizeNumber"></param>
        /// <returns></returns>
        public DataSet  UpdateEmployee(DataSet dsServerDeptId, DataSet ds, string OrganizeNumber)
        {

            // Returns null unless dsServerDeptId has rows and ds has at least one row, because an
            // empty ds gives an empty myarray.
            if (dsServerDeptId != null && dsServerDeptId.Tables[0].Rows.Count > 0)
            {
                string[] myarray = new string[ds.Tables[0].Rows.Count];
                string emplist = null ;
                Hashtable hsalist = new Hashtable();
                DataSet dshsalist = _extenddepartmentbi.QueryAllDepartId();
                // Maps each local deptid from QueryAllDepartId to the deptid of the dsServerDeptId
                // row with the same description. When several rows share a description, the last
                // match overwrites the earlier ones.
                for (int i = 0; i < dsServerDeptId.Tables[0].Rows.Count; i++)
                {
                    for (int j = 0; j < dshsalist.Tables[0].Rows.Count; j++)
                    {
                        if (dsServerDeptId.Tables[0].Rows[i]["description"].ToString() == dshsalist.Tables[0].Rows[j]["description"].ToString())
                        {
                            hsalist[dshsalist.Tables[0].Rows[j]["deptid"]] = dsServerDeptId.Tables[0].Rows[i]["deptid"];
                        }
                    }
                }

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // The first column of ds holds employee numbers. Embedded quotes are
                        // doubled, so O'B becomes 'O''B', which QuoteEmployeeNoList reads back as
                        // O'B.
                        myarray[i] = "'" + ds.Tables[0].Rows[i][0].ToString().Replace("'", "''") + "'";
                    }
                }
                // Example: numbers E1 and E2 give 'E1','E2'.
                emplist = string.Join(",", myarray);
                if (myarray != null && myarray.Length > 0)
                {
                    // These rows come back with an empty employeeid column; see
                    // GetEmployeeByEmployeeNo.
                    DataSet myDataset = GetEmployeeByEmployeeNo(emplist);

                    object[] myKeyArray = new object[hsalist.Count];
                    hsalist.Keys.CopyTo(myKeyArray, 0);
                    for (int q = 0; q < myDataset.Tables[0].Rows.Count; q++)
                    {
                        // The lookup compares the raw cell objects. A deptid that is not a key
                        // falls back to OrganizeNumber.
                        object hsainfo = hsalist[myDataset.Tables[0].Rows[q]["deptid"]];
                        if (hsainfo == null)
                        {
                            hsainfo = OrganizeNumber;
                        }
                        // The rows were accepted after loading, so this assignment leaves each row
                        // Modified.
                        myDataset.Tables[0].Rows[q]["deptid"] = hsainfo;
                    }
                    return myDataset;
                }
            }
            return null;
        }

        /// <summary>
        ///  返回客户端数据与服务端数据中没有包含的指纹集合
        /// </summary>
        /// <param name="strEmployno"></param>
        /// <returns></returns>
        public DataSet GetAttFingetPrint(string strEmployno)
        {
           
            // The employee number is passed through unchanged; the filtering happens in the
            // fingerprint business object.
            return _extendattfingerprintbi.QuerAttFingerPrintNotIn(strEmployno);
        }


        /// <summary>
        /// 返回客户端数据与服务端数据中没有包含的加班单集合
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public DataSet GetAttOvertimeBill(DataSet ds)
        {
            DataSet clientds = new DataSet();
            //查询出客户端的加班单
            clientds = _extendattovertimebillbi.QuerAttOverTimeBill();
            // If either set has no visible rows, the client bills are returned unfiltered.
            if (ds != null && clientds != null && ds.Tables[0].DefaultView.Count > 0 && clientds.Tables[0].DefaultView.Count > 0)
            {
                for (int i = 0; i < clientds.Tables[0].Rows.Count; i++)
                {
                    for (int j = 0; j < ds.Tables[0].DefaultView.Count; j++)
                    {
                        // A client bill counts as present only when both its bill number and its
                        // employee number match a row of ds as strings.
                        if ((clientds.Tables[0].Rows[i]["overtimebillno"].ToString() == ds.Tables[0].DefaultView[j]["overtimebillno"].ToString()) && (clientds.Tables[0].Rows[i]["employeeno"].ToString() == ds.Tables[0].Rows[j]["employeeno"].ToString()))
                        {
                            // For a row in the Unchanged state, Delete only marks it Deleted. The
                            // row stays in Rows but leaves DefaultView, so the indexes used by the
                            // loop don't shift.
                            clientds.Tables[0].Rows[i].Delete();
                            clientds.Tables[0].Rows[i].EndEdit();
                            // One match is enough for each client row.
                            break;
                        }
                    }
                }
            }
            return clientds;
        }

        /// <summary>
        /// 返回客户端数据与服务端数据中没有包含的请假单集合
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public DataSet GetAttLeaveBill(DataSet ds)
        {
            DataSet clientds = new DataSet();
            //查询出客户端的请假单
            clientds = _extendattleavebillbi.QuerAttLeaveBill();
            // Same filtering as GetAttOvertimeBill, keyed on leavebillno and employeeno.
            if (ds != null && clientds != null && ds.Tables[0].Rows.Count > 0 && clientds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < clientds.Tables[0].Rows.Count; i++)
                {
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        if ((clientds.Tables[0].Rows[i]["leavebillno"].ToString() == ds.Tables[0].Rows[j]["leavebillno"].ToString()) && (clientds.Tables[0].Rows[i]["employeeno"].ToString() == ds.Tables[0].Rows[j]["employeeno"].ToString()))
                        {
                            clientds.Tables[0].Rows[i].Delete();
                            clientds.Tables[0].Rows[i].EndEdit();
                            break;
                        }
                    }
                }
            }
            return clientds;
        }

        /// <summary>
        /// 返回客户端数据与服务端数据中没有包含的考勤异动申请集合
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public DataSet GetAttChangeBill(DataSet ds)
        {
            DataSet clientds = new DataSet();
            //查询出客户端的考勤异动申请
            clientds = _extendattchangebillbi.QuerAttChangeBill();
            // Same filtering again, keyed on changebillno and employeeno.
            if (ds != null && clientds != null && ds.Tables[0].Rows.Count > 0 && clientds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < clientds.Tables[0].Rows.Count; i++)
                {
                    for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                    {
                        if ((clientds.Tables[0].Rows[i]["changebillno"].ToString() == ds.Tables[0].Rows[j]["changebillno"].ToString()) && (clientds.Tables[0].Rows[i]["employeeno"].ToString() == ds.Tables[0].Rows[j]["employeeno"].ToString()))
                        {
                            clientds.Tables[0].Rows[i].Delete();
                            clientds.Tables[0].Rows[i].EndEdit();
                            break;
                        }
                    }
                }
            }
            return clientds;
        }
      
        /// <summary>
        ///  返回大于某最大日期的补签卡数据
        /// </summary>
        /// <param name="strMaxDate"></param>
        /// <returns></returns>
        public DataSet   GetAttAddCheckBill(string strMaxDate)
        {
            DataSet  ds = new DataSet(); 
            // strMaxDate goes to the query unchanged, so it must be in whatever form that query
            // expects.
            ds = _extendattaddcheckbillbi.QueryAttAddCheckBillByMaxDate(strMaxDate);
            return ds;
        }

        /// <summary>
        ///  返回大于某最大日期的刷卡记录数据
        /// </summary>
        /// <param name="strMaxDate"></param>
        /// <returns></returns>
        public DataSet GetAttRecord(string strMaxDate)
        {
            DataSet ds = new DataSet();
            ds = _extendattrecordbi.QueryAttRecordByMaxDate(strMaxDate);
            return ds;
        }

        /// <summary>
        ///  返回考勤日报数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetAttDailyReport()
        {
            DataSet ds = new DataSet();
            ds = _extendattdailyreportbi.QueryAttDailyReport();
            return ds;
        }

        /// <summary>
        ///  返回考勤月报数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetAttMonthReport()
        {
            DataSet ds = new DataSet();
            ds = _extendattmonthreportbi.QueryAttMonthReport();
            return ds;
        }




        /// <summary>
        /// 根据下放的数据集更新服务端数据
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool UpdataReportItem(DataSet ds)
        {
            try
            {
                // ds must hold three tables in this order: attendance parameters, daily report
                // items, month report items.
                DataView dvAttParam = ds.Tables[0].DefaultView;
                DataView dvDailyReport = ds.Tables[1].DefaultView;
                DataView dvMonthReport = ds.Tables[2].DefaultView;
                // The deletes and inserts run in one transaction: a failed call rolls back the
                // deletes as well, so the stored items stay.
                DBAccessFactory.GetDBAccess().BeginTransaction();
                // The && chain short-circuits. The first call that returns false skips the rest
                // and falls through to the rollback.
                if (_attparambi.DeleteByCondition(null) && _dailyreportitembi.DeleteByCondition(null)
                    && _monthreportitembi.DeleteByCondition(null) && _attparambi.InsertRows(dvAttParam)
                    && _dailyreportitembi.InsertRows(dvDailyReport) && _monthreportitembi.InsertRows(dvMonthReport))
                {
                    DBAccessFactory.GetDBAccess().EndTransaction(true);
                    return true;
                }
                // Passing false ends the transaction without committing.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                return false;
            }
            catch
            {
                // Any exception, including ds having fewer than three tables before the
                // transaction starts, yields false.
                return false;
            }
        }


        /// <summary>
        /// 添加员工
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string InsertEmployee(DataTable dt)
        {
            // Only the first row is used. A null or empty table returns null.
            if (dt != null && dt.Rows.Count > 0)
            { 
                string employeeid = null;
                DataView dv = dt.DefaultView;
                // Clears the id so the insert takes a new one from the database.
                dv[0]["employeeid"] = System.DBNull.Value;
                // Every employee added here goes under the root department.
                dv[0]["deptid"] = Department.ROOTID;
                // Commits the two edits made through the DataRowView.
                dv[0].EndEdit();


                // Removes any employee with the same number first, so the insert replaces rather
                // than duplicates it. Quotes in the number are doubled.
                _extendemployeebi.DeleteByCondition("employeeno='" + dt.Rows[0]["employeeno"].ToString().Replace("'", "''") + "'");
                if (_extendemployeebi.InsertRows(dv))
                {
                    employeeid = dv[0]["employeeid"].ToString();   // 调用数据库的主键自增列,修改
                    _attuserinfobi.EMPLOYEEID = employeeid;
                    // The enroll number is the employee number itself.
                    _attuserinfobi.ENROLLNO = dt.Rows[0]["employeeno"].ToString();
                    
                    _attuserinfobi.Insert();
                }

                // Stays null if InsertRows returned false, and in that case no AttUserInfo row is
                // added.
                return employeeid;
            }
            return null ;
        }

        /// <summary>
        /// 添加员工指纹
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool InsertFingerPrint(DataTable dt)
        {
            // Inserts every row visible in the table's default view and returns the business
            // object's result.
            return _extendattfingerprintbi.InsertRows(dt.DefaultView);
        }
        
        #endregion

        #region 帮定数的相关方法

        /// <summary>
        /// 将一个数组里重复的字符串只保错保存一次
        /// </summary>
        /// <param name="myData"></param>
        /// <returns></returns>
        public static string[] RemoveDup(string[] myData)
        {
            // myData must not be null. An empty array is returned as it is.
            if (myData.Length > 0)
            {
                // Sorts the caller's array in place, so duplicates become neighbours.
                Array.Sort(myData);
                int count = 1;
                for (int i = 1; i < myData.Length; ++i)
                    if (myData[i] != myData[i - 1]) ++count;
                string[] newData = new string[count];
                int j = 0;
                newData[j++] = myData[0];
                for (int i = 1; i < myData.Length; ++i)
                    if (myData[i] != myData[i - 1]) newData[j++] = myData[i];
                return newData;
            }
            return myData;
        }
        #endregion 


    }
}
