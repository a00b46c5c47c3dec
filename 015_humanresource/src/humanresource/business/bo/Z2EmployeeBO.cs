/*
 * Keeps employee records in the HR database in step with a separate attendance-device database,
 * reached through two IDBAccess handles. Single-row Insert, Update and Delete run the base
 * employee logic and mirror the change through one ZKEmployeeBO held in a field. Multi-row update
 * and delete-by-condition are refused, so each change is mirrored one row at a time. Export wipes
 * and rebuilds the device's departments and userinfo tables in one device-side transaction;
 * LinkData rebuilds only departments and adds employees whose name is not already there.
 * ZKDepartmentBO wraps its insert in IDENTITY_INSERT toggling so explicit department ids can be
 * written.
 */
using System;
using System.Data;
using etier.db;
using humanresource.business.bi;
using humanresource.business.bo;

namespace humanresource.business.bo
{
    /// <summary>
    /// 考勤机用户基本信息的主体类
    /// </summary>
    public class Z2EmployeeBO:EmployeeBO,AttDataBI
    {
        /// <summary>
        /// Device-side employee object shared by every operation on this instance; each method sets
        /// the properties it needs on it before calling Insert, Update or Delete.
        /// </summary>
        ZKEmployeeBI _eremployeebi = new ZKEmployeeBO();

        /// <summary>
        /// HR database handle, filled from DBAccessFactory in the constructor and read by Export,
        /// ExportDepartments and LinkData.
        /// </summary>
        IDBAccess dbEtier = null;
        /// <summary>
        /// Attendance-device database handle; every device-side SQL in this class, including the
        /// transactions, runs on it.
        /// </summary>
        IDBAccess dbBeldeVia = null;

        /// <summary>
        /// 缺省构造函数。
        /// </summary>
        public Z2EmployeeBO():base()
        {
            dbEtier = DBAccessFactory.GetDBAccess();
            dbBeldeVia = ABusinessParams.BusinessParams.BeldeViaDBAccess;

            // Subscribing here makes failures raised by the device-side object show up as this
            // object's own errors through ProcessException.
            _eremployeebi.FireBusinessError += new etier.business.BusinessErrorEventHandler(_eremployeebi_FireBusinessError);
        }

