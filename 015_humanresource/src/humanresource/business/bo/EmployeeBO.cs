/*
 * Implements the employee business object: it builds SQL text by concatenation, runs it through
 * DBAccessFactory.GetDBAccess(), and most methods pass failures to ProcessException and return
 * false, null, 0 or -1 instead of throwing. Insert and Update check a headcount cap from
 * HRParams.LIMITEDNUMBER and a department-and-position quota through DeptPositionBI before writing
 * t_employee. Dismiss, Recover, ClearPicture, UpdatePicture and the reminder setters change the
 * loaded properties and then call Update or insert related rows, so they rely on the current
 * record's properties being filled first. The query methods return DataViews over the employee
 * views, adding one department column per OrgLevelBI row and optional captions. Deletes and status
 * changes also write lodging, borrow, custom-column, transfer, reminder and document records.
 */
using System;
using System.Collections.Generic;
using System.Text;
using etier.db;
using etier.business;
using System.Data;
using System.Globalization;
using etier.util;
using etier.business.common;
using etier.business.bi;
using static etier.business.ABusinessFactory;
using static humanresource.business.ABusinessFactory;
using System.Windows.Forms;
using humanresource.business.bi;
using humanresource.business.util;
using static humanresource.business.ABusinessParams;
using etier.util.tools;

namespace humanresource.business.bo
{
    /// <summary>
    /// Extends DefaultEmployeeBO, which holds the column properties such as EMPLOYEEID, DEPTID and
    /// STATUS, with quota checks, reuse of departed work numbers, department-level query columns
    /// and side effects on related records.
    /// </summary>
    public class EmployeeBO : DefaultEmployeeBO, humanresource.business.bi.EmployeeBI
    {
        private bool isdismiss = false;

        /// <summary>
        /// Reads system settings by name; ServiceLengthAccount reads "是否工龄年" and QueryHistoryReport
        /// reads "离职率公式" through it.
        /// </summary>
        private SystemParamBI _systemBI = etier.business.ABusinessFactory.BusinessFactory.CreateSystemParamBI(); 

        /// <summary>
        /// Holds the per-department prefix and digit settings that GetDeptPrefix queries and
        /// Recover uses when it gives a returning employee a new work number.
        /// </summary>
        private DeptPrefixBI _deptprefixbi = ABusinessFactory.BusinessFactory.CreateDeptPrefixBI();

        /// <summary>
        /// Taken from a factory property instead of a Create call, and UpdateIDCopy and GetIDCopy
        /// set IDValue and other fields on it, so those values stay on this instance between calls.
        /// </summary>
        private DocumentBI _documentbi = ABusinessFactory.BusinessFactory.DocumentBI;

        /// <summary>
        /// Each row of its QueryByCondition(null) result is one organisation level; the value in
        /// column 1 becomes the alias of the matching parentNname column in the query builders.
        /// </summary>
        private OrgLevelBI _orglevelbi = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
        
        /// <summary>
        /// IsShowAlarm decides whether a department and position is already at quota for a given
        /// head count, and GetIDBy maps a department and position to the id that Update copies into
        /// linked user records.
        /// </summary>
        private DeptPositionBI _deptpositionbi = ABusinessFactory.BusinessFactory.DeptPositionBI;

        /// <summary>
        /// Write-only; the stored flag is not read by any method in this class.
        /// </summary>
        public bool IsDismiss
        {
            set
            {
                isdismiss = value;
            }
        }

        /// <summary>
        /// Passes null through, so a null property placed between quotes becomes an empty literal:
        /// "deptid='" + null + "'" yields deptid=''.
        /// </summary>
        private static string ToSqlValue(string value)
        {
            return value == null ? null : StringConvert.ToSqlString(value);
        }

        /// <summary>
        /// Turns a numeric property into an unquoted SQL number: NumberStyles.Float with the
        /// invariant culture accepts surrounding spaces, a sign, a point and an exponent, so "
        /// 1200.50 " gives 1200.50 and "1e3" gives 1000. Callers check for null and blank text
        /// first, because Trim on null would throw.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            decimal number;
            if (decimal.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // Text that does not parse, such as "12,5" (no thousands style is allowed), is written
            // as an escaped quoted literal '12,5' and the database decides how to convert it.
            return "'" + StringConvert.ToSqlString(value) + "'";
        }

        /// <summary>
        /// Routes the generic base query to QueryWithMultiDept, so QueryBYDept, QueryBYState,
        /// SetDeptWorkNo and any caller of QueryByCondition get the joined custom and bank-account
        /// columns, the organisation-level columns, the captions and the ordernumber, oid,
        /// employeeno order.
        /// </summary>
        public override DataView QueryByCondition(string strWhere)
        {
            return QueryWithMultiDept(strWhere);
        }

        /// <summary>
        /// Counts rows of v_employeex; the left join to t_customercolumn lets a condition refer to
        /// custom columns. Returns -1 when the query fails or returns no record, so a caller that
        /// adds 1 to the count gets 0.
        /// </summary>
        public override int GetCountByCondition(string strWhere)
        {
            try
            {
                // The SELECT text has no WHERE clause, so a null or empty strWhere counts every
                // row of the view.
                string strSql = "SELECT COUNT(*) FROM v_employeex a LEFT OUTER JOIN t_customercolumn b ON  a.employeeid = b.empid";

                if (strWhere != null && strWhere.Length > 0)
                {
                    strSql = strSql + " WHERE " + strWhere;
                }

                object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);

                if (obj != null)
                {
                    return Convert.ToInt32(obj[0].ToString());
                }
            }

            catch (Exception e)
            {
                ProcessException("根据条件取得记录数失败", e.Message);
            }

            // Reached both after a caught exception and when QueryOneRecord gives null.
            return -1;
        }

        /// <summary>
        /// Rejects a null or empty view, and refuses the whole batch when the view has no
        /// employeename column, before handing the rest to the base InsertRows.
        /// </summary>
        public override bool InsertRows(DataView dv)
        {
            if (dv == null || dv.Count == 0)
            {
                return false;
            }

            // IndexOf on the column collection returns -1 when the column is absent; the loop
            // below would otherwise throw on dv[i]["employeename"].
            if (dv.Table.Columns.IndexOf("employeename") < 0)
            {
                ProcessException("插入多行失败", "请填入员工姓名属性!");
                return false;
            }

            int cnt = dv.Count;
            // Runs from the last row to the first because a deleted row leaves the DataView's
            // current rows, which shifts later indexes down. With rows 0..2 and row 1 blank, i=2
            // is kept, i=1 is deleted and i=0 is kept; a forward loop would skip the row that
            // moved into the deleted slot.
            for (int i = cnt - 1; i >= 0; i--)
            {
                if (dv[i]["employeename"].ToString().Trim().Length == 0)
                {
                    dv.Delete(i);
                }
            }

            // Rows removed above stay in the table marked deleted, not as new inserts; a view
            // whose names are all blank reaches the base call with no current rows.
            return base.InsertRows(dv);
        }

        /// <summary>
        /// Saves the loaded employee after the headcount cap and the department-and-position quota
        /// checks, then points the linked user records at the employee's current dept-position id.
        /// Returns false when a check fails or the base update fails.
        /// </summary>
        public override bool Update()
        {
            // An empty or null IDValue means the record was never stored, so Update acts as an
            // insert and the caller needs no separate branch.
            if (IDValue == null || IDValue.Length == 0)
            {
                return Insert();
            }

            #region //在控制员工总数时不能修改
            // When the cap is set and the total count is already at or above it, edits of existing
            // employees are refused as well as new ones. A cap value that Convert.ToInt32 cannot
            // read throws inside the try and the empty catch skips the check.
            if (HRParams.LIMITEDNUMBER != null)
            {
                try
                {
                    int limitnumber = Convert.ToInt32(HRParams.LIMITEDNUMBER);
                    // A null condition counts every row of v_employeex.
                    if (GetCountByCondition(null) >= limitnumber)
                    {
                        ProcessException("更新记录失败", "您的人员总数已经达到"+limitnumber+"，请联系管理员！");
                        return false;
                    }
                }
                catch
                {
                }
            }
            #endregion
            // The employee's own row is excluded, so moving within or into a slot counts only the
            // other holders of that department and position.
            string strWhere = "deptid='" + ToSqlValue(DEPTID) + "' and positionname='" + ToSqlValue(POSITIONNAME) + "' and employeeid<>'" + ToSqlValue(IDValue) + "'";
            // The +1 counts this employee as already placed. With three other rows in the same
            // department and position, IsShowAlarm receives 4 and decides whether that exceeds the
            // quota.
            int curpositioncount = GetCountByCondition(strWhere)+1;

            //check the LIMITEDNUMBER of curpositioncount
            if (_deptpositionbi.IsShowAlarm(DEPTID, POSITIONNAME, curpositioncount))
            {
                ProcessException("更新员工失败", "更新的部门和职务编制已满！");
                return false;
            }

            // The linked users are synced only after the row is written; if base.Update fails
            // nothing else changes.
            if (base.Update())
            {
                UserInfoBI userbi = ABusinessFactory.BusinessFactory.CreateUserInfoBI();

                //autoupdate all of userinfo which employeeid is EMPLOYEEID,
                DataView userdv = userbi.QueryByEmployeeID(EMPLOYEEID);
                // Looked up once outside the loop because every linked user gets the same value.
                string deptpositionid = _deptpositionbi.GetIDBy(DEPTID, POSITIONNAME);
                if (userdv != null && userdv.Count > 0)
                {
                    // Each user record whose employee id matches gets the id, whether or not the
                    // department or position changed, and the rows are saved in one UpdateRows
                    // call.
                    for (int i = 0; i < userdv.Count; i++)
                    {
                        userdv[i]["deptpositionid"] = deptpositionid;
                    }
                    userbi.UpdateRows(userdv);
                }
                
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// 根据部门标识得到最新序号
        /// </summary>
        /// <param name="deptid"></param>
        /// <returns></returns>
        public int GetNewOID(string deptid)
        {
            // Returns one more than the largest oid in the department, or in the whole view when
            // deptid is null or empty, so a new employee sorts after the department's existing
            // ones.
            try
            {
                // Reads v_employee, not t_employee, so the result covers only the rows that the
                // view exposes.
                string sql = "SELECT Max(oid) FROM v_employee";

                if (deptid != null && deptid.Length > 0)
                {
                    sql = sql + " WHERE deptid='" + ToSqlValue(deptid) + "'";
                }

                object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);

                if (obj != null)
                {
                    // A department whose largest oid is 7 gives 8. With no rows, Max returns NULL,
                    // obj[0].ToString() is empty, Convert.ToInt32 throws, and the catch below lets
                    // the method return 0.
                    return Convert.ToInt32(obj[0].ToString()) + 1;
                }
            }
            catch (Exception)
            {
            }

            // 0 is also returned after any query error, since the empty catch hides it.
            return 0;
        }

        /// <summary>
        /// Order matters: headcount cap, required department, position quota, new id, SQL build,
        /// execution and finally renaming a departed record that held the same work number. Any
        /// failed check returns false before an id is assigned or anything is written.
        /// </summary>
        public override bool Insert()
        {
            #region //在控制员工总数时不能增加
            // Uses the same cap as Update; a cap value that cannot be converted is ignored by the
            // empty catch.
            if (HRParams.LIMITEDNUMBER != null)
            {
                try
                {
                    int limitnumber = Convert.ToInt32(HRParams.LIMITEDNUMBER);
                    if (GetCountByCondition(null) >= limitnumber)
                    {
                        ProcessException("插入记录失败", "您的人员总数已经达到" + limitnumber + "，请联系管理员！");
                        return false;
                    }
                }
                catch
                {
                }
            }
            #endregion
            //let the curPosition Validate
            if (DEPTID == null || DEPTID.Length == 0)
            {
                ProcessException("插入记录失败", "员工部门不能为空！");
                return false;
            }
            // There is no self-exclusion here because the new employee has no row yet; the current
            // holders plus 1 are passed to the quota check.
            string strWhere = "deptid='" + ToSqlValue(DEPTID) + "' and positionname='" + ToSqlValue(POSITIONNAME) + "'";
            int curpositioncount = GetCountByCondition(strWhere)+1;

            //check the LIMITEDNUMBER of curpositioncount
            if (_deptpositionbi.IsShowAlarm(DEPTID, POSITIONNAME, curpositioncount))
            {
                ProcessException("新增员工失败", "选中的部门和职务编制已满！");
                return false;
            }

            bool ret = false;
            // The id is taken from the base NewID before the statement is built, so the INSERT and
            // the later reuse step work on the same value.
            EMPLOYEEID = NewID;
            // The column list and the VALUES list are built side by side; each property block adds
            // a comma to both, so the two lists keep the same length and order.
            string strInsert = "INSERT INTO t_employee(";
            string strInsert2 = ") VALUES (";

            #region //准备插入语句
            // This is the only block that adds no leading comma, so employeeid has to be the first
            // column; every later block assumes something already stands before it.
            if (EMPLOYEEID != null)
            {
                strInsert = strInsert + "employeeid";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
            }

            // For text columns a null property is left out, so the database default applies, while
            // an empty string is written as ''; values pass through StringConvert.ToSqlString
            // inside single quotes.
            if (EMPLOYEENO != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "employeeno";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(EMPLOYEENO) + "'";
            }

            if (EMPLOYEENAME != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "employeename";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(EMPLOYEENAME) + "'";
            }
            
            //工卡
            if (ICCARDNO !=null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "iccardno";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(ICCARDNO) + "'";
            }

            if (SEX != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "sex";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(SEX) + "'";
            }

            if (IDCARDNO != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "idcardno";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(IDCARDNO) + "'";
            }

            if (HASSALARY != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "hassalary";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(HASSALARY) + "'";
            }

            if (TEMPIDCARDNO != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "tempidcardno";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(TEMPIDCARDNO) + "'";
            }

            if (BIRTHDAY != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "birthday";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(BIRTHDAY) + "'";
            }

            if (PEOPLE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "people";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(PEOPLE) + "'";
            }

            if (MARRIAGE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "marriage";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(MARRIAGE) + "'";
            }

            if (POLITICS != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "politics";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(POLITICS) + "'";
            }

            if (BIRTHPLACE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "birthplace";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(BIRTHPLACE) + "'";
            }

            if (LASTSCHOOL != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "lastschool";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(LASTSCHOOL) + "'";
            }

            if (MAJOR != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "major";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(MAJOR) + "'";
            }

            if (DEGREE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "degree";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(DEGREE) + "'";
            }

            if (PICTUREID != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "pictureid";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(PICTUREID) + "'";
            }

            if (DEPTID != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "deptid";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(DEPTID) + "'";
            }

            if (POSITIONNAME != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "positionname";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(POSITIONNAME) + "'";
            }

            // Numeric columns (positionpay, positionpayfactor, servicelength, basesalary,
            // basesalaryfactor) are skipped when blank as well as when null, and go in unquoted
            // through ToSqlNumber.
            if (POSITIONPAY != null && POSITIONPAY.Trim().Length != 0)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "positionpay";
                strInsert2 = strInsert2 + ToSqlNumber(POSITIONPAY);
            }

            if (POSITIONPAYFACTOR != null && POSITIONPAYFACTOR.Trim().Length != 0)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "positionpayfactor";
                strInsert2 = strInsert2 + ToSqlNumber(POSITIONPAYFACTOR);
            }

            if (TITLE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "title";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(TITLE) + "'";
            }

            if (POSITIONTYPE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "positiontype";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(POSITIONTYPE) + "'";
            }