        /// <summary>
        /// 把值转成文本，并把单引号转义，用于拼接SQL语句和行过滤条件
        /// </summary>
        private static string SqlText(object value)
        {
            // Doubling single quotes keeps a value inside its quoted literal, both in SQL and in
            // DataView.RowFilter; for example O'Neil becomes O''Neil. A null or DBNull value
            // becomes an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }


        /// <summary>
        ///　验证数据库有效性，数据库交易根据这个方法的返回值，决定commit还是rollback
        /// </summary>
        /// <returns></returns>
        public bool ValidateDBAccess()
        {
            // HR database is checked first, then the device database, so the error message names
            // whichever connection failed; true only when both handles are non-null and valid.
            if (dbEtier != null && dbEtier.IsValid())
            {
                if (dbBeldeVia != null && dbBeldeVia.IsValid())
                    return true;
                else
                {
                    this.ProcessException("数据库验证失败", "考勤机数据库连接失败！");
                    return false;
                }
            }
            else
            {
                this.ProcessException( "数据库验证失败", "易天人力资源管理系统数据库连接失败！");
                return false;
            }
        }

        /// <summary>
        /// 把易天的数据导出到东河的考勤机数据库，包括部门数据和员工数据
        /// </summary>
        public bool Export()
        {
            // Both deletes and all re-inserts share one device transaction, so an exception at any
            // step ends it with false instead of leaving half-cleared tables committed.
            try
            {
                //开始考勤机数据库交易
                dbBeldeVia.BeginTransaction();

                //清空目标数据库，服务器数据作实时共享，所以要上级部门下级部门重建
                dbBeldeVia.ExecNonQuery("delete from userinfo");
                // Departments are cleared after userinfo, and both tables are refilled from HR
                // data only.
                dbBeldeVia.ExecNonQuery("delete from departments");

                // Despite its name, this call exports employees as well as departments.
                this.ExportDepartments();

                //结束考勤机数据库交易，提交数据库
                dbBeldeVia.EndTransaction(true);
                return true;
            }
            catch (Exception e)
            {
                // Ends the transaction with false, reports the exception message through
                // ProcessException and returns false.
                dbBeldeVia.EndTransaction(false);
                this.ProcessException("导出错误", e.Message);
                return false;
            }
        }

        /// <summary>
        /// 把易天考勤客户端所需的数据导出到东河的考勤机数据库，包括部门数据和员工数据
        /// </summary>
        private void ExportDepartments()
        {
            //导出部门
            DataView dv = dbEtier.QueryDataView("select deptid,parentdeptid,deptname from u_department", "export");
            // A null or empty result skips the whole department block, including both
            // IDENTITY_INSERT statements.
            if (dv != null && dv.Count > 0)
            {
                //插入数据前先打开replace
                dbBeldeVia.ExecNonQuery("SET IDENTITY_INSERT departments ON ");

                // A parent id of -1 is rewritten to "0" in the view row before the insert reads
                // column 1, which is parentdeptid in the select order, so the new value is the one
                // written.
                for (int i = 0; i < dv.Count; i++)
                {
                    //东河PC的后台不认空值，所以做个转换
                    if (dv[i]["parentdeptid"].ToString() == "-1")
                        dv[i]["parentdeptid"] = "0";

                    // Columns 0, 1 and 2 follow the select order deptid, parentdeptid, deptname
                    // and map to deptid, supdeptid, DEPTNAME.
                    string sql = "insert into departments (deptid,supdeptid,DEPTNAME) values ('" + SqlText(dv[i][0]) + "','" + SqlText(dv[i][1]) + "','" + SqlText(dv[i][2]) + "')";
                    dbBeldeVia.ExecNonQuery(sql);
                }

                //插入完后关闭replace
                dbBeldeVia.ExecNonQuery("SET IDENTITY_INSERT departments OFF ");
            }

            //导出员工

            dv = dbEtier.QueryDataView("select employeeid,employeeno,employeename,sex,positionname,birthday,telephone,startdate,deptid from v_employee","export");
            // Columns 5 and 7 are birthday and startdate; an empty value (DBNull prints as "") is
            // replaced by today's date as yyyy-MM-dd before the insert.
            if (dv != null && dv.Count > 0)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    //东河里不认空日期，所以如果是空日期就给他赋一个当天日期
                    if (dv[i][5].ToString().Length == 0)
                        dv[i][5] = DateTime.Now.ToString("yyyy-MM-dd");
                    if (dv[i][7].ToString().Length == 0)
                        dv[i][7] = DateTime.Now.ToString("yyyy-MM-dd");

                    // Mapping follows the select order: employeeid to BADGENUMBER, employeeno to
                    // SSN, employeename to NAME, sex to GENDER, positionname to TITLE, telephone
                    // to FPHONE, startdate to HIREDDAY and deptid to DEFAULTDEPTID.
                    dbBeldeVia.ExecNonQuery("insert into userinfo(BADGENUMBER,SSN,NAME,GENDER,TITLE,BIRTHDAY,FPHONE,HIREDDAY,DEFAULTDEPTID) values ('" + SqlText(dv[i][0]) + "','" + SqlText(dv[i][1]) + "','" + SqlText(dv[i][2]) + "','" + SqlText(dv[i][3]) + "','" + SqlText(dv[i][4]) + "','" + SqlText(dv[i][5]) + "','" + SqlText(dv[i][6]) + "','" + SqlText(dv[i][7]) + "','" + SqlText(dv[i][8]) + "')");
                }
            }
        }