            if (EMPLOYEETYPE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "employeetype";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(EMPLOYEETYPE) + "'";
            }

            if (STARTDATE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "startdate";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(STARTDATE) + "'";
            }

            if (SERVICELENGTH != null && SERVICELENGTH.Trim().Length != 0)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "servicelength";
                strInsert2 = strInsert2 + ToSqlNumber(SERVICELENGTH);
            }

            if (BASESALARY != null && BASESALARY.Trim().Length != 0)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "basesalary";
                strInsert2 = strInsert2 + ToSqlNumber(BASESALARY);
            }

            if (BASESALARYFACTOR != null && BASESALARYFACTOR.Trim().Length != 0)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "basesalaryfactor";
                strInsert2 = strInsert2 + ToSqlNumber(BASESALARYFACTOR);
            }

            if (MOBILE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "mobile";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(MOBILE) + "'";
            }

            if (TELEPHONE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "telephone";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(TELEPHONE) + "'";
            }

            if (EMAIL != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "email";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(EMAIL) + "'";
            }

            if (CONTACTADDRESS != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "contactaddress";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(CONTACTADDRESS) + "'";
            }

            if (ADDRESS != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "address";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(ADDRESS) + "'";
            }

            if (OTHERCONTACT != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "othercontact";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(OTHERCONTACT) + "'";
            }

            if (TEMPLENGTH != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "templength";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(TEMPLENGTH) + "'";
            }
                        
            //description
            if (DESCRIPTION != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "description";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
            }            
            //outdate
            if (OUTDATE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "outdate";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(OUTDATE) + "'";
            }            
            //leavetype
            if (LEAVETYPE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "leavetype";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(LEAVETYPE) + "'";
            }           
            //status
            if (STATUS != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "status";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(STATUS) + "'";
            }            
            //leavecause
            if (LEAVECAUSE != null)
            {
                strInsert = strInsert + ",";
                strInsert2 = strInsert2 + ",";
                strInsert = strInsert + "leavecause";
                strInsert2 = strInsert2 + "'" + StringConvert.ToSqlString(LEAVECAUSE) + "'";
            }

            // oid is appended to every insert, from GetNewOID for the department, so the new row
            // takes the next place in the department's order.
            strInsert = strInsert + ",";
            strInsert2 = strInsert2 + ",";
            strInsert = strInsert + "oid";
            strInsert2 = strInsert2 + GetNewOID(DEPTID).ToString();

            // The finished text has the form INSERT INTO t_employee(employeeid,...,oid) VALUES
            // ('...',...,n).
            strInsert = strInsert + strInsert2 + ")";
            #endregion

            try
            {
                // A failed execution is passed to ProcessException and leaves ret false, which
                // also skips the reuse step below.
                DBAccessFactory.GetDBAccess().ExecNonQuery(strInsert);
                ret = true;
            }
            catch (Exception e)
            {
                ProcessException("插入记录失败", e.Message);
            }

            if (ret)
            {
                // Dismiss marks a departed employee's number with the suffix "(离职)"; when a new
                // employee takes the bare number, the old record is relabelled "(已重用)". With the
                // number A001, a record holding A001(离职) becomes A001(已重用).
                if (EMPLOYEENO != null && EMPLOYEENO.Length > 0)
                {
                    EmployeeBO prevbo = new EmployeeBO();
                    prevbo.EMPLOYEENO = EMPLOYEENO + "(离职)";
                    // RetrieveByEmployeeNo returns false both when no such record exists and when
                    // the number is held by more than one row, and then no renaming happens.
                    if (prevbo.RetrieveByEmployeeNo())
                    {
                        prevbo.EMPLOYEENO = EMPLOYEENO + "(已重用)";
                        // This goes through the full Update, including the headcount cap and the
                        // quota checks, and its result is ignored, so Insert returns true even if
                        // the relabelling is refused.
                        prevbo.Update();
                    }
                }
            }

            return ret;
        }


        /// <summary>
        /// 取得所有员工属性（删除位置信息）用于打印
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>DataView</returns>
        public DataView QueryAllByCondition(string strWhere)
        {
            // Returns every employee column from v_employeeall including the leave fields outdate,
            // leavetype and leavecause, plus custom columns and the bank account number, for
            // printing. Returns null when the query fails.
            DataView dv = null;

            try
            {
                // Three joined tables carry employee ids, so the select list qualifies each column
                // with its alias, and b.* brings in every custom column.
                string strSql = "SELECT a.employeeid,a.deptname, a.employeeno,a.employeename,a.employeetype,a.sex,a.idcardno,a.tempidcardno,c.accountno, a.birthday,a.people,a.marriage,a.politics,a.birthplace,a.lastschool,a.major,a.degree,a.pictureid,a.deptid,a.positionname,a.title,a.positiontype,a.startdate,a.servicelength,a.mobile,a.telephone,a.email,a.contactaddress,a.address,a.othercontact,a.templength,b.*,a.status,a.outdate,a.leavetype,a.leavecause,a.description FROM v_employeeall a LEFT OUTER JOIN t_customercolumn b ON  a.employeeid = b.empid  LEFT OUTER JOIN t_bankaccount c ON a.employeeid = c.employeeid";

                if (strWhere != null && strWhere.Length > 0)
                {
                    // Plain text replacement qualifies a bare employeeid in the caller's condition
                    // with the a alias.
                    strWhere = strWhere.Replace("employeeid", "a.employeeid");
                    strSql = strSql + " WHERE " + strWhere;
                }

                // ordernumber is not in the select list; it comes from the view and sets the
                // printed order, with oid keeping the in-department order.
                strSql += " order by ordernumber,oid";
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_employeeall");

                // t_customercolumn's empid repeats employeeid after the join, so it is dropped
                // when present.
                if(dv.Table.Columns["empid"]!=null)
                    dv.Table.Columns.Remove("empid");

                // Captions change only the display header; ColumnName stays the database name, so
                // code that indexes by column name is unaffected.
                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["deptname"].Caption = "部门名称";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    dv.Table.Columns["employeetype"].Caption = "员工类型";
                    dv.Table.Columns["sex"].Caption = "性别";
                    dv.Table.Columns["idcardno"].Caption = "身份证号码";
                    dv.Table.Columns["tempidcardno"].Caption = "暂证号";
                    dv.Table.Columns["birthday"].Caption = "出生年月";
                    dv.Table.Columns["people"].Caption = "民族";
                    dv.Table.Columns["marriage"].Caption = "婚姻状况";
                    dv.Table.Columns["politics"].Caption = "政治面貌";
                    dv.Table.Columns["birthplace"].Caption = "籍贯";
                    dv.Table.Columns["lastschool"].Caption = "毕业院校";
                    dv.Table.Columns["major"].Caption = "专业";
                    dv.Table.Columns["degree"].Caption = "最高学历";
                    dv.Table.Columns["pictureid"].Caption = "照片编号";
                    dv.Table.Columns["deptid"].Caption = "部门编号";
                    dv.Table.Columns["positionname"].Caption = "职务";
                    dv.Table.Columns["title"].Caption = "职称";
                    dv.Table.Columns["positiontype"].Caption = "工种";
                    dv.Table.Columns["startdate"].Caption = "入司日期";
                    dv.Table.Columns["servicelength"].Caption = "工龄";
                    dv.Table.Columns["mobile"].Caption = "手机";
                    dv.Table.Columns["telephone"].Caption = "电话";
                    dv.Table.Columns["email"].Caption = "电子邮箱";
                    dv.Table.Columns["contactaddress"].Caption = "联系住址";
                    dv.Table.Columns["address"].Caption = "家庭住址";
                    dv.Table.Columns["othercontact"].Caption = "其他联系";
                    dv.Table.Columns["description"].Caption = "备注";
                    dv.Table.Columns["templength"].Caption = "暂住证有效期";
                    dv.Table.Columns["accountno"].Caption = "账号";
                    dv.Table.Columns["status"].Caption = "员工状态";
                    dv.Table.Columns["outdate"].Caption = "离职日期";
                    dv.Table.Columns["leavetype"].Caption = "离职类型";
                    dv.Table.Columns["leavecause"].Caption = "离职备注";
                }
            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败", e.Message);
            }

            return dv;
        }

        /// <summary>
        /// 取得员工属性（删除位置信息）用于打印
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>DataView</returns>
        public DataView QueryWithMultiDept(string strWhere)
        {
            // Main employee list: v_employeex with custom and bank columns, the age and detailed
            // service columns, and department columns taken from the organisation levels. On a
            // conversion error it warns and retries; other errors are reported and null is
            // returned.
            DataView dv = null;
            DataView orglevelview = null;

            try
            {
                // {0} is replaced below by the department columns, so the select list changes with
                // the number of organisation levels.
                string strSql = "SELECT a.employeeid, {0} a.employeeno,a.employeename,a.employeetype,a.sex,a.idcardno,a.tempidcardno,c.accountno, a.birthday,a.年龄,a.people,a.marriage,a.politics,a.birthplace,a.lastschool,a.major,a.degree,a.pictureid,a.deptid,a.positionname,a.title,a.positiontype,a.startdate,a.servicelength,a.详细工龄,a.mobile,a.telephone,a.email,a.contactaddress,a.address,a.othercontact,a.templength,b.*,a.status,a.description FROM v_employeex a LEFT OUTER JOIN t_customercolumn b ON  a.employeeid = b.empid  LEFT OUTER JOIN t_bankaccount c ON a.employeeid = c.employeeid";

                // A null or empty result selects a single deptname column instead of the level
                // columns.
                orglevelview = _orglevelbi.QueryByCondition(null);

                if (orglevelview == null || orglevelview.Count == 0)
                {
                    // The trailing comma is part of the replacement because {0} sits directly
                    // before a.employeeno.
                    strSql = strSql.Replace("{0}", "a.deptname as 部门名称,");
                }
                else
                {
                    string strdepticolumns = "";
                    for (int i = 0; i < orglevelview.Count; i++)
                    {
                        // Two level rows whose column 1 values are L1 and L2 give "a.parent1name
                        // as L1,a.parent2name as L2,"; the level names become column names in the
                        // result.
                        strdepticolumns = strdepticolumns + "a.parent" + (i + 1) + "name as " + orglevelview[i][1].ToString() + ",";
                    }

                    strSql = strSql.Replace("{0}", strdepticolumns);
                }

                if (strWhere != null && strWhere.Length > 0)
                {
                    // A subquery's own column (select employeeid from t_bed) is left as it is: as
                    // a.employeeid it would name the outer row, and "not in" would match nobody.
                    strWhere = System.Text.RegularExpressions.Regex.Replace(strWhere, @"(?<!select\s+)employeeid", "a.employeeid");
                    strSql = strSql + " WHERE " + strWhere;
                }

                // employeeno is the last sort key, so rows that tie on ordernumber and oid still
                // come out in a fixed order.
                strSql += " order by ordernumber,oid,employeeno";

                // The table name passed here is only the name of the in-memory DataTable, not a
                // database object.
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_employeewithmultidept");

                // b.* puts empid into the result, and it repeats employeeid, so it is removed.
                if (dv.Table.Columns["empid"]!=null)
                    dv.Table.Columns.Remove("empid");

                // Every captioned column is named in the select list, so a missing column here
                // would throw and land in the catch below.
                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    dv.Table.Columns["employeetype"].Caption = "员工类型";
                    dv.Table.Columns["sex"].Caption = "性别";
                    dv.Table.Columns["idcardno"].Caption = "身份证号码";
                    dv.Table.Columns["tempidcardno"].Caption = "暂证号";
                    dv.Table.Columns["birthday"].Caption = "出生年月";
                    dv.Table.Columns["people"].Caption = "民族";
                    dv.Table.Columns["marriage"].Caption = "婚姻状况";
                    dv.Table.Columns["politics"].Caption = "政治面貌";
                    dv.Table.Columns["birthplace"].Caption = "籍贯";
                    dv.Table.Columns["lastschool"].Caption = "毕业院校";
                    dv.Table.Columns["major"].Caption = "专业";
                    dv.Table.Columns["degree"].Caption = "最高学历";
                    dv.Table.Columns["pictureid"].Caption = "照片编号";
                    dv.Table.Columns["deptid"].Caption = "部门编号";
                    dv.Table.Columns["positionname"].Caption = "职务";
                    dv.Table.Columns["title"].Caption = "职称";
                    dv.Table.Columns["positiontype"].Caption = "工种";
                    dv.Table.Columns["startdate"].Caption = "入司日期";
                    dv.Table.Columns["servicelength"].Caption = "工龄";
                    dv.Table.Columns["mobile"].Caption = "手机";
                    dv.Table.Columns["telephone"].Caption = "电话";
                    dv.Table.Columns["email"].Caption = "电子邮箱";
                    dv.Table.Columns["contactaddress"].Caption = "联系住址";
                    dv.Table.Columns["address"].Caption = "家庭住址";
                    dv.Table.Columns["othercontact"].Caption = "其他联系";
                    dv.Table.Columns["description"].Caption = "备注";
                    dv.Table.Columns["templength"].Caption = "暂住证有效期";
                    dv.Table.Columns["accountno"].Caption = "账号";
                    dv.Table.Columns["status"].Caption = "员工状态";
                }
            }
            catch (Exception e)
            {
                // Only an error message that contains "转换" after its first character is taken as
                // the date-format case; any other message is passed to ProcessException and dv
                // stays null.
                if (e.Message.IndexOf("转换") > 0)
                {
                    ProcessException("警告", "出生日期当中可能存在错误格式！");
                    //assume that this is caused by convert birthday to datetime wrongly
                    try
                    {
                        // Rebuilds the query with the same column list, using the organisation
                        // levels read before the failure; if the levels were not read the
                        // department name column is used.
                        string strSql = "SELECT a.employeeid, {0} a.employeeno,a.employeename,a.employeetype,a.sex,a.idcardno,a.tempidcardno,c.accountno, a.birthday,a.年龄,a.people,a.marriage,a.politics,a.birthplace,a.lastschool,a.major,a.degree,a.pictureid,a.deptid,a.positionname,a.title,a.positiontype,a.startdate,a.servicelength,a.详细工龄,a.mobile,a.telephone,a.email,a.contactaddress,a.address,a.othercontact,a.templength,b.*,a.status,a.description FROM v_employeex a LEFT OUTER JOIN t_customercolumn b ON  a.employeeid = b.empid  LEFT OUTER JOIN t_bankaccount c ON a.employeeid = c.employeeid";

                        if (orglevelview == null || orglevelview.Count == 0)
                        {
                            strSql = strSql.Replace("{0}", "a.deptname as 部门名称,");
                        }
                        else
                        {
                            string strdepticolumns = "";
                            for (int i = 0; i < orglevelview.Count; i++)
                            {
                                strdepticolumns = strdepticolumns + "a.parent" + (i + 1) + "name as " + orglevelview[i][1].ToString() + ",";
                            }

                            strSql = strSql.Replace("{0}", strdepticolumns);
                        }

                        if (strWhere != null && strWhere.Length > 0)
                        {
                            strWhere = strWhere.Replace("employeeid", "a.employeeid");
                            strSql = strSql + " WHERE " + strWhere;
                        }

                        strSql += " order by ordernumber,oid,employeeno";

                        dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_employeewithmultidept");
                        if (dv.Table.Columns["empid"] != null)
                            dv.Table.Columns.Remove("empid");
                        if (IsShowChineseColumnName)
                        {
                            dv.Table.Columns["employeeid"].Caption = "员工编号";
                            dv.Table.Columns["employeeno"].Caption = "员工工号";
                            dv.Table.Columns["employeename"].Caption = "员工姓名";
                            dv.Table.Columns["employeetype"].Caption = "员工类型";
                            dv.Table.Columns["sex"].Caption = "性别";
                            dv.Table.Columns["idcardno"].Caption = "身份证号码";
                            dv.Table.Columns["tempidcardno"].Caption = "暂证号";
                            dv.Table.Columns["birthday"].Caption = "出生年月";
                            dv.Table.Columns["people"].Caption = "民族";
                            dv.Table.Columns["marriage"].Caption = "婚姻状况";
                            dv.Table.Columns["politics"].Caption = "政治面貌";
                            dv.Table.Columns["birthplace"].Caption = "籍贯";
                            dv.Table.Columns["lastschool"].Caption = "毕业院校";
                            dv.Table.Columns["major"].Caption = "专业";
                            dv.Table.Columns["degree"].Caption = "最高学历";
                            dv.Table.Columns["pictureid"].Caption = "照片编号";
                            dv.Table.Columns["deptid"].Caption = "部门编号";
                            dv.Table.Columns["positionname"].Caption = "职务";
                            dv.Table.Columns["title"].Caption = "职称";
                            dv.Table.Columns["positiontype"].Caption = "工种";
                            dv.Table.Columns["startdate"].Caption = "入司日期";
                            dv.Table.Columns["servicelength"].Caption = "工龄";
                            dv.Table.Columns["mobile"].Caption = "手机";
                            dv.Table.Columns["telephone"].Caption = "电话";
                            dv.Table.Columns["email"].Caption = "电子邮箱";
                            dv.Table.Columns["contactaddress"].Caption = "联系住址";
                            dv.Table.Columns["address"].Caption = "家庭住址";
                            dv.Table.Columns["othercontact"].Caption = "其他联系";
                            dv.Table.Columns["description"].Caption = "备注";
                            dv.Table.Columns["templength"].Caption = "暂住证有效期";
                            dv.Table.Columns["accountno"].Caption = "账号";
                            dv.Table.Columns["status"].Caption = "员工状态";
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                    ProcessException("检索数据集失败", e.Message);
                    
            }

            // Null when the first query failed with a non-conversion error, or when the retry
            // threw before its query returned.
            return dv;
        }

        /// <summary>
        /// 取得员工属性（删除个人信息）用于打印
        /// </summary>
        /// <returns>DataView</returns>
        public DataView QuerySimpleByCondition(string strWhere)
        {
            // Short employee list without personal details, from v_employee, with the department
            // id and one column per organisation level. Returns null on failure.
            DataView dv = null;
            DataView orglevelview = null;

            try
            {
                // The query has no table alias, so the caller's condition is appended unchanged,
                // unlike the aliased queries.
                string strSql = "SELECT employeeid,deptid, {0} employeeno,employeename,employeetype,sex,idcardno,status FROM v_employee";

                orglevelview = _orglevelbi.QueryByCondition(null);

                if (orglevelview == null || orglevelview.Count == 0)
                {
                    strSql = strSql.Replace("{0}", "deptname as 部门名称,");
                }
                else
                {
                    string strdepticolumns = "";
                    for (int i = 0; i < orglevelview.Count; i++)
                    {
                        // Same alias scheme as QueryWithMultiDept but without the a. prefix, since
                        // this query uses a single view.
                        strdepticolumns = strdepticolumns + "parent" + (i + 1) + "name as " + orglevelview[i][1].ToString() + ",";
                    }

                    strSql = strSql.Replace("{0}", strdepticolumns);
                }

                if (strWhere != null && strWhere.Length > 0)
                {
                    // Appended as given; a condition is not rewritten here.
                    strSql = strSql + " WHERE " + strWhere;
                }

                strSql += " order by ordernumber,oid,employeeno";

                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_simpleemployeewithmultidept");

                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["deptid"].Caption = "部门编号";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    dv.Table.Columns["employeetype"].Caption = "员工类型";
                    dv.Table.Columns["sex"].Caption = "性别";
                    dv.Table.Columns["idcardno"].Caption = "身份证号码";
                    dv.Table.Columns["status"].Caption = "员工状态";
                }
            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败", e.Message);
            }

            return dv;
        }


        /// <summary>
        /// Short list over v_employeeall with the stored deptname and no organisation-level
        /// columns; the caller's condition is appended unchanged.
        /// </summary>
        public DataView QueryAllSimpleByCondition(string strWhere)
        {
            DataView dv = null;
            try
            {
                // Selecting deptname directly keeps the column set the same whatever the
                // organisation levels are.
                string strSql = "SELECT employeeid,deptid, deptname, employeeno,employeename,employeetype,sex,idcardno,status FROM v_employeeall";



                if (strWhere != null && strWhere.Length > 0)
                {
                    strSql = strSql + " WHERE " + strWhere;
                }

                strSql += " order by ordernumber,oid,employeeno";

                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_simpleemployeewithmultidept");

                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["deptid"].Caption = "部门编号";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    dv.Table.Columns["employeetype"].Caption = "员工类型";
                    dv.Table.Columns["sex"].Caption = "性别";
                    dv.Table.Columns["idcardno"].Caption = "身份证号码";
                    dv.Table.Columns["status"].Caption = "员工状态";
                    dv.Table.Columns["deptname"].Caption = "部门名称";
                }
            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败", e.Message);
            }

            return dv;
        }
        /// <summary>
        /// for home
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataView QueryTop100WithMultiDept(string strWhere)
        {
            // Home-page variant of QueryWithMultiDept that caps the result at 100 rows. Any
            // failure, not only a conversion error, triggers a warning and a reduced retry.
            DataView dv = null;
            DataView orglevelview = null;

            try
            {
                string strSql = "SELECT a.employeeid, {0} a.employeeno,a.employeename,a.employeetype,a.sex,a.idcardno,a.tempidcardno,c.accountno, a.birthday,a.年龄,a.people,a.marriage,a.politics,a.birthplace,a.lastschool,a.major,a.degree,a.pictureid,a.deptid,a.positionname,a.title,a.positiontype,a.startdate,a.servicelength,a.详细工龄,a.mobile,a.telephone,a.email,a.contactaddress,a.address,a.othercontact,a.templength,b.*,a.status,a.description FROM v_employeex a LEFT OUTER JOIN t_customercolumn b ON  a.employeeid = b.empid  LEFT OUTER JOIN t_bankaccount c ON a.employeeid = c.employeeid";

                orglevelview = _orglevelbi.QueryByCondition(null);

                if (orglevelview == null || orglevelview.Count == 0)
                {
                    strSql = strSql.Replace("{0}", "a.deptname as 部门名称,");
                }
                else
                {
                    string strdepticolumns = "";
                    for (int i = 0; i < orglevelview.Count; i++)
                    {
                        strdepticolumns = strdepticolumns + "a.parent" + (i + 1) + "name as " + orglevelview[i][1].ToString() + ",";
                    }

                    strSql = strSql.Replace("{0}", strdepticolumns);
                }

                if (strWhere != null && strWhere.Length > 0)
                {
                    strWhere = strWhere.Replace("employeeid", "a.employeeid");
                    strSql = strSql + " WHERE " + strWhere;
                }

                // limit 100 is applied after the ORDER BY, so the rows returned are the first 100
                // in ordernumber, oid, employeeno order.
                strSql += " order by ordernumber,oid,employeeno limit 100";

                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_employeewithmultidept");

                if (dv.Table.Columns["empid"] != null)
                    dv.Table.Columns.Remove("empid");

                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    dv.Table.Columns["employeetype"].Caption = "员工类型";
                    dv.Table.Columns["sex"].Caption = "性别";
                    dv.Table.Columns["idcardno"].Caption = "身份证号码";
                    dv.Table.Columns["tempidcardno"].Caption = "暂证号";
                    dv.Table.Columns["birthday"].Caption = "出生年月";
                    dv.Table.Columns["people"].Caption = "民族";
                    dv.Table.Columns["marriage"].Caption = "婚姻状况";
                    dv.Table.Columns["politics"].Caption = "政治面貌";
                    dv.Table.Columns["birthplace"].Caption = "籍贯";
                    dv.Table.Columns["lastschool"].Caption = "毕业院校";
                    dv.Table.Columns["major"].Caption = "专业";
                    dv.Table.Columns["degree"].Caption = "最高学历";
                    dv.Table.Columns["pictureid"].Caption = "照片编号";
                    dv.Table.Columns["deptid"].Caption = "部门编号";
                    dv.Table.Columns["positionname"].Caption = "职务";
                    dv.Table.Columns["title"].Caption = "职称";
                    dv.Table.Columns["positiontype"].Caption = "工种";
                    dv.Table.Columns["startdate"].Caption = "入司日期";
                    dv.Table.Columns["servicelength"].Caption = "工龄";
                    dv.Table.Columns["mobile"].Caption = "手机";
                    dv.Table.Columns["telephone"].Caption = "电话";
                    dv.Table.Columns["email"].Caption = "电子邮箱";
                    dv.Table.Columns["contactaddress"].Caption = "联系住址";
                    dv.Table.Columns["address"].Caption = "家庭住址";
                    dv.Table.Columns["othercontact"].Caption = "其他联系";
                    dv.Table.Columns["description"].Caption = "备注";
                    dv.Table.Columns["templength"].Caption = "暂住证有效期";
                    dv.Table.Columns["accountno"].Caption = "账号";
                    dv.Table.Columns["status"].Caption = "员工状态";
                }
            }
            catch (Exception e)
            {
                // Any error is reported as a possible birthday format problem before the retry,
                // whatever its cause.
                ProcessException("警告", "发现异常，可能是生日格式错误！");
                try
                {
                    // The retry reads v_employee and leaves out the 年龄 and 详细工龄 columns, the
                    // computed columns tried first; the caption list never names them, so it works
                    // for both queries.
                    string strSql = "SELECT a.employeeid, {0} a.employeeno,a.employeename,a.employeetype,a.sex,a.idcardno,a.tempidcardno,c.accountno, a.birthday,a.people,a.marriage,a.politics,a.birthplace,a.lastschool,a.major,a.degree,a.pictureid,a.deptid,a.positionname,a.title,a.positiontype,a.startdate,a.servicelength,a.mobile,a.telephone,a.email,a.contactaddress,a.address,a.othercontact,a.templength,b.*,a.status,a.description FROM v_employee a LEFT OUTER JOIN t_customercolumn b ON  a.employeeid = b.empid  LEFT OUTER JOIN t_bankaccount c ON a.employeeid = c.employeeid";

                    if (orglevelview == null || orglevelview.Count == 0)
                    {
                        strSql = strSql.Replace("{0}", "a.deptname as 部门名称,");
                    }
                    else
                    {
                        string strdepticolumns = "";
                        for (int i = 0; i < orglevelview.Count; i++)
                        {
                            strdepticolumns = strdepticolumns + "a.parent" + (i + 1) + "name as " + orglevelview[i][1].ToString() + ",";
                        }

                        strSql = strSql.Replace("{0}", strdepticolumns);
                    }

                    if (strWhere != null && strWhere.Length > 0)
                    {
                        strWhere = strWhere.Replace("employeeid", "a.employeeid");
                        strSql = strSql + " WHERE " + strWhere;
                    }

                    strSql += " order by ordernumber,oid,employeeno limit 100";

                    dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_employeewithmultidept");

                    if (dv.Table.Columns["empid"] != null)
                        dv.Table.Columns.Remove("empid");

                    if (IsShowChineseColumnName)
                    {
                        dv.Table.Columns["employeeid"].Caption = "员工编号";
                        dv.Table.Columns["employeeno"].Caption = "员工工号";
                        dv.Table.Columns["employeename"].Caption = "员工姓名";
                        dv.Table.Columns["employeetype"].Caption = "员工类型";
                        dv.Table.Columns["sex"].Caption = "性别";
                        dv.Table.Columns["idcardno"].Caption = "身份证号码";
                        dv.Table.Columns["tempidcardno"].Caption = "暂证号";
                        dv.Table.Columns["birthday"].Caption = "出生年月";
                        dv.Table.Columns["people"].Caption = "民族";
                        dv.Table.Columns["marriage"].Caption = "婚姻状况";
                        dv.Table.Columns["politics"].Caption = "政治面貌";
                        dv.Table.Columns["birthplace"].Caption = "籍贯";
                        dv.Table.Columns["lastschool"].Caption = "毕业院校";
                        dv.Table.Columns["major"].Caption = "专业";
                        dv.Table.Columns["degree"].Caption = "最高学历";
                        dv.Table.Columns["pictureid"].Caption = "照片编号";
                        dv.Table.Columns["deptid"].Caption = "部门编号";
                        dv.Table.Columns["positionname"].Caption = "职务";
                        dv.Table.Columns["title"].Caption = "职称";
                        dv.Table.Columns["positiontype"].Caption = "工种";
                        dv.Table.Columns["startdate"].Caption = "入司日期";
                        dv.Table.Columns["servicelength"].Caption = "工龄";
                        dv.Table.Columns["mobile"].Caption = "手机";
                        dv.Table.Columns["telephone"].Caption = "电话";
                        dv.Table.Columns["email"].Caption = "电子邮箱";
                        dv.Table.Columns["contactaddress"].Caption = "联系住址";
                        dv.Table.Columns["address"].Caption = "家庭住址";
                        dv.Table.Columns["othercontact"].Caption = "其他联系";
                        dv.Table.Columns["description"].Caption = "备注";
                        dv.Table.Columns["templength"].Caption = "暂住证有效期";
                        dv.Table.Columns["accountno"].Caption = "账号";
                        dv.Table.Columns["status"].Caption = "员工状态";
                    }
                }
                catch (Exception ee)
                {
                    // Only a failure of the retry is reported with its real message; dv is then
                    // null unless the query had already returned.
                    ProcessException("检索数据集失败", ee.Message);
                }
            }

            return dv;
        }

        /// <summary>
        /// 取得员工属性（删除个人信息）用于打印
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>DataView</returns>
        public DataView QueryEmployeePosition(string strWhere)
        {
            // Position and pay view: employee number and name, position, 岗级, 薪级, base and position
            // pay and their factors, with the same department columns as the other lists. Returns
            // null on failure.
            DataView dv = null;

            try
            {
                // No b columns are selected; the join to t_customercolumn only lets the caller's
                // condition refer to custom columns.
                string strSql = "SELECT a.employeeid, {0} a.employeeno,a.employeename,a.positionname,a.岗级,a.薪级,a.basesalary,a.basesalaryfactor,a.positionpay,a.positionpayfactor FROM v_employeeposition a LEFT OUTER JOIN t_customercolumn b ON  a.employeeid = b.empid";
                DataView orglevelview = _orglevelbi.QueryByCondition(null);

                if (orglevelview == null || orglevelview.Count == 0)
                {
                    strSql = strSql.Replace("{0}", "a.deptname as 部门名称,");
                }
                else
                {
                    string strdepticolumns = "";
                    for (int i = 0; i < orglevelview.Count; i++)
                    {
                        strdepticolumns = strdepticolumns + "a.parent" + (i + 1) + "name as " + orglevelview[i][1].ToString() + ",";
                    }

                    strSql = strSql.Replace("{0}", strdepticolumns);
                }

                if (strWhere != null && strWhere.Length > 0)
                {
                    strSql = strSql + " WHERE " + strWhere;
                }

                strSql += " order by ordernumber,oid,employeeno";

                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_employeeposition");

                if (dv.Table.Columns["empid"] != null)
                    dv.Table.Columns.Remove("empid");

                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    dv.Table.Columns["positionname"].Caption = "职务";
                    dv.Table.Columns["basesalary"].Caption = "基本工资";
                    dv.Table.Columns["basesalaryfactor"].Caption = "效益系数";
                    dv.Table.Columns["positionpay"].Caption = "职务工资";
                    dv.Table.Columns["positionpayfactor"].Caption = "职务工资系数";
                }
            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败", e.Message);
            }

            return dv;
        }

        /// <summary>
        /// Returns the 岗级 value of the first row found for the employee as text, or null when no
        /// row is found or the query fails.
        /// </summary>
        public string GetPositionLevelByEmployeeID(string employeeid)
        {

            try
            {
                string strSql = "select 岗级 from v_employeeposition where employeeid='" + ToSqlValue(employeeid) + "'";
                object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
                // The select list has one column, so a record of any other length is treated as
                // not found.
                if (obj != null && obj.Length == 1)
                {
                    return obj[0].ToString();
                }
            }
            catch (Exception e)
            {
                ProcessException("获取员工岗级失败", e.Message);
            }
            return null;
        }

        /// <summary>
        /// 员工离职
        /// </summary>
        /// <param name="isClearNo">离职后工号是否清除</param>
        /// <param name="StrDate">离职日期</param>
        /// <param name="leavetype">离职类型</param>
        /// <param name="desc">备注说明</param>
        /// <returns>是否离职成功</returns>
        public bool Dismiss(bool isClearNo, string StrDate, string leavetype, string desc)
        {
            // Marks the loaded employee as departed. Pending returns and unfinished training
            // service block the dismissal; otherwise the employee row is updated, alert reminders
            // naming the employee are deleted and a transfer record is written. Returns false on a
            // failed check, a failed Retrieve, a failed Update or an exception.
            try
            {
                //检查该员工是否还有与之关联的需要归还的物品领用信息
                bool ret = false;
                // Every later step reads the employee's stored fields, so nothing happens unless
                // Retrieve succeeds.
                if (Retrieve())
                {
                    LodgingBI lodgingBI = ABusinessFactory.BusinessFactory.LodgingBI;
                    DataView dv = lodgingBI.LodgingDataView;
                    BorrowDetailBI borrowdetailBI = ABusinessFactory.BusinessFactory.BorrowDetailBI;
                    // All borrow details are loaded and filtered in memory with DataTable.Select,
                    // not in SQL.
                    dv = borrowdetailBI.QueryByCondition(null);
                    if (dv != null && dv.Count > 0)
                    {
                        // A row blocks the dismissal when it belongs to this employee, is marked
                        // as needing return ('是') and has an empty or null return mark.
                        string strwhere = "employeeid='" + EMPLOYEEID + "' and needreturn='是' and (hasreturn='' or hasreturn is null)";
                        if (dv.Table.Select(strwhere).Length > 0)
                        {
                            ProcessException("离职失败", "此员工还有与之关联的需要归还的物品领用信息，请检查物品领用信息！");
                            return ret ;
                        }
                    }
                    //检查该员工是否有没到期的服务期培训记录
                    TrainingBI trainbi = ABusinessFactory.BusinessFactory.TrainingBI;
                    // The dismissal date is passed so that the training check can compare it with
                    // each record's service term; any row returned blocks the dismissal.
                    dv = trainbi.QueryUnserveredTraining(StrDate, EMPLOYEEID);
                    if (dv != null && dv.Count > 0)
                    {
                        ProcessException("离职失败", "此员工还有没到服务期限的培训记录，请检查培训信息！");
                        return ret;
                    }

                    // Kept before STATUS is overwritten, because the transfer record below needs
                    // the status the employee had before leaving.
                    string oldStatus = STATUS;
                    STATUS = "离职";
                    OUTDATE = StrDate;
                    LEAVECAUSE = desc;
                    LEAVETYPE = leavetype;
                    // The IndexOf test stops the suffix being added twice when an already departed
                    // employee is dismissed again; Insert and GetNewEmployeeNo look for this exact
                    // suffix.
                    if (isClearNo && EMPLOYEENO != null && EMPLOYEENO.Length > 0 && EMPLOYEENO.IndexOf("(离职)")<0)
                        EMPLOYEENO += "(离职)";
                    // Update runs the headcount cap and quota checks too; if it fails, no reminder
                    // or transfer record is touched.
                    if (!Update())
                    {
                        return ret;
                    }

                    ReminderBI reminderBI = ABusinessFactory.BusinessFactory.ReminderBI;
                    // Deletes alert reminders whose name contains the employee's name anywhere,
                    // not reminders matched by employee id.
                    reminderBI.DeleteByCondition("isalert='是' and remindername like '%" + ToSqlValue(EMPLOYEENAME) + "%'");

                    // Both department ids are set to the current one, since a dismissal does not
                    // move the employee.
                    TransferBI transferBI = ABusinessFactory.BusinessFactory.TransferBI;
                    transferBI.DESCRIPTION = desc;
                    transferBI.EMPLOYEEID = EMPLOYEEID;
                    transferBI.NEWEMPLOYEESTATUS = "离职";
                    transferBI.OLDEMPLOYEESTATUS = oldStatus;
                    transferBI.TRANSFERDATE = StrDate;
                    transferBI.TRANSFERTYPE = "离职";
                    transferBI.OLDDEPTID = DEPTID;
                    transferBI.NEWDEPTID = DEPTID;
                    // The previous transfer date is read before Insert, so it does not pick up the
                    // record being written.
                    transferBI.LASTTRANSFERDATE = transferBI.GetLastTransferDate(EMPLOYEEID);

                    // The result of the transfer insert is not checked; the method returns true
                    // once the employee row is saved.
                    transferBI.Insert();
                    return true;
                }
                return ret;
            }
            catch (Exception ce)
            {
                ProcessException("离职失败", ce.Message);
                return false;
            }
        }

        /// <summary>
        /// 清空照片
        /// </summary>
        public void ClearPicture()
        {
            try
            {
                // Clears the photo link and then deletes the document. Nothing happens when
                // PICTUREID is null or empty.
                string docuid = PICTUREID;
                if (docuid!=null&&docuid.Length > 0)
                {
                    // The id is copied into docuid first because the property is cleared before
                    // the document is deleted.
                    PICTUREID = "";
                    Update();
                    DocumentBO bo = new DocumentBO();
                    bo.DOCUMENTID = docuid;
                    // The document is deleted whether or not the Update above succeeded.
                    bo.Delete();
                }
            }
            catch (Exception ce)
            {
                ProcessException("清空照片出错", ce.Message);
            }
        }

        /// <summary>
        /// 照片(多个文件)上传
        /// </summary>
        /// <param name="strFile">文件路径</param>
        /// <returns></returns>
        public bool UpdatePicture(string strFile)
        {
            // Stores the file as the employee's photo: overwrites the linked document if there is
            // one, otherwise creates a document and links it. Requires a file path and a non-empty
            // EMPLOYEEID; otherwise returns false without any change.
            bool ret = false;
            if (strFile != null && EMPLOYEEID != null && EMPLOYEEID.Length > 0)
            {
                DocumentBO dbo = new DocumentBO();
                // Errors raised by the document object are passed on through this object's
                // ProcessException.
                dbo.FireBusinessError += new BusinessErrorEventHandler(dbo_FireBusinessError);
                if (PICTUREID != null && PICTUREID.Length > 0)
                {
                    // The existing document keeps its id and metadata; only its content is
                    // replaced from the file.
                    dbo.DOCUMENTID = PICTUREID;
                    ret = dbo.UpdateFromFile(strFile);
                    //如果文件连接失败
                    if (!ret)
                    {
                        // A failed upload removes the link so the employee no longer points at a
                        // document that could not be refreshed; the method still returns false.
                        PICTUREID = "";
                        Update();
                    }
                }
                else
                {
                    // A new photo document gets a name built from the employee name, the type
                    // "照片", today's date as both change and create date, and ISCOPIED "1".
                    dbo.DOCUMENTNAME = EMPLOYEENAME + "工作照";
                    dbo.DOCUMENTTYPE = "照片";
                    dbo.CHANGEDATE = System.DateTime.Now.ToString("yyyy-MM-dd");
                    dbo.CREATEDATE = dbo.CHANGEDATE;
                    dbo.EMPLOYEEID = EMPLOYEEID;
                    dbo.ISCOPIED = "1";
                    // Only the part after the last backslash is stored as the file name:
                    // "C:\photos\a.jpg" gives "a.jpg", and a path without a backslash is kept
                    // whole.
                    int i = strFile.LastIndexOf('\\');
                    if (i == -1)
                    {
                        dbo.FILENAME = strFile;
                    }
                    else
                    {
                        dbo.FILENAME = strFile.Substring(i + 1);
                    }

                    // The document row is inserted first so that it has a DOCUMENTID for the
                    // upload and the link.
                    if (dbo.Insert())
                    {
                        if(dbo.UpdateFromFile(strFile))
                        {
                            PICTUREID = dbo.DOCUMENTID;
                        }
                        // The employee is saved even when the upload failed, in which case
                        // PICTUREID keeps its old value; the result of this Update is what the
                        // method returns.
                        ret = Update();
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Creates or adjusts the yearly birthday reminder that the user sees for the loaded
        /// employee. An existing reminder only has its lunar flag changed; otherwise a new one is
        /// built from BIRTHDAY. Returns false when EMPLOYEEID is empty, BIRTHDAY cannot be parsed
        /// or the insert fails.
        /// </summary>
        public bool SetBirthdayAlert(string userid, bool isLunarDate)
        {
            if (EMPLOYEEID != null && EMPLOYEEID.Length > 0)
            {
                // An existing reminder keeps its dates; only islunardate is rewritten, so its date
                // is not recomputed when the calendar type changes.
                if (IsBirthdayAlert(userid))
                {
                    ReminderBO bo1 = new ReminderBO();
                    string strWhere = "remindertype='员工生日提醒' AND associatedid='" + ToSqlValue(EMPLOYEEID) + "' AND userid='" + ToSqlValue(userid) + "'";
                    string updatesql = "update t_reminder set islunardate='"+(isLunarDate ? "是" : "否") + "' WHERE " + strWhere;
                    DBAccessFactory.GetDBAccess().ExecNonQuery(updatesql);
                    return true;
                }
                // Called before BIRTHDAY and EMPLOYEENAME are read; its result is not checked.
                Retrieve();

                 ReminderBO bo = new ReminderBO();
                try
                {
                    DateTime dtbirthday = System.DateTime.Parse(BIRTHDAY);
                    int year;
                    // A birthday whose month is the current month or later falls this year, an
                    // earlier month next year. In month 6, a March birthday goes to next year and
                    // a June birthday to this year, even if the day has already passed.
                    if (dtbirthday.Month >= System.DateTime.Now.Month)
                    {
                        year = System.DateTime.Now.Year;
                    }
                    else
                    {
                        year = System.DateTime.Now.Year + 1;
                    }
                    bo.ASSOCIATEDID = EMPLOYEEID;
                    if (isLunarDate)
                    {
                        // The birthday's month and day are combined with the chosen year into
                        // yyyy-MM-dd text; for a lunar birthday that text is converted to the
                        // solar date through DateChange before it is stored.
                        bo.REMINDERDATE = DateChange.GetCalendarDate(dtbirthday.ToString(year + "-MM-dd"), DateChange.转换方式.阴历转阳历);
                        bo.DESCRIPTION = "阴历日期：" + BIRTHDAY;
                        bo.REMINDERNAME = EMPLOYEENAME + "阴历生日";
                        bo.ISLUNARDATE = "是";
                    }
                    else
                    {
                        bo.REMINDERDATE = dtbirthday.ToString(year + "-MM-dd");
                        bo.DESCRIPTION = "阳历日期：" + BIRTHDAY;
                        bo.REMINDERNAME = EMPLOYEENAME + "阳历生日";
                        bo.ISLUNARDATE = "否";
                    }
                    bo.REMINDERTYPE = "员工生日提醒";
                    bo.REPEATTYPE = "每年";
                    // Parsing the stored reminder date makes both offsets below work the same for
                    // lunar and solar reminders.
                    DateTime dtreminder = DateTime.Parse(bo.REMINDERDATE);
                    bo.ENDDATE = dtreminder.AddDays(1).ToString("yyyy-MM-dd");
                    // The alert starts DefaultBirthdayAlertDay days before the reminder date, and
                    // the end date is the day after it; with a setting of 3 the alert opens three
                    // days early.
                    bo.ALERTDATE = dtreminder.AddDays(-ABusinessParams.BusinessParams.DefaultBirthdayAlertDay).ToString("yyyy-MM-dd");
                    bo.USERID = userid;
                    bo.ISALERT = "是";
                    // Returns the result of the reminder insert.
                    return bo.Insert();
                }
                catch (Exception bocxx)
                {
                    ProcessException("设置生日提醒失败", bocxx.Message);
                    return false;
                }
            }
            else
            {
                ProcessException("设置提醒失败", "员工编号不能为空！");
                return false;
            }


        }

        /// <summary>
        /// Deletes every birthday reminder that this user has for the employee and returns true
        /// even when none existed; only an empty EMPLOYEEID or a failed statement gives false.
        /// </summary>
        public bool CancelBirthdayAlert(string userid)
        {
            if (EMPLOYEEID != null && EMPLOYEEID.Length > 0)
            {
                try
                {
                    string strWhere = "remindertype='员工生日提醒' AND associatedid='" + ToSqlValue(EMPLOYEEID) + "' AND userid='" + ToSqlValue(userid) + "'";
                    string deletesql = "DELETE FROM t_reminder WHERE " + strWhere;
                    DBAccessFactory.GetDBAccess().ExecNonQuery(deletesql);
                    return true;
                }
                catch (Exception bocxx)
                {
                    ProcessException("取消提醒失败", bocxx.Message);
                    return false;
                }
            }
            else
            {
                ProcessException("取消提醒失败", "员工编号不能为空！");
                return false;
            }
        }

        /// <summary>
        /// True when the user has at least one birthday reminder for the loaded employee; an empty
        /// EMPLOYEEID is reported and gives false.
        /// </summary>
        public bool IsBirthdayAlert(string userid)
        {
            if (EMPLOYEEID != null && EMPLOYEEID.Length > 0)
            {
                ReminderBO bo = new ReminderBO();
                string strWhere = "remindertype='员工生日提醒' AND associatedid='" + ToSqlValue(EMPLOYEEID) + "' AND userid='" + ToSqlValue(userid) + "'";
                System.Data.DataView dv = bo.QueryByCondition(strWhere);
                if (dv != null && dv.Count > 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                ProcessException("获取生日提醒失败", "员工编号不能为空！");
                return false;
            }
        }

        /// <summary>
        /// Same lookup as IsBirthdayAlert with the extra condition islunardate='是', so a solar
        /// reminder gives false.
        /// </summary>
        public bool IsLunarBirthday(string userid)
        {
            if (EMPLOYEEID != null && EMPLOYEEID.Length > 0)
            {
                ReminderBO bo = new ReminderBO();
                string strWhere = "remindertype='员工生日提醒' AND associatedid='" + ToSqlValue(EMPLOYEEID) + "' AND userid='" + ToSqlValue(userid) + "' AND islunardate='是'";
                System.Data.DataView dv = bo.QueryByCondition(strWhere);
                if (dv != null && dv.Count > 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                ProcessException("获取生日提醒失败", "员工编号不能为空！");
                return false;
            }
        }

        /// <summary>
        /// Forwards document errors raised during UpdatePicture to this object's ProcessException.
        /// </summary>
        private void dbo_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            ProcessException(e.OperateInfo, e.ErrMsg);
        }

        /// <summary>
        /// True when no t_employee row has the work number, or when the only holder is the employee
        /// currently loaded. With EMPLOYEENO A1, checking A1 gives true, and checking an existing
        /// A2 gives false.
        /// </summary>
        public bool ChcekWorkNoOnly(string WorkNO)
        {
            try
            {
                string sqlcheck = "select count(*) from t_employee where employeeno='" + ToSqlValue(WorkNO) + "'";
                object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(sqlcheck);

                // A departed record stores the number with "(离职)" appended, so it does not match
                // the bare number and does not block it.
                if (Convert.ToInt16(obj[0]) > 0)
                {
                    if (EMPLOYEENO != WorkNO)
                        return false;
                    else
                        return true;
                }
                else
                    return true;
            }
            catch (Exception ec)
            {
                ProcessException("员工工号唯一性验证失败", ec.Message);
                return false;
            }
        }

        #region 软件选配需求:begin
        /// <summary>
        /// 取得某一部门的所有员工
        /// </summary>
        /// <param name="DeptId">部门编号</param>
        /// <returns>DataView</returns>
        public DataView QueryBYDept(string DeptId)
        {
            // Returns the employees of one department through QueryByCondition; a null or empty id
            // is reported and returns null.
            if (DeptId == null || DeptId.Length == 0)
            {
                ProcessException("取得部门员工失败", "部门编号不能为空！");
                return null;
            }
            string strWhere = "deptid='" + ToSqlValue(DeptId) + "'";
            // The deptid condition is not rewritten to a.deptid here, since QueryWithMultiDept
            // rewrites only employeeid.
            return QueryByCondition(strWhere);

        }

        /// <summary>
        /// 取得某一种状态的员工（在职与已离职）
        /// </summary>
        /// <param name="IsIncumbency">是否取得在职员工</param>
        /// <returns>DataView</returns>
        public DataView QueryBYState(bool IsIncumbency,string StrWhere)
        {
            // Filters on STATUS: current employees are those whose status is not '离职' or is null,
            // departed ones are exactly '离职'. An extra condition is joined with AND.
            try
            {
                string strWhere=string.Empty;

                // The explicit IS NULL test is needed because status<>'离职' is not true for a NULL
                // status, so employees without a status would drop out.
                if (IsIncumbency)
                    strWhere = "(status<>'离职' or status is null)";
                else
                    strWhere = "status='离职'";

                if (StrWhere != null && StrWhere.Length > 0)
                {
                    strWhere = strWhere + " and " + StrWhere;
                }

                // Goes through QueryByCondition and therefore QueryWithMultiDept, with its joins
                // and ordering.
                return QueryByCondition(strWhere);
            }
            catch (Exception e)
            {
                ProcessException("按状态返回员工出错", e.Message);
                return null;
            }
        }

        /// <summary>
        /// 复职
        /// </summary>
        /// <param name="deptid">部门编号</param>
        /// <param name="strDate">复职日期</param>
        /// <param name="desc">描述</param>
        /// <param name="bnewno">是否是新工号</param>
        /// <returns></returns>
        public bool Recover(string deptid, string strDate,string desc,bool bnewno)
        {
            // Brings a departed employee back: reloads the record, sets status "正式", moves to
            // deptid with start date strDate and clears OUTDATE, then either assigns a new work
            // number or restores the old one. A transfer record of type "复职" is written after a
            // successful Update.
            try
            {
                if (Retrieve())
                {
                    // Properties are changed only after Retrieve succeeds; if it fails the method
                    // returns false without changes.
                    STATUS = "正式";
                    string oldDeptId = DEPTID;
                    DEPTID = deptid;
                    OUTDATE = "";
                    // The old start date is saved into the transfer description before STARTDATE
                    // is overwritten.
                    desc = desc + "\n\r原入司日期：" + STARTDATE;
                    STARTDATE = strDate;
                    if (bnewno)
                    {
                        // The new number uses the prefix settings of the target department; with
                        // no prefix row the current number is kept as it is, suffix included.
                        DataView dv = GetDeptPrefix(deptid);
                        if (dv != null && dv.Count > 0)
                        {
                            string prefix = dv[0]["prefix"].ToString();

                            int curDigit = int.Parse(dv[0]["digit"].ToString());

                            // digit gives the padding width: prefix "A", digit 4 and a next number
                            // of 12 give "A0012". A digit value that int.Parse cannot read throws
                            // and is caught below.
                            EMPLOYEENO = prefix + GetNewEmployeeNo(prefix).ToString(new string('0', curDigit));
                        }

                    }
                    else
                    {
                        if (EMPLOYEENO.Length>0)
                        {
                            // Cuts from the first '(' to remove a suffix such as "(离职)":
                            // "A001(离职)" becomes "A001". A '(' at position 0 is not cut.
                            int index=EMPLOYEENO.IndexOf('(');
                            if (index > 0)
                            {
                                EMPLOYEENO = EMPLOYEENO.Substring(0, index);
                            }
                            // The restored number is refused when a current employee already holds
                            // it; the count runs over v_employeex.
                            if (GetCountByCondition("employeeno='" + ToSqlValue(EMPLOYEENO) + "'") > 0)
                            {
                                ProcessException("复职失败","现有员工中有工号为"+EMPLOYEENO+"的员工！");
                                return false;
                            }
                        }
                    }

                    // Update checks the headcount cap and the quota of the new department and
                    // position before the row is written.
                    if (Update())
                    {
                        TransferBI transferBI = ABusinessFactory.BusinessFactory.TransferBI;

                        transferBI.DESCRIPTION = desc;

                        transferBI.EMPLOYEEID = EMPLOYEEID;

                        transferBI.NEWEMPLOYEESTATUS = "正式";

                        transferBI.NEWDEPTID = deptid;

                        // The old status is always recorded as "离职", whatever STATUS was before
                        // Retrieve.
                        transferBI.OLDEMPLOYEESTATUS = "离职";

                        transferBI.OLDDEPTID = oldDeptId;

                        transferBI.TRANSFERDATE = strDate;

                        transferBI.TRANSFERTYPE = "复职";
                        transferBI.LASTTRANSFERDATE = transferBI.GetLastTransferDate(EMPLOYEEID);
                        transferBI.Insert();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                ProcessException("复职失败", e.Message);
                
            }
            return false;
        }
        
        /// <summary>
        /// 计算工龄
        /// </summary>
        /// <returns></returns>
        public bool ServiceLengthAccount()
        {
            // Recomputes servicelength for every employee in one UPDATE on v_employee, counting in
            // years or in months depending on the "是否工龄年" setting. Returns false when the
            // statement fails.
            bool ret = false;
            string strupdatesql = null;
            // Only the exact value "是" selects counting in years; any other or missing value
            // counts in months.
            if (_systemBI.QueryValueByName("是否工龄年") == "是")
            {
                string year = DateTime.Now.Year.ToString();
                // Counts calendar years inclusively from the text before the first '-' of
                // startdate: a start date whose year part is 10 below the current year gives 11.
                // An empty or null start date gives 0; there is no WHERE clause, so every row is
                // updated.
                strupdatesql = "update v_employee set {1}=(CASE WHEN (startdate = '' OR startdate IS NULL) THEN 0 ELSE ({2}-cast(LEFT(startdate, CHARINDEX('-', startdate) - 1) as int)+1) END)";
                strupdatesql = strupdatesql.Replace("{1}", "servicelength");
                strupdatesql = strupdatesql.Replace("{2}", year);

            }
            else
            {
                // Months between startdate and now, only for rows whose startdate is non-empty and
                // passes isdate; other rows keep their old value.
                strupdatesql = "update v_employee set {1}=timestampdiff(month,{0},getdate()) where {0} is not null and {0}<>'' and isdate({0})=1";
                strupdatesql = strupdatesql.Replace("{0}", "startdate");
                strupdatesql = strupdatesql.Replace("{1}", "servicelength");
            }
            try
            {
                DBAccessFactory.GetDBAccess().ExecNonQuery(strupdatesql);
                ret = true;
            }
            catch (Exception ee)
            {
                ProcessException("自动计算员工工龄失败", ee.Message);
            }

            return ret;
        }

       
        /// <summary>
        /// 员工身份证号码唯一性验证,增加,修改
        /// </summary>
        /// <returns></returns>
        public bool ChcekIdentityCardOnly(string WorkNO)
        {
            // Same test as ChcekWorkNoOnly applied to idcardno: true when the id card number is
            // unused or belongs only to the loaded employee.
            try
            {
                string sqlcheck = "select count(*) from t_employee where idcardno='" + ToSqlValue(WorkNO) + "'";
                object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(sqlcheck);

                if (Convert.ToInt16(obj[0]) > 0)
                {
                    if (IDCARDNO != WorkNO)
                        return false;
                    else
                        return true;
                }
                else
                    return true;
            }
            catch (Exception ec)
            {
                ProcessException("员工工号唯一性验证失败", ec.Message);
                return false;
            }
        }

        /// <summary>
        /// 设置暂住证到期提醒
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public bool SetCtayAlter(string userid)
        {
            // Adds a one-off reminder that the loaded employee's temporary residence permit
            // expires, for the given user. Returns true without changes when such a reminder
            // already exists.
            try
            {
                if (EMPLOYEEID == null || EMPLOYEEID.Length == 0)
                {
                    ProcessException("设置暂住证到期提醒失败", "员工编号不能为空");
                    return false;
                }

                //检查存在性
                if (IsCtayAlter(userid))//即已存在该提醒
                {
                    return true;
                }

                // Refreshes TEMPLENGTH and EMPLOYEENAME before they are read; the result is not
                // checked.
                Retrieve();

                ReminderBO bo = new ReminderBO();

                // An empty or unparsable TEMPLENGTH throws here and the catch below returns false.
                DateTime tmplength = DateTime.Parse(TEMPLENGTH);
                // The alert opens DefaultStayAlertDay days before expiry: with 30, it opens 30
                // days early. The end date is the day after expiry and REPEATTYPE "不重复" means it
                // does not repeat.
                DateTime alertdate = tmplength.AddDays(-ABusinessParams.BusinessParams.DefaultStayAlertDay);
                bo.ALERTDATE = alertdate.ToString("yyyy-MM-dd");
                bo.ASSOCIATEDID = EMPLOYEEID;
                bo.DESCRIPTION = EMPLOYEENAME + "暂住证到期提醒";
                bo.REMINDERDATE = tmplength.ToString("yyyy-MM-dd");
                bo.REMINDERNAME = EMPLOYEENAME + "暂住证到期提醒";
                bo.REMINDERTYPE = "暂住证到期提醒";
                bo.REPEATTYPE = "不重复";
                bo.ENDDATE = tmplength.AddDays(1).ToString("yyyy-MM-dd");
                bo.USERID = userid;
                bo.ISALERT = "是";
                return bo.Insert();
            }
            catch (Exception bocxx)
            {
                ProcessException("设置暂住证到期提醒失败", bocxx.Message);
                return false;
            }
        }

        /// <summary>
        /// True when the user already has a "暂住证到期提醒" reminder for the loaded employee; an empty
        /// EMPLOYEEID is reported and gives false.
        /// </summary>
        public bool IsCtayAlter(string userid)
        {
            try
            {
                if (EMPLOYEEID != null && EMPLOYEEID.Length > 0)
                {
                    ReminderBO bo = new ReminderBO();
                    string strWhere = "remindertype='暂住证到期提醒' AND associatedid='" + ToSqlValue(EMPLOYEEID) + "' AND userid='" + ToSqlValue(userid) + "'";
                    System.Data.DataView dv = bo.QueryByCondition(strWhere);
                    if (dv != null && dv.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    ProcessException("获取暂住证到期提醒", "员工编号不能为空！");
                    return false;
                }
            }
            catch (Exception bocxx)
            {
                ProcessException("设置暂住证到期提醒失败", bocxx.Message);
                return false;
            }
        }

        /// <summary>
        /// 设置婚育证到期提醒
        /// </summary>
        /// <param name="Date">提醒日期</param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public bool SetMarryAlter(string Date, string userid)
        {
            // Adds a one-off "婚育证到期提醒" reminder for the expiry date passed in, using the same
            // alert offset as the residence permit reminder. Returns true without changes when
            // such a reminder already exists.
            try
            {
                if (EMPLOYEEID == null || EMPLOYEEID.Length == 0)
                {
                    ProcessException("设置婚育证到期提醒失败", "员工编号不能为空");
                    return false;
                }

                //检查存在性
                if (IsMarryAlter(userid))//即已存在该提醒
                {
                    return true;
                }

                Retrieve();

                ReminderBO bo = new ReminderBO();

                // The date comes from the caller, not from a stored field; Retrieve above only
                // refreshes EMPLOYEENAME for the reminder text.
                DateTime tmplength = DateTime.Parse(Date);
                DateTime alertdate = tmplength.AddDays(-ABusinessParams.BusinessParams.DefaultStayAlertDay);
                bo.ALERTDATE = alertdate.ToString("yyyy-MM-dd");
                bo.ASSOCIATEDID = EMPLOYEEID;
                bo.DESCRIPTION = EMPLOYEENAME + "婚育证到期提醒";
                bo.REMINDERDATE = tmplength.ToString("yyyy-MM-dd");
                bo.REMINDERNAME = EMPLOYEENAME + "婚育证到期提醒";
                bo.REMINDERTYPE = "婚育证到期提醒";
                bo.REPEATTYPE = "不重复";
                bo.ENDDATE = tmplength.AddDays(1).ToString("yyyy-MM-dd");
                bo.USERID = userid;
                bo.ISALERT = "是";
                return bo.Insert();
            }
            catch (Exception bocxx)
            {
                ProcessException("设置婚育证到期提醒失败", bocxx.Message);
                return false;
            }
        }

        /// <summary>
        /// True when the user already has a "婚育证到期提醒" reminder for the loaded employee.
        /// </summary>
        public bool IsMarryAlter(string userid)
        {
            try
            {
                if (EMPLOYEEID != null && EMPLOYEEID.Length > 0)
                {
                    ReminderBO bo = new ReminderBO();
                    string strWhere = "remindertype='婚育证到期提醒' AND associatedid='" + ToSqlValue(EMPLOYEEID) + "' AND userid='" + ToSqlValue(userid) + "'";
                    System.Data.DataView dv = bo.QueryByCondition(strWhere);
                    if (dv != null && dv.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    ProcessException("获取婚育证到期提醒", "员工编号不能为空！");
                    return false;
                }
            }
            catch (Exception bocxx)
            {
                ProcessException("设置婚育证到期提醒失败", bocxx.Message);
                return false;
            }
        }

        /// <summary>
        /// Deletes the user's residence permit reminders for the employee; true even when none
        /// matched.
        /// </summary>
        public bool CancelCtayAlter(string userid)
        {
            if (EMPLOYEEID != null && EMPLOYEEID.Length > 0)
            {
                try
                {
                    string strWhere = "remindertype='暂住证到期提醒' AND associatedid='" + ToSqlValue(EMPLOYEEID) + "' AND userid='" + ToSqlValue(userid) + "'";
                    string deletesql = "DELETE FROM t_reminder WHERE " + strWhere;
                    DBAccessFactory.GetDBAccess().ExecNonQuery(deletesql);
                    return true;
                }
                catch (Exception bocxx)
                {
                    ProcessException("取消提醒失败", bocxx.Message);
                    return false;
                }
            }
            else
            {
                ProcessException("取消提醒失败", "员工编号不能为空！");
                return false;
            }
        }

        /// <summary>
        /// Deletes the user's "婚育证到期提醒" reminders for the employee; true even when none matched.
        /// </summary>
        public bool CancelMarryAlter(string userid)
        {
            if (EMPLOYEEID != null && EMPLOYEEID.Length > 0)
            {
                try
                {
                    string strWhere = "remindertype='婚育证到期提醒' AND associatedid='" + ToSqlValue(EMPLOYEEID) + "' AND userid='" + ToSqlValue(userid) + "'";
                    string deletesql = "DELETE FROM t_reminder WHERE " + strWhere;
                    DBAccessFactory.GetDBAccess().ExecNonQuery(deletesql);
                    return true;
                }
                catch (Exception bocxx)
                {
                    ProcessException("取消提醒失败", bocxx.Message);
                    return false;
                }
            }
            else
            {
                ProcessException("取消提醒失败", "员工编号不能为空！");
                return false;
            }
        }
        /// <summary>
        /// Deletes one employee in order: frees the employee's lodging beds, deletes the employee
        /// row, then deletes the custom-column row. A failure in one step skips the later steps and
        /// returns false.
        /// </summary>
        public override bool Delete()
        { 
            bool ret =true;
            string sql = "employeeid in ('" + ToSqlValue(EMPLOYEEID) + "')";
            LodgingBO bo = new LodgingBO();
            // Sets employeeid, startdate and bedstatus to empty text on the lodging rows instead
            // of deleting them, so the beds remain and show as free.
            StringBuilder ss = new StringBuilder("employeeid='',startdate='',bedstatus=''");
            if (bo.UpdateWhere(ss.ToString(), sql))
            {
                // If the lodging update failed the employee row is not deleted.
                if (!base.Delete())
                {
                    ret = false;
                }
                if (ret)
                {
                    // Custom columns are removed only after the employee row is gone, so a failed
                    // delete leaves the custom data in place.
                    CustomerColumnBO cusbo = new CustomerColumnBO();
                    cusbo.DeleteByIDs(new string[] { this.EMPLOYEEID });
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Deletes many employees in batches of up to 100 ids. Each batch deletes borrow rows,
        /// frees lodging rows and deletes the employee rows; the first failure stops the loop, and
        /// batches already done stay deleted.
        /// </summary>
        public virtual bool DeleteByIDs(string[] selectedids)
        {
            #region 批量删除:Sql in 条件最大1000
            bool returnvalue =true;
            try
            {
                // Rounds the number of batches up: 250 ids give 2 full batches plus 1 for the
                // remaining 50, so 3 batches of 100, 100 and 50. An empty array gives no batches
                // and returns true.
                int count = selectedids.Length / 100;
                if (selectedids.Length % 100 != 0)
                    count++;
                int starti = 0;
                for (int j = 1; j <= count; j++)
                {
                    string tempIDs = "";
                    // starti carries over between batches, so each id is used exactly once; the
                    // last batch stops adding when the array ends.
                    for (int i = 0; i < 100; i++)
                    {
                        if (starti<selectedids.Length)
                        {
                            tempIDs += "'" + ToSqlValue(selectedids[starti]) + "',";
                            starti++;
                        }
                    }
                    // Removes the trailing comma left by the loop, turning 'a','b', into 'a','b'
                    // for the IN list.
                    tempIDs = tempIDs.Remove(tempIDs.Length - 1, 1).ToString();
                    string sql = "employeeid in (" + tempIDs + ")";
                    BorrowBO boBorrow = new BorrowBO();
                    LodgingBO boLodging = new LodgingBO();
                    // Borrow rows go first, then lodging, then employees; a failure at any step
                    // ends the whole run with false.
                    if (boBorrow.DeleteByCondition(sql))
                    {
                        StringBuilder ss = new StringBuilder("employeeid{0},startdate{0},bedstatus{0}");
                        ss.Replace("{0}", "=''");
                        if (boLodging.UpdateWhere(ss.ToString(), sql))
                        {
                            if (!base.DeleteByCondition(sql))
                            {
                                returnvalue = false;
                                break;
                            }
                        }
                        else
                        {
                            returnvalue = false;
                            break;
                        }
                    }
                    else
                    {
                        returnvalue = false;
                        break;
                    }
                }
                // Custom columns for all ids are deleted only when every batch succeeded.
                if (returnvalue)
                {
                    CustomerColumnBO cusbo = new CustomerColumnBO();
                    cusbo.DeleteByIDs(selectedids);
                }
            }
            catch (Exception e)
            {
                ProcessException("删除员工失败", e.Message);
            }

            return returnvalue;
            #endregion
        }
        /// <summary>
        /// 为打印员工登记表提供数据源
        /// </summary>
        /// <param name="strWhere">打印条件</param>
        /// <param name="bDeptPath">部门是否带路径</param>
        /// <returns></returns>
        public DataView GetSelectPrintEmployee(string strWhere, bool bDeptPath)
        {
            // Data for the printed employee form from v_EmployeeRpt. When bDeptPath is true and
            // organisation levels exist, each row's deptname is replaced in memory by the
            // department path.
            DataView dv = null;
            try
            {
                // select * returns whatever columns the report view defines, with the caller's
                // condition appended as given.
                string sql = " select * from v_EmployeeRpt ";

                if (strWhere != null && strWhere.Length > 0)
                {
                    sql = sql + " where " + strWhere;
                }

                dv= DBAccessFactory.GetDBAccess().QueryDataView(sql, "v_EmployeeRpt");

                // The path is built row by row with one parent-department query for each row.
                if (bDeptPath)
                {
                    DataView dvorg = _orglevelbi.QueryByCondition(null);
                    if (dvorg != null && dvorg.Count > 0 && dv.Count>0)
                    {
                        for (int i = 0; i < dv.Count; i++)
                        {
                            // A separate ParentDeptsBI is created for each row, as returned by the
                            // factory.
                            etier.business.bi.ParentDeptsBI bi = etier.business.ABusinessFactory.BusinessFactory.CreateParentDeptsBI();
                            DataView dvpath = bi.QueryByCondition("deptid='" + ToSqlValue(dv[i]["deptid"].ToString()) + "'");
                            if (dvpath != null && dvpath.Count > 0 && dvpath[0]["parent1name"].ToString().Length>0)
                            {
                                // Joins the non-empty parent names up to the number of
                                // organisation levels with '-': with three levels, parent1name HQ,
                                // parent2name Sales and an empty parent3name, the path is
                                // "HQ-Sales". A row whose parent1name is empty keeps its deptname.
                                string path = dvpath[0]["parent1name"].ToString();
                                for (int j = 1; j < dvorg.Count; j++)
                                {
                                    string tmp = dvpath[0]["parent" + (j + 1) + "name"].ToString();
                                    if (tmp.Length > 0)
                                    {
                                        path = path + "-" + tmp;
                                    }
                                }
                                // Only the in-memory DataView is changed; no update is sent to the
                                // database.
                                dv[i]["deptname"] = path;
                            }
                            
                        }
                    }
                }

                return dv;
            }
            catch (Exception e)
            {
                ProcessException("得到员工打印视图失败",e.Message);
            }
            return dv;
        }

        public bool IsEmptyDept(string deptid)
        {
            // True when the department has no current employees (status not '离职' or null), counted
            // over v_employeex. A null or empty deptid gives false.
            bool ret = false;
            try
            {
                if (deptid != null && deptid.Length > 0)
                {
                    // The IS NULL test keeps employees without a status counted as current.
                    string strWhere = "deptid='" + ToSqlValue(deptid) + "' and  (status<>'离职' or status is null)";
                    int count = GetCountByCondition(strWhere);
                    if (count <= 0)//本部门人数为0
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception e)
            {
                ProcessException("提取数据失败", e.Message);
            }
            return ret;
        }

        /// <summary>
        /// Department roster of current employees: every row of v_employee b carries ecount, the
        /// number of current employees in its department who also match the condition.
        /// </summary>
        public DataView GetDeptEmployeeBeadroll(string strWhere)
        {
            DataView dv = null;
            string strsql = string.Empty ;
            #region 采用sql+bo实现
            try
            {

                if (strWhere != null && strWhere.Length > 0)
                {
                    // Removes the "v_employee." qualifier so the same condition text can apply
                    // inside the subquery alias a and the outer alias b.
                    strWhere=strWhere.Replace("v_employee.", " ");
                    // The subquery is correlated on a.deptid=b.deptid: a department with three
                    // matching current employees gives each of its three rows ecount 3.
                    strsql="select (select count(employeeid) FROM v_employee a  WHERE ((status <> '离职') OR (status IS NULL)) and a.deptid=b.deptid and " + strWhere + " GROUP BY deptid) as ecount,b.* from v_employee b where ((status <> '离职') OR (status IS NULL)) and " + strWhere + " ORDER BY ordernumber,oid ";
                }
                else
                {
                    strsql="select (select count(employeeid) FROM v_employee a  WHERE ((status <> '离职') OR (status IS NULL)) and a.deptid=b.deptid  GROUP BY deptid) as ecount,b.* from v_employee b WHERE ((status <> '离职') OR (status IS NULL)) ORDER BY ordernumber,oid ";
                }
                // Rows are ordered by ordernumber and oid so employees of one department come out
                // together.
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strsql, "v_employeebycount");
                return dv ;
            }
            catch (Exception e)
            {
                ProcessException("得到部门员工名录失败", e.Message);
            }
            return dv;
            #endregion
        }

        /// <summary>
        /// Returns employee id, number and department from v_employee, sorted by start date; query
        /// failures are passed to ProcessException and give null.
        /// </summary>
        private DataView GetEmployeeNoView(string strWhere)
        {
            DataView dv = null;

            try
            {
                string strSql = "SELECT employeeid,employeeno,deptid FROM v_employee order by startdate";

                if (strWhere != null && strWhere.Length > 0)
                {
                    strSql = strSql + " WHERE " + strWhere;
                }
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_employee");
            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败", e.Message);
            }

            return dv;
        }

        /// <summary>
        /// 对部门中未定义工号的人员进行编号
        /// </summary>
        /// <param name="deptcondition">部门id</param>
        /// <param name="prefix">编号前後字段</param>
        /// <param name="startno">起始工号序列过滤掉前缀</param>
        /// <param name="nolength">总工号长度</param>
        /// <returns>编号结果</returns>
        public bool SetDeptWorkNo(string deptcondition, string prefix,int startno,int nolength)
        {

            // Numbers the employees selected by deptcondition as prefix + startno + row index,
            // zero-padded to nolength digits. Every selected row is renumbered, in the order
            // QueryByCondition returns them.
            string numdigit = "0";

            for (int i = 1; i < nolength; i++)
            {
                numdigit = numdigit + "0";
            }

            string strWhere = deptcondition;
            // Goes through QueryWithMultiDept, so the rows come in ordernumber, oid, employeeno
            // order and that order decides who gets which number.
            DataView dv = QueryByCondition(strWhere);
            // Drops every column except employeeid and employeeno, running backwards so removals
            // do not shift unvisited columns, so that UpdateRows writes only the work number.
            for (int j = dv.Table.Columns.Count - 1; j >= 0; j--)
            {
                if (dv.Table.Columns[j].ColumnName != "employeeid" && dv.Table.Columns[j].ColumnName != "employeeno")
                    dv.Table.Columns.RemoveAt(j);
            }
            for (int i = 0; i < dv.Count; i++)
            {
                // numdigit has nolength zeros: prefix "A", startno 1 and nolength 4 give A0001,
                // A0002 and so on. A number with more digits than nolength is written in full.
                dv[i]["employeeno"] = prefix + (startno + i).ToString(numdigit);
            }

            // The return value is the base UpdateRows result for the reduced view.
            return UpdateRows(dv);
        }


        /// <summary>
        /// Departed-employee list from v_DissEmployee with leave date, type and cause, pay fields,
        /// custom columns and department columns. Returns null on failure.
        /// </summary>
        public DataView GetDissEmployee(string strWhere)
        {
             DataView dv = null;
            try
            {
                // accountno is read from the view itself; there is no join to t_bankaccount here.
                string strSql = "SELECT a.employeeid,{0} a.employeeno,a.employeename,a.employeetype,a.outdate,a.leavetype,a.leavecause,a.sex,a.idcardno,a.accountno,a.tempidcardno, a.birthday,a.people,a.marriage,a.politics,a.birthplace,a.lastschool,a.major,a.degree,a.pictureid,a.deptid,a.positionname,a.positionpay,a.title,a.positiontype,a.startdate,a.servicelength,a.basesalary,a.mobile,a.telephone,a.email,a.contactaddress,a.address,a.othercontact,a.templength,a.description,a.status,b.* FROM v_DissEmployee a LEFT OUTER JOIN t_customercolumn b ON  a.employeeid = b.empid";

                DataView orglevelview = _orglevelbi.QueryByCondition(null);

                if (orglevelview == null || orglevelview.Count == 0)
                {
                    strSql = strSql.Replace("{0}", "a.deptname as 部门名称,");
                }
                else
                {
                    string strdepticolumns = "";
                    for (int i = 0; i < orglevelview.Count; i++)
                    {
                        strdepticolumns = strdepticolumns + "a.parent" + (i + 1) + "name as " + orglevelview[i][1].ToString() + ",";
                    }

                    strSql = strSql.Replace("{0}", strdepticolumns);
                }

                if (strWhere != null && strWhere.Length > 0)
                {
                    strSql = strSql + " where " + strWhere;
                }

                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_DissEmployee");

                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    dv.Table.Columns["employeetype"].Caption = "员工类型";
                    dv.Table.Columns["sex"].Caption = "性别";
                    dv.Table.Columns["idcardno"].Caption = "身份证号码";
                    dv.Table.Columns["tempidcardno"].Caption = "暂证号";
                    dv.Table.Columns["birthday"].Caption = "出生年月";
                    dv.Table.Columns["people"].Caption = "民族";
                    dv.Table.Columns["marriage"].Caption = "婚姻状况";
                    dv.Table.Columns["politics"].Caption = "政治面貌";
                    dv.Table.Columns["birthplace"].Caption = "籍贯";
                    dv.Table.Columns["lastschool"].Caption = "毕业院校";
                    dv.Table.Columns["major"].Caption = "专业";
                    dv.Table.Columns["degree"].Caption = "最高学历";
                    dv.Table.Columns["pictureid"].Caption = "照片编号";
                    dv.Table.Columns["deptid"].Caption = "部门编号";
                    dv.Table.Columns["positionname"].Caption = "职务";
                    dv.Table.Columns["positionpay"].Caption = "职务工资";
                    dv.Table.Columns["title"].Caption = "职称";
                    dv.Table.Columns["positiontype"].Caption = "工种";
                    dv.Table.Columns["startdate"].Caption = "入司日期";
                    dv.Table.Columns["servicelength"].Caption = "工龄";
                    dv.Table.Columns["basesalary"].Caption = "基本工资";
                    dv.Table.Columns["mobile"].Caption = "手机";
                    dv.Table.Columns["telephone"].Caption = "电话";
                    dv.Table.Columns["email"].Caption = "电子邮箱";
                    dv.Table.Columns["contactaddress"].Caption = "联系住址";
                    dv.Table.Columns["address"].Caption = "家庭住址";
                    dv.Table.Columns["othercontact"].Caption = "其他联系";
                    dv.Table.Columns["description"].Caption = "备注";
                    dv.Table.Columns["status"].Caption = "员工状态";
                    dv.Table.Columns["templength"].Caption = "暂住证有效期";
                    dv.Table.Columns["outdate"].Caption = "离职日期";
                    dv.Table.Columns["leavetype"].Caption = "离职类型";
                    dv.Table.Columns["leavecause"].Caption = "离职备注";
                    dv.Table.Columns["accountno"].Caption = "账号";
                    // empid is removed only inside the caption branch, so without captions the
                    // result keeps it.
                    dv.Table.Columns.Remove("empid");
                }
            }
            catch (Exception e)
            {
                ProcessException("获取离职员工视图失败", e.Message);
            }
            
            return dv;
        }

        /// <summary>
        /// 调用本方法前deptid必须已有值
        /// </summary>
        /// <param name="deptid"></param>
        /// <returns></returns>
        public DataView GetDeptPrefix(string deptid)
        {
            // Returns the department's prefix settings row (Recover reads its prefix and digit
            // columns), or null when deptid is empty or the query fails.
            DataView dv = null;
            try
            {
                if (deptid == null || deptid.Length == 0)
                {
                    ProcessException("得到部门前缀和后缀长度", "部门编号不能为空");
                    return null;
                }
                string strWhere = string.Empty;
                strWhere="deptid='" + ToSqlValue(deptid) + "'";
                // The condition goes to DeptPrefixBI's own QueryByCondition, not to this class's
                // override.
                dv = _deptprefixbi.QueryByCondition(strWhere);
            }
            catch (Exception e)
            {
                ProcessException("得到部门前缀和后缀长度", e.Message);
            }
            return dv;
        }

        /// <summary>
        /// 调用本方法前deptid必须已有值
        /// </summary>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public int GetNewEmployeeNo(string prefix)
        {
            // Returns the numeric part for the next work number with the given prefix, or 0 when
            // none can be found or parsed. A departed number that no current record holds is
            // reused first; otherwise the largest existing number plus one.
            int ret = 0;
            string EmployeeNo = null;
            try
            {
                //默认重用；如离职再入职的员工优先
                //检索出来的顺序已队工号排过序（优先使用最小的）但仍需要做大量处理
                string sql = "SELECT Min(employeeno) as employeeno FROM t_Employee a where employeeno like '%(离职)' and employeeno like '" + ToSqlValue(prefix) + "%' and not exists(select * from t_employee where t_employee.employeeno=replace(a.employeeno,'(离职)',''))";
                // The query finds the smallest number with the prefix that carries "(離职)"
                // removed...
                DataView dv1 = DBAccessFactory.GetDBAccess().QueryDataView(sql, "employeeno");
                // An aggregate over no rows still returns one row whose value is NULL, which reads
                // as an empty string, so the empty-text test is what detects that nothing can be
                // reused.
                if (dv1 == null || dv1.Count == 0 || dv1[0]["employeeno"].ToString().Length==0)
                {
                    // Max compares the numbers as text, so numbers of equal width compare in
                    // numeric order.
                    sql = "SELECT Max(employeeno) as employeeno FROM v_Employee where employeeno like '" + ToSqlValue(prefix) + "%'";

                    DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "employeeno");

                    if (dv != null && dv.Count > 0)
                        EmployeeNo = dv[0]["employeeno"].ToString();
                    if (EmployeeNo != null && EmployeeNo.Length > 0)
                    {
                        // Strips the prefix and adds one: with prefix "A", A0123 gives 124. Text
                        // after the prefix that is not a number throws, and the catch returns 0.
                        EmployeeNo = EmployeeNo.Substring(prefix.Length);
                        ret = int.Parse(EmployeeNo) + 1;
                    }
                }
                else//重用已经离职的工号
                {
                    // The reused number is announced through ProcessException as a notice before
                    // it is returned.
                    EmployeeNo = dv1[0]["employeeno"].ToString();
                    ProcessException("获取最新工号", "重用离职员工工号为'"+EmployeeNo+"'");
                    // Removes the suffix, then the prefix: with prefix "A", A0007(离职) gives 7,
                    // returned without adding one.
                    EmployeeNo=EmployeeNo.Replace("(离职)", "");
                    if (EmployeeNo != null && EmployeeNo.Length > 0)
                    {
                        EmployeeNo = EmployeeNo.Substring(prefix.Length);
                        ret = int.Parse(EmployeeNo);
                    }
                }
            }
            catch (Exception e)
            {
                // A parse failure is reported as mixing numbers with and without letter prefixes;
                // ret is still 0 at that point.
                ProcessException("获取最新工号失败", "公司中有字母前缀和没有字母前缀的工号规则不能混合使用：" + e.Message);
            }
            return ret;
        }

        /// <summary>
        /// Saves the display order: each row of dv gets oid equal to its position, 0 for the first.
        /// Returns false for a null or empty view.
        /// </summary>
        public bool SaveOrderByDataView(DataView dv)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("employeeid", typeof(string));
            dt.Columns.Add("oid", typeof(int));

            bool ret = false;
            if (dv != null && dv.Count > 0)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    // Column 0 of the input view is taken as the employee id, so the view passed
                    // in must have employeeid first.
                    dt.Rows.Add(new object[] { dv[i][0], 0 });
                }
                // AcceptChanges marks the rows as unchanged, so the oid edits below leave them
                // modified rather than added and UpdateRows writes updates instead of inserts.
                dt.AcceptChanges();
                for (int j = 0; j < dv.Count; j++)
                {
                    dt.Rows[j][1] = j;
                }

                // With three rows the oids written are 0, 1 and 2 in the order of the view.
                ret = UpdateRows(dt.DefaultView);
            }

            return ret;
        }
        #endregion 软件选配需求:end

        #region from sql
        /// <summary>
        /// Loads the employee whose number equals EMPLOYEENO. More than one match is reported and
        /// gives false; no match gives false without a message.
        /// </summary>
        public virtual bool RetrieveByEmployeeNo()
        {
            // Uses the base count, not the override that counts over v_employeex joined with
            // custom columns.
            int cnt = base.GetCountByCondition("employeeno='" + ToSqlValue(EMPLOYEENO) + "'");
            if (cnt > 1)
            {
                ProcessException("检索单条记录失败", "存在重复的工号！");
                return false;
            }
            else if (cnt == 0)
            {
                return false;
            }
            else
            {
                bool ret = false;

                try
                {
                    // Reads t_Employee directly; iccardno, hassalary, the pay factors, leavetype
                    // and leavecause are not selected, so those properties keep whatever they held
                    // before.
                    string strSql = "SELECT employeeid,employeeno,employeename,sex,idcardno,tempidcardno,birthday,people,marriage,politics,birthplace,lastschool,major,degree,pictureid,deptid,positionname,positionpay,title,positiontype,startdate,servicelength,basesalary,mobile,telephone,email,contactaddress,address,othercontact,templength,description,status,outdate,employeetype FROM t_Employee WHERE employeeno='" + ToSqlValue(EMPLOYEENO) + "'";

                    object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);

                    if (obj != null)
                    {
                        // The indexes follow the select list one by one, so a column added to the
                        // SELECT needs its index here as well. NULL columns become empty strings,
                        // which Insert writes as '' rather than leaving them out.
                        EMPLOYEEID = obj[0].ToString();
                        EMPLOYEENO = obj[1].ToString();
                        EMPLOYEENAME = obj[2].ToString();
                        SEX = obj[3].ToString();
                        IDCARDNO = obj[4].ToString();
                        TEMPIDCARDNO = obj[5].ToString();
                        BIRTHDAY = obj[6].ToString();
                        PEOPLE = obj[7].ToString();
                        MARRIAGE = obj[8].ToString();
                        POLITICS = obj[9].ToString();
                        BIRTHPLACE = obj[10].ToString();
                        LASTSCHOOL = obj[11].ToString();
                        MAJOR = obj[12].ToString();
                        DEGREE = obj[13].ToString();
                        PICTUREID = obj[14].ToString();
                        DEPTID = obj[15].ToString();
                        POSITIONNAME = obj[16].ToString();
                        POSITIONPAY = obj[17].ToString();
                        TITLE = obj[18].ToString();
                        POSITIONTYPE = obj[19].ToString();
                        STARTDATE = obj[20].ToString();
                        SERVICELENGTH = obj[21].ToString();
                        BASESALARY = obj[22].ToString();
                        MOBILE = obj[23].ToString();
                        TELEPHONE = obj[24].ToString();
                        EMAIL = obj[25].ToString();
                        CONTACTADDRESS = obj[26].ToString();
                        ADDRESS = obj[27].ToString();
                        OTHERCONTACT = obj[28].ToString();
                        TEMPLENGTH = obj[29].ToString();
                        DESCRIPTION = obj[30].ToString();
                        STATUS = obj[31].ToString();
                        OUTDATE = obj[32].ToString();
                        EMPLOYEETYPE = obj[33].ToString();
                        ret = true;
                    }
                }
                catch (Exception e)
                {
                    ProcessException("检索单条记录失败", e.Message);
                }

                return ret;
            }
        }

        /// <summary>
        /// Loads an employee by EMPLOYEENAME with the same column list as RetrieveByEmployeeNo, but
        /// without a duplicate check: when several employees share the name, only one record is
        /// used.
        /// </summary>
        public virtual bool RetrieveByEmployeeName()
        {
            bool ret = false;

            try
            {
                string strWhere = "employeename='" + ToSqlValue(EMPLOYEENAME) + "'";

                string strSql = "SELECT employeeid,employeeno,employeename,sex,idcardno,tempidcardno,birthday,people,marriage,politics,birthplace,lastschool,major,degree,pictureid,deptid,positionname,positionpay,title,positiontype,startdate,servicelength,basesalary,mobile,telephone,email,contactaddress,address,othercontact,templength,description,status,outdate,employeetype FROM t_Employee WHERE " + strWhere;

                // A null result leaves the properties unchanged and returns false.
                object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);

                if (obj != null)
                {
                    EMPLOYEEID = obj[0].ToString();
                    EMPLOYEENO = obj[1].ToString();
                    EMPLOYEENAME = obj[2].ToString();
                    SEX = obj[3].ToString();
                    IDCARDNO = obj[4].ToString();
                    TEMPIDCARDNO = obj[5].ToString();
                    BIRTHDAY = obj[6].ToString();
                    PEOPLE = obj[7].ToString();
                    MARRIAGE = obj[8].ToString();
                    POLITICS = obj[9].ToString();
                    BIRTHPLACE = obj[10].ToString();
                    LASTSCHOOL = obj[11].ToString();
                    MAJOR = obj[12].ToString();
                    DEGREE = obj[13].ToString();
                    PICTUREID = obj[14].ToString();
                    DEPTID = obj[15].ToString();
                    POSITIONNAME = obj[16].ToString();
                    POSITIONPAY = obj[17].ToString();
                    TITLE = obj[18].ToString();
                    POSITIONTYPE = obj[19].ToString();
                    STARTDATE = obj[20].ToString();
                    SERVICELENGTH = obj[21].ToString();
                    BASESALARY = obj[22].ToString();
                    MOBILE = obj[23].ToString();
                    TELEPHONE = obj[24].ToString();
                    EMAIL = obj[25].ToString();
                    CONTACTADDRESS = obj[26].ToString();
                    ADDRESS = obj[27].ToString();
                    OTHERCONTACT = obj[28].ToString();
                    TEMPLENGTH = obj[29].ToString();
                    DESCRIPTION = obj[30].ToString();
                    STATUS = obj[31].ToString();
                    OUTDATE = obj[32].ToString();
                    EMPLOYEETYPE = obj[33].ToString();
                    ret = true;
                }
            }
            catch (Exception e)
            {
                ProcessException("检索单条记录失败", e.Message);
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// Moves every t_employee row matched by condition to department newid in one statement. An
        /// empty condition leaves a bare WHERE, the statement fails, and false is returned.
        /// </summary>
        public bool UpdateDeptID(string condition,string newid)
        {
            bool ret = false;
            try
            {
                string upsql = " update t_employee set deptid='" + ToSqlValue(newid) + "' WHERE " + condition;

                DBAccessFactory.GetDBAccess().ExecNonQuery(upsql);
                ret = true;

            }
            catch (Exception bocxx)
            {
                ProcessException("更新部门失败", bocxx.Message);
            }
            return ret;
        }

        /// <summary>
        /// 上传身份证复印件
        /// </summary>
        /// <param name="employeeid">员工编号</param>
        /// <param name="employeename">员工姓名</param>
        /// <param name="filename">文件路径</param>
        /// <returns>操作是否成功</returns>
        public bool UpdateIDCopy(string employeeid, string employeename, string filename)
        {
            // Stores a scan of an identity card for the employee: reuses the existing "身份证复印件"
            // document if there is one, otherwise prepares a new one, saves it, then uploads the
            // file. True only when both the save and the upload succeed.
            string strwhere = "documenttype='身份证复印件' and employeeid='" + ToSqlValue(employeeid) + "'";
            DataView dv = _documentbi.QueryByCondition(strwhere);

            if (dv != null && dv.Count != 0)
            {
                // Column 0 of the document row is taken as its id, so the Update below targets the
                // existing document.
                _documentbi.IDValue =dv[0][0].ToString();
                _documentbi.DOCUMENTNAME = dv[0]["documentname"].ToString();
                _documentbi.DOCUMENTTYPE = "身份证复印件";
                _documentbi.CHANGEDATE = System.DateTime.Now.Date.ToString("yyyy-MM-dd");
                _documentbi.EMPLOYEEID = employeeid;
                
            }
            else
            {
                // A null IDValue marks the document as new for DocumentBI's Update; only the
                // create date is set in this branch.
                _documentbi.IDValue = null;
                _documentbi.DOCUMENTNAME = employeename + "身份证复印件";
                _documentbi.DOCUMENTTYPE = "身份证复印件";
                
                _documentbi.CREATEDATE = System.DateTime.Now.Date.ToString("yyyy-MM-dd");
                
                _documentbi.EMPLOYEEID = employeeid;
            }

            //保存文件并上传至文件服务器

            if (_documentbi.Update())
            {
                // The upload runs only after the document row is saved, since it writes to the id
                // that was just set.
                if (_documentbi.UpdateFromFile(filename))
                {

                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 打开身份证复印件
        /// </summary>
        /// <param name="employeeid">员工编号</param>
        /// <returns>文件路径</returns>
        public string GetIDCopy(string employeeid)
        {           

            // Opens the employee's identity card document through DocumentBI.OpenFile and returns
            // its result; without such a document it reports the fact and returns null.
            string strwhere = "documenttype='身份证复印件' and employeeid='" + ToSqlValue(employeeid) + "'";
            DataView dv = _documentbi.QueryByCondition(strwhere);

            if (dv != null && dv.Count != 0)
            {
                _documentbi.IDValue = dv[0][0].ToString();
                // Only IDValue is set before OpenFile; the other fields of the shared DocumentBI
                // instance keep earlier values.
                return _documentbi.OpenFile();

            }
            else
            {
                ProcessException("打开身份证复印件失败", "没有与员工关联的身份证复印件！");
                return null;
            }
        }           

        /// <summary>
        /// 查询未签订劳动合同的员工信息
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataView QueryWithoutContractFromMonthByCondition(string strWhere)
        {
            // Lists employees without a current labour contract: those with no t_contract row
            // whose end date is empty, null, or today or later. Dates are compared as yyyy-MM-dd
            // text.
            if (strWhere != null && strWhere.Length > 0)
            {
                strWhere = strWhere + " and employeeid not in(select EMPLOYEEID from t_contract where (enddate is null or enddate=''or enddate>='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'))";
            }
            else
            {
                strWhere = "employeeid not in(select EMPLOYEEID from t_contract where (enddate is null or enddate=''or enddate>='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'))";
            }

            // The leading employeeid of the exclusion becomes a.employeeid in QueryWithMultiDept,
            // and the uppercase EMPLOYEEID in the subquery is not matched by that rewrite.
            return QueryWithMultiDept(strWhere);
        }

        /// <summary>
        /// 处理数据失败
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EmployeeBO_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            // Relays a business error event to ProcessException.
            ProcessException(e.OperateInfo, e.ErrMsg);
        }

        /// <summary>
        /// Relays a business error event to ProcessException, like EmployeeBO_FireBusinessError.
        /// </summary>
        void operBO_FireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            ProcessException(e.OperateInfo, e.ErrMsg);
        }

        #region 未使用的工号
        /// <summary>
        /// 获取未使用的工号
        /// </summary>
        /// <param name="profix">前缀</param>
        /// <param name="length">长度</param>
        /// <returns>未使用工号</returns>
        public DataView GetUnusedWorkNo(string profix, int length)
        {
            // Lists numbers with the prefix and exactly length digits that fall below the highest
            // one used and are held by no record. With prefix A, length 3 and existing A000, A002
            // and A004, the result is A001 and A003.
            try
            {
                // len restricts to numbers of the exact total width, so A12 is not considered when
                // length is 3.
                string sql = "SELECT max(employeeno) FROM t_Employee where employeeno like '" + ToSqlValue(profix) + "%' and len(employeeno)=" + (profix.Length + length).ToString();
                object[] dvpre = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);

                string pre = "";
                if (dvpre != null && dvpre.Length > 0)
                    pre = dvpre[0].ToString();
                else
                    return null;

                // Fetches every used number below the highest; when there are none, null is
                // returned instead of a list.
                sql = "SELECT employeeno FROM t_Employee where employeeno like '" + ToSqlValue(profix) + "%' and len(employeeno)=" + (profix.Length + length).ToString()
                    + " and employeeno<'" + ToSqlValue(pre) + "'";
                DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "employeeno");

                if (dv == null || dv.Count==0)
                {
                    return null;
                }

                DataTable dt = new DataTable();
                dt.Columns.Add("未使用的工号");
                DataView dvv = dt.DefaultView;
                // The padding format has length zeros, so i=7 with length 3 gives 007.
                string preno = new string('0', length);
                int max;
                // Replace removes every occurrence of the prefix from the highest number before
                // parsing; text that still is not a number throws and the catch reports a mixed
                // prefix rule.
                if (profix.Length > 0)
                   max = int.Parse(pre.Replace(profix, ""));
                else
                    max = int.Parse(pre);

                // Goes from 0 up to but not including the highest number, which is in use.
                for (int i = 0; i < max; i++)
                {
                    dv.RowFilter = "employeeno ='" + profix + i.ToString(preno) + "'";
                    if (dv.Count == 0)
                    {
                        DataRowView drv = dvv.AddNew();
                        drv[0] = profix + i.ToString(preno);
                        drv.EndEdit();
                    }
                    else
                    {
                        // A found row is deleted from the in-memory view only, so the database is
                        // not touched.
                        dv.Delete(0);
                    }
                }

                return dvv;
            }
            catch(Exception)
            {
                    ProcessException("获取最新工号失败", "公司中有字母前缀和没有字母前缀的工号规则不能混合使用！");
                    return null;
            }
        }
        #endregion

        #region QueryHistoryReport

        /// <summary>
        /// Builds the headcount history: current, opening, closing, joined and left counts per
        /// department (orglevel -1) or per group of the top orglevel+1 organisation levels, plus a
        /// 离职率 column. Returns null on failure.
        /// </summary>
        public DataView QueryHistoryReport(string condition,string period, string historydate, string enddate, int orglevel)
        {
            DataView dv = null;
            try
            {
                // For "月份", historydate is yyyy-MM and the end is the first month after it, as
                // yyyy-MM. For "年度" it is a year and the end is the following year; other period
                // values use enddate as passed.
                if (period == "月份")
                {
                    enddate = System.DateTime.Parse(historydate + "-01").AddMonths(1).ToString("yyyy-MM");

                }
                else if (period == "年度")
                {
                    // Bounds are compared as text against stored yyyy-MM-dd dates, so a yyyy-MM
                    // bound sorts before every day of that month: "YYYY-05-20" < "YYYY-06" holds.
                    enddate = System.DateTime.Parse(historydate + "-01-01").AddYears(1).ToString("yyyy");

                }

                // Escaped once here because both bounds are pasted many times into the subqueries
                // below.
                historydate = ToSqlValue(historydate);
                enddate = ToSqlValue(enddate);

                // -1 groups by individual department; any other value groups by the names of the
                // top orglevel+1 levels.
                if (orglevel == -1)
                {
                    // For each department: 现有人数 counts v_employee rows; 期初人数 and 期末人数 count people
                    // who started before the bound and had not left before it; 入职人数 and 离职人数 count
                    // starts and leaves from historydate up to but not including enddate.
                    string strSql = "select {0} x.* from (select deptid,deptname, (select count(*) from v_employee a where a.deptid=v_employeeall.deptid) as 现有人数,(select count(*) from v_employeeall b where b.deptid=v_employeeall.deptid and b.startdate<'" + historydate + "' and (b.outdate>='" + historydate + "' or b.outdate is null or b.outdate='')) as 期初人数,(select count(*) from v_employeeall c where c.deptid=v_employeeall.deptid and c.startdate<'" + enddate + "' and (c.outdate>='" + enddate + "' or c.outdate is null or c.outdate='')) as 期末人数,(select count(*) from v_employeeall d where d.deptid=v_employeeall.deptid and d.startdate>='" + historydate + "'and d.startdate<'" + enddate + "') as 入职人数,(select count(*) from v_employeeall e where e.deptid=v_employeeall.deptid and e.outdate>='" + historydate + "'and e.outdate<'" + enddate + "') as 离职人数 from v_employeeall";



                    if (condition != null && condition.Length > 0)
                    {
                        strSql = strSql+" where " + condition;
                    }
                    // The outer query joins u_parentdepts so each department row can show its
                    // parent names.
                    strSql += " group by deptid,deptname) x left join u_parentdepts on x.deptid=u_parentdepts.deptid";

                    #region new
                    DataView orglevelview = _orglevelbi.QueryByCondition(null);
                    bool needdelete = false;

                    if (orglevelview == null || orglevelview.Count == 0)
                    {
                        needdelete = false;
                        // Without organisation levels the department name stays the only
                        // descriptive column.
                        strSql = strSql.Replace("{0}", "deptname,");
                    }
                    else
                    {
                        string strdepticolumns = "";
                        for (int i = 0; i < orglevelview.Count; i++)
                        {
                            strdepticolumns = strdepticolumns + "parent" + (i + 1) + "name as " + orglevelview[i][1].ToString() + ",";
                        }

                        strSql = strSql.Replace("{0}", strdepticolumns);
                        needdelete = true;
                    }

                    dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "historyreport");

                    if (IsShowChineseColumnName)
                    {
                        // With level columns present, deptname is dropped when captions are shown,
                        // since the level names identify the department.
                        if (needdelete)
                        {
                            dv.Table.Columns.Remove("deptname");
                        }
                        dv.Table.Columns["deptid"].Caption = "部门编号";
                    }
                    #endregion

                }
                else
                {
                    // Each subquery counts departments whose parent names equal the group's, using
                    // an explicit both-NULL test because NULL = NULL is not true in SQL.
                    string strSql = "select {0} (select count(*) from v_employee a where a.deptid in (select deptid from u_parentdepts where {1})) as 现有人数,(select count(*) from v_employeeall b where b.deptid in (select deptid from u_parentdepts where {1}) and b.startdate<'" + historydate + "' and (b.outdate>='" + historydate + "' or b.outdate is null or b.outdate='')) as 期初人数,(select count(*) from v_employeeall c where c.deptid in (select deptid from u_parentdepts where {1}) and c.startdate<'" + enddate + "' and (c.outdate>'" + enddate + "' or c.outdate is null or c.outdate='')) as 期末人数,(select count(*) from v_employeeall d where d.deptid in (select deptid from u_parentdepts where {1}) and d.startdate>='" + historydate + "'and d.startdate<='" + enddate + "') as 入职人数,(select count(*) from v_employeeall e where e.deptid in (select deptid from u_parentdepts where {1}) and e.outdate>='" + historydate + "'and e.outdate<='" + enddate + "') as 离职人数 from v_employeeall left join u_parentdepts x on v_employeeall.deptid=x.deptid ";

                    if (condition != null && condition.Length > 0)
                    {
                        strSql = strSql + " where " + condition.Replace("deptid", "x.deptid");
                    }
                    // {2} receives the same level names as the select list, so the grouping
                    // matches the columns shown.
                    strSql += " group by {2}";

                        DataView orglevelview = _orglevelbi.QueryByCondition(null);
                        // The level rows give the aliases; orglevel 1 needs at least two level
                        // rows, otherwise the index throws and the catch returns null.
                        string firstcolumn = "parent1name as " + orglevelview[0][1] + ",";
                        string firstwhere = "(parent1name=x.parent1name or (parent1name is null and x.parent1name is null))";
                        string groupcolumn = "parent1name";

                        // orglevel 1 adds level 2: the groups are parent1name and parent2name, and
                        // both take part in the join test.
                        for (int i = 1; i <= orglevel; i++)
                        {
                            firstcolumn = firstcolumn + "parent" + (i + 1) + "name as "+orglevelview[i][1]+",";
                            firstwhere += " and (parent" + (i + 1) + "name=x." + "parent"+(i+1)+"name or (parent"+(i+1)+"name is null and x." + "parent"+(i+1)+"name is null))";
                            groupcolumn += ",parent" + (i + 1) + "name";
                        }

                        strSql = strSql.Replace("{0}", firstcolumn);
                        strSql = strSql.Replace("{1}", firstwhere);
                        strSql = strSql.Replace("{2}", groupcolumn);
                        dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "historyreport");

                    }


                // The rate is computed in the DataTable, not in SQL, so a custom formula can use
                // any column name in the result.
                DataColumn dc = dv.Table.Columns.Add("离职率", typeof(decimal));

                // A formula from the "离职率公式" setting replaces the default, which gives zero when
                // 期初人数 is zero and otherwise 离职人数 divided by 期初人数.
                string formular = _systemBI.QueryValueByName("离职率公式");
                if (formular == null || formular.Length == 0)
                {
                    dc.Expression = "iif(期初人数>0,离职人数/期初人数,0)";
                }
                else
                {
                    dc.Expression = formular;
                }
            }
            catch (Exception e)
            {
                ProcessException("查询人事历史分析失败", e.Message);
            }
            
            return dv;
                        
        }

        /// <summary>
        /// Employees whose service overlapped the period: started on or before enddate and had not
        /// left before startdate, so someone who left within the period is included.
        /// </summary>
        public DataView QueryInPeriod(string startdate, string enddate, string strWhere)
        {
            // An empty or null outdate counts as still employed.
            string strdate = "startdate<='" + ToSqlValue(enddate) + "' and (outdate is null or outdate='' or outdate>='" + ToSqlValue(startdate) + "')";

            if (strWhere != null && strWhere.Length > 0)
            {
                strdate = strdate+" and "+strWhere;
            }

            return QueryAllByCondition(strdate);
        }
        #endregion

        /// <summary>
        /// Moves every current employee whose positionpay equals Oldsalary to newsalary in one
        /// statement; departed employees keep their pay.
        /// </summary>
        public bool UpdatePositionSalary(decimal Oldsalary,decimal newsalary)
        {
            bool ret = false;
            try
            {

                // The decimals are written with their default text form and not quoted.
                string upsql = " update t_employee set positionpay=" + newsalary + " WHERE (status is null or status<>'离职') and positionpay=" + Oldsalary ;

                DBAccessFactory.GetDBAccess().ExecNonQuery(upsql);
                ret = true;

            }
            catch (Exception bocxx)
            {
                ProcessException("更新岗级工资失败", bocxx.Message);
            }
            return ret;
        }

        #region 员工通讯录
        /// <summary>
        /// Contact list from v_employeex: number, name, position, phone, email and addresses, with
        /// the usual department columns and order. Returns null on failure.
        /// </summary>
        public DataView QueryAddressBook(string strWhere)
        {
            DataView dv = null;

            try
            {
                string strSql = "SELECT a.employeeid, {0} a.employeeno,a.employeename,a.positionname,a.mobile,a.telephone,a.email,a.contactaddress,a.address,a.othercontact FROM v_employeex a";

                DataView orglevelview = _orglevelbi.QueryByCondition(null);

                if (orglevelview == null || orglevelview.Count == 0)
                {
                    strSql = strSql.Replace("{0}", "a.deptname as 部门名称,");
                }
                else
                {
                    string strdepticolumns = "";
                    for (int i = 0; i < orglevelview.Count; i++)
                    {
                        strdepticolumns = strdepticolumns + "a.parent" + (i + 1) + "name as " + orglevelview[i][1].ToString() + ",";
                    }

                    strSql = strSql.Replace("{0}", strdepticolumns);
                }

                if (strWhere != null && strWhere.Length > 0)
                {
                    strSql = strSql + " WHERE " + strWhere;
                }

                strSql += " order by ordernumber,oid,employeeno";

                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "v_employeeaddress");

                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    dv.Table.Columns["positionname"].Caption = "职务";
                    dv.Table.Columns["mobile"].Caption = "手机";
                    dv.Table.Columns["telephone"].Caption = "电话";
                    dv.Table.Columns["email"].Caption = "电子邮箱";
                    dv.Table.Columns["contactaddress"].Caption = "联系住址";
                    dv.Table.Columns["address"].Caption = "家庭住址";
                    dv.Table.Columns["othercontact"].Caption = "其他联系";
                }
            }
            catch (Exception e)
            {
                ProcessException("检索数据集失败", e.Message);
            }

            return dv;
        }
        #endregion

        /// <summary>
        /// Looks up the employee's department and position id without touching this object's own
        /// properties; returns null when the employee cannot be retrieved.
        /// </summary>
        public string GetDeptPositionIDByEmployeeID(string employeeid)
        {
            // A separate instance is used so that Retrieve does not overwrite the record loaded in
            // this object.
            EmployeeBO empbo = new EmployeeBO();
            empbo.IDValue = employeeid;
            if (empbo.Retrieve())
            {
                return _deptpositionbi.GetIDBy(empbo.DEPTID, empbo.POSITIONNAME);
            }

            return null;
        }

        /// <summary>
        /// Records a planned departure: sets status '登记离职' and writes the date into the employee's
        /// custom-column row. Returns false if either statement fails.
        /// </summary>
        public bool PrepareLeave(string employeeid,string date)
        {
            try
            {
                string strsql = "update t_employee set status='登记离职' WHERE employeeid='" + ToSqlValue(employeeid) + "'";
                DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);

                // Only an existing t_customercolumn row receives the date; when the employee has
                // none, the UPDATE matches nothing and true is still returned.
                strsql = "update t_customercolumn set 登记离职日期='"+ToSqlValue(date)+"' WHERE empid='" + ToSqlValue(employeeid) + "'";
                DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);

                return true;
            }
            catch (Exception e)
            {
                ProcessException("登记离职失败", e.Message);
                return false;
            }
        }
    }
}