        /// <summary>
        /// 考勤机数据库接口，连接员工数据
        /// </summary>
        public bool LinkData()
        {
            // Unlike Export, userinfo is not cleared: departments are rebuilt and existing device
            // users are moved to the new department ids.
            try
            {
                dbBeldeVia.BeginTransaction();

                // Snapshot of the device departments taken before the delete; it is the only
                // record left of the old ids, used below to match old departments to new ones by
                // name.
                DataView ekaoqindetpdv = dbBeldeVia.QueryDataView("select deptid,supdeptid,DEPTNAME from departments","export");

                // Only departments is cleared; userinfo rows survive and keep their old
                // DEFAULTDEPTID until remapped below.
                dbBeldeVia.ExecNonQuery("delete from departments");

                //导出部门
                DataView dv = dbEtier.QueryDataView("select deptid,parentdeptid,deptname from u_department", "export");
                if (dv != null && dv.Count > 0)
                {
                    //插入数据前先打开replace
                    dbBeldeVia.ExecNonQuery("SET IDENTITY_INSERT departments ON ");

                    for (int i = 0; i < dv.Count; i++)
                    {
                        //东河PC的后台不认空值，所以做个转换
                        if (dv[i]["parentdeptid"].ToString() == "-1")
                            dv[i]["parentdeptid"] = "0";

                        string sql = "insert into departments (deptid,supdeptid,DEPTNAME) values ('" + SqlText(dv[i][0]) + "','" + SqlText(dv[i][1]) + "','" + SqlText(dv[i][2]) + "')";
                        dbBeldeVia.ExecNonQuery(sql);

                        //找到目标服务器上部门名称相同的行，更改user的归属id
                        //这是为了防止上级部门名称不一致无法加回下级部门时，本部门的大量员工无法回归的情况

                        ekaoqindetpdv.RowFilter = "deptname='"+ SqlText(dv[i][2]) + "'";
                        // When the snapshot has a department with the same name, users pointing at
                        // its old id are moved to the HR id; for example old "Sales" id 7 and HR
                        // "Sales" id 12 turns DEFAULTDEPTID '7' into '12'. With duplicate names
                        // only the first match is used.
                        if (ekaoqindetpdv.Count > 0)
                        {
                            dbBeldeVia.ExecNonQuery("update userinfo set DEFAULTDEPTID='" + SqlText(dv[i]["deptid"]) + "' where DEFAULTDEPTID='" + SqlText(ekaoqindetpdv[0]["deptid"]) + "'");
                        }


                        
                    }

                    //插入完后关闭replace
                    dbBeldeVia.ExecNonQuery("SET IDENTITY_INSERT departments OFF ");
                }

                //导出员工
                dv = dbEtier.QueryDataView("select employeeid,employeeno,employeename,sex,positionname,birthday,telephone,startdate,deptid from v_employee", "export");
                // Device users are read once before the loop, so each name is checked against this
                // snapshot and not against rows inserted during the loop.
                DataView ekaoqinuserdv = dbBeldeVia.QueryDataView("select BADGENUMBER,SSN,NAME,GENDER,TITLE,BIRTHDAY,FPHONE,HIREDDAY,DEFAULTDEPTID from userinfo", "export");
                if (dv != null && dv.Count > 0)
                {
                    for (int i = 0; i < dv.Count; i++)
                    {

                        //找到目标服务器人员，不存在才插入
                        //不按id插是为了防止用户断开连接，更改易天用户后无法连接的问题
                        //这是有漏洞的，如果上级部门被修改，那么导出的人员、部门结构就乱了

                        ekaoqinuserdv.RowFilter = "NAME='" + SqlText(dv[i]["employeename"]) + "'";
                        // Only employees whose name is absent from the snapshot are inserted;
                        // existing device rows with that name are left unchanged.
                        if (ekaoqinuserdv.Count == 0)
                        {
                            dbBeldeVia.ExecNonQuery("insert into userinfo(BADGENUMBER,SSN,NAME,GENDER,TITLE,BIRTHDAY,FPHONE,HIREDDAY,DEFAULTDEPTID) values ('" + SqlText(dv[i][0]) + "','" + SqlText(dv[i][1]) + "','" + SqlText(dv[i][2]) + "','" + SqlText(dv[i][3]) + "','" + SqlText(dv[i][4]) + "','" + SqlText(dv[i][5]) + "','" + SqlText(dv[i][6]) + "','" + SqlText(dv[i][7]) + "','" + SqlText(dv[i][8]) + "')");
                        }
                    }
                }

                // Commits the department rebuild, user remapping and inserts together.
                dbBeldeVia.EndTransaction(true);
                return true;
            }
            catch (Exception e)
            {
                dbBeldeVia.EndTransaction(false);
                this.ProcessException("链接失败", e.Message);
                return false;
            }
        }



        /// <summary>
        /// 删除缺省方法，用户信息自动同步到考勤机数据库
        /// </summary>
        public override bool Delete()
        {   
            // Retrieve loads the record for the current id; the device row is deleted first, and
            // because of && the base delete runs only when the device delete returns true.
            if (Retrieve())
            {
                _eremployeebi.IDValue = EMPLOYEEID;

                return _eremployeebi.Delete() && base.Delete();
            }
            else
            {
                // An id that cannot be retrieved is reported and nothing is deleted on either
                // side.
                this.ProcessException("删除失败", "员工编号不存在！");
                return false;
            }
        }

        /// <summary>
        /// 不允许多行删除
        /// </summary>
        public override bool DeleteByCondition(String strWhere)
        {
            // Always refused, since a condition cannot be mirrored row by row onto the device
            // database.
            this.ProcessException("删除多行失败", "如果连接了考勤机程序，只能单行删除！");
            return false;
        }

        /// <summary>
        /// 重写多行删除，这里没有用到DeleteByCondition，是根据ID的。
        /// </summary>
        public override bool DeleteByIDs(string[] selectedids)
        {

            // Deletes each id in turn through Delete and stops at the first failure; ids deleted
            // earlier in the loop are not undone here.
            for (int i = 0; i < selectedids.Length; i++)
            {
                this.IDValue = selectedids[i];
                if (!this.Delete())
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// 插入缺省方法，用户信息自动同步到考勤机数据库
        /// </summary>

        public override bool Insert()
        {

            // Device fields are copied from this record before the base insert; MOBILE fills both
            // OPHONE and PAGER.
            _eremployeebi.BIRTHDAY = this.BIRTHDAY;
            _eremployeebi.DEFAULTDEPTID = this.DEPTID;
            _eremployeebi.FPHONE = this.TELEPHONE;
            _eremployeebi.GENDER = this.SEX;
            _eremployeebi.HIREDDAY = this.STARTDATE;
            _eremployeebi.NAME = this.EMPLOYEENAME;
            _eremployeebi.OPHONE = this.MOBILE;
            _eremployeebi.PAGER = this.MOBILE;
            _eremployeebi.SSN = this.EMPLOYEENO;
            _eremployeebi.TITLE = this.POSITIONNAME;

            if (base.Insert())
            {
                // NewID is read from EMPLOYEEID only after the base insert returns true, and the
                // device insert runs only in that case.
                _eremployeebi.NewID = this.EMPLOYEEID;
                return _eremployeebi.Insert();
            }
            else
                return false;
        }

        /// <summary>
        /// 重写多行插入，调用上面单行插入的方法。
        /// </summary>
        public override bool InsertRows(DataView dv)
        {
            //避免界遥缺字段无法插入

            if (dv.Table.Columns.IndexOf("employeeno") > -1
                 && dv.Table.Columns.IndexOf("employeename") > -1
                 && dv.Table.Columns.IndexOf("deptid") > -1
                 && dv.Table.Columns.IndexOf("startdate") > -1
                 && dv.Table.Columns.IndexOf("sex") > -1
                 && base.InsertRows(dv))
            {
                // Runs only when the five listed columns exist and the base multi-row insert
                // returned true; each row is then mirrored on its own.
                for (int i = 0; i < dv.Count; i++)
                {

                    _eremployeebi.NewID = dv[i]["employeeid"].ToString();
                    _eremployeebi.NAME = dv[i]["employeename"].ToString();
                    _eremployeebi.SSN = dv[i]["employeeno"].ToString();
                    _eremployeebi.DEFAULTDEPTID = dv[i]["deptid"].ToString();
                    _eremployeebi.GENDER = dv[i]["sex"].ToString();
                    // An empty startdate sets HIREDDAY to null instead of an empty string.
                    if (dv[i]["startdate"].ToString().Length > 0)
                    {
                        _eremployeebi.HIREDDAY = dv[i]["startdate"].ToString();
                    }
                    else
                    {
                        _eremployeebi.HIREDDAY = null;
                    }
                    

                    // The device insert's result is not checked, so the method returns true even
                    // if some device inserts fail.
                    _eremployeebi.Insert();
                }

                return true;
            }

            // Reached when a required column is missing or the base multi-row insert fails.
            return false;
        }

        /// <summary>
        /// 修改缺省方法，用户信息自动同步到考勤机数据库
        /// </summary>

        public override bool Update()
        {
            DepartsBO deparbo = new DepartsBO();

            // Loads the stored record into a separate object so its old STATUS can be compared
            // with the new one after the update.
            EmployeeBO bo = new EmployeeBO();
            bo.EMPLOYEEID = this.EMPLOYEEID;
            bool exists = bo.Retrieve();
            // base.Update is attempted only when the record exists; the status comparison below
            // decides which device action follows.
            if( exists&&  base.Update())
            {

                //如果离职了，就删除记录
                if (bo.STATUS != "离职" && this.STATUS == "离职")
                {
                    // Stored status is not "离职" and the new one is, so the device row is deleted.
                    _eremployeebi.IDValue = this.EMPLOYEEID;
                    _eremployeebi.Delete();
                }
                //如果回到在职状态，则插入记录
                else if (bo.STATUS == "离职" && this.STATUS != "离职")
                {
                    // Stored status is "离职" and the new one is not, so the device row is inserted
                    // again under the employee id.
                    _eremployeebi.NewID = this.EMPLOYEEID;
                    _eremployeebi.BIRTHDAY = this.BIRTHDAY;
                    _eremployeebi.DEFAULTDEPTID = this.DEPTID;
                    _eremployeebi.FPHONE = this.TELEPHONE;
                    _eremployeebi.GENDER = this.SEX;
                    _eremployeebi.HIREDDAY = this.STARTDATE;
                    _eremployeebi.NAME = this.EMPLOYEENAME;
                    _eremployeebi.OPHONE = this.MOBILE;
                    _eremployeebi.PAGER = this.MOBILE;
                    _eremployeebi.SSN = this.EMPLOYEENO;
                    _eremployeebi.TITLE = this.POSITIONNAME;
                    _eremployeebi.Insert();
                }
                //否则，则重复了个人的同步
                else
                {
                    // No change into or out of "离职": the device row keyed by BADGENUMBER equal to
                    // the employee id is updated with the current fields.
                    _eremployeebi.BADGENUMBER = this.EMPLOYEEID;
                    _eremployeebi.BIRTHDAY = this.BIRTHDAY;
                    _eremployeebi.DEFAULTDEPTID = this.DEPTID;
                    _eremployeebi.FPHONE = this.TELEPHONE;
                    _eremployeebi.GENDER = this.SEX;
                    _eremployeebi.HIREDDAY = this.STARTDATE;
                    _eremployeebi.NAME = this.EMPLOYEENAME;
                    _eremployeebi.OPHONE = this.MOBILE;
                    _eremployeebi.PAGER = this.MOBILE;
                    _eremployeebi.SSN = this.EMPLOYEENO;
                    _eremployeebi.TITLE = this.POSITIONNAME;
                    _eremployeebi.Update();
                }

                // The device call's result is not checked; true means the base update succeeded.
                return true;
            }
            else
            {
                // If the record cannot be read, the call falls through to Insert, which also adds
                // the device row. A failed base update returns false.
                return !exists && this.Insert();
            }
            
        }

        /// <summary>
        /// 不允许多行更新
        /// </summary>
        public override bool UpdateRows(DataView dv)
        {
            // Always refused, since only one record at a time can be mirrored to the device.
            this.ProcessException("更新多行失败", "如果连接了考勤机程序，只能更新一条记录！");
            return false;
        }


        private void _eremployeebi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            // Forwards the device object's OperateInfo and ErrMsg unchanged.
            this.ProcessException(e.OperateInfo, e.ErrMsg);
        }
    }

    /// <summary>
    /// 考勤机部门信息的主体类
    /// </summary>
    public class ZKDepartmentBO : DefaultZKDepartmentBO, ZKDepartmentBI
    {
        /// <summary>
        /// 插入考勤机部门数据
        /// </summary>
        public override bool Insert()
        {
            try
            {
                // IDENTITY_INSERT is switched on for departments so the base insert can write an
                // explicit id, and switched off after it returns.
                ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery("SET IDENTITY_INSERT departments ON ");
                bool isSuccess = base.Insert();
                ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery("SET IDENTITY_INSERT departments OFF ");
                return isSuccess;
            }
            catch
            {
                // Any exception gives false without a call to ProcessException.
                return false;
            }
        }
    }

    /// <summary>
    /// 考勤机员工信息的主体类。
    /// </summary>
    public class ZKEmployeeBO : DefaultZKUserInfoBO, ZKEmployeeBI
    {
    }
}
