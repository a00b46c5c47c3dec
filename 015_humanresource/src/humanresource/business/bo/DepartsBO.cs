/*
 * Links etier departments to rows of the departs table. inside_id holds the etier department id
 * and depart_id holds a code where each child is two characters longer than its parent's code.
 * DepartsBO supplies the SQL for that mapping. E2DeptBO overrides the etier department object so
 * that inserting, updating or deleting a department also creates, renumbers, renames or removes
 * the matching departs row and moves its employees. Bulk insert and bulk delete are refused with
 * an error event.
 */
using System;
using System.Data;
using humanresource;
using humanresource.business.bi;
using etier.business;
using etier.util;
using humanresource.business;

namespace humanresource.business.bo
{
	using static humanresource.business.ABusinessParams;
    public class DepartsBO : DefaultDepartsBO, DepartsBI
    {
        /// <summary>
        /// 通过etier的部门编号，得到相应的ERP部门编号
        /// </summary>
        public virtual string GetERDeptIDByID(string deptid)
        {
            // A null deptid returns null without a query. A missing row or a failed query also
            // returns null.
            if (deptid == null)
            {
                return null;
            }

            string ret = null;
            try
            {
                string strSql = "SELECT depart_id FROM departs WHERE inside_id='" + StringConvert.ToSqlString(deptid) + "'";
                object[] record =
                    BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
                if (record != null)
                {
                    ret = record[0].ToString();
                }
            }
            catch (Exception e)
            {
                ProcessException("检索单条记录失败", e.Message);
            }
            return ret;
            
        }

        /// <summary>
        /// 更新部门名称
        /// </summary>
        public virtual bool UpdateName(string etierid, string name)
        {
            // Only a non-blank etierid leads to an update, and a null name is stored as an empty
            // string. A true result means the statement ran, even if no row had this inside_id.
            if (etierid != null && etierid.Trim().Length > 0)
            {
                string strSql = "UPDATE departs SET ";

                if (etierid == null || etierid.Length == 0)
                {
                    ProcessException("更新记录失败", "人力资源软件部门不能为空！");
                    return false;
                }

                strSql +=
                    "depart_name='" + StringConvert.ToSqlString(name ?? "") + "'";

                strSql += " WHERE INSIDE_ID='" + StringConvert.ToSqlString(etierid) + "'";

                try
                {
                    BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
                    return true;
                }
                catch (Exception e)
                {
                    ProcessException("更新记录失败", e.Message);
                }
            }

            return false;        
        }

        /// <summary>
        /// 更新部门编号
        /// </summary>
        /// <param name="oldid">旧编号</param>
        /// <param name="newid">新编号</param>
        /// <returns>成功则返回真</returns>
        public virtual bool UpdateIDs(string oldid, string newid)
        {
            try
            {
                // The SQL Server function stuff replaces the first oldid.Length characters of
                // every depart_id that starts with oldid, so descendants are renumbered together
                // with the department. For example, oldid "0102" and newid "0305" turn "010203"
                // into "030503". A null oldid becomes empty, which matches every row and puts
                // newid in front of each code.
                string strSql =
                    "update departs set depart_id = stuff(depart_id,1," + (oldid ?? "").Length + ",'" + StringConvert.ToSqlString(newid ?? "") + "') " +
                    "WHERE depart_id like '" + StringConvert.ToSqlString(oldid ?? "") + "%'";

                BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
                return true;
            }
            catch (Exception e)
            {
                ProcessException("更新部门编号失败", e.Message);
                return false;
            }
            
        }

        /// <summary>
        /// 获取某一ERP部门的最大子部门编号
        /// </summary>
        /// <param name="deptid">ERP部门编号</param>
        /// <returns>最大子部门编号</returns>
        public virtual string GetMaxSonDeptIDByID(string deptid)
        {
            string ret = null;
            try
            {
                // Each underscore matches exactly one character, so only codes two characters
                // longer than deptid count as children, and max compares them as strings. For
                // example, deptid "01" with children "0101" and "0103" gives "0103". With no
                // children the aggregate is NULL, which comes back as an empty string.
                string strSql =
                    "SELECT max(depart_id) FROM departs WHERE depart_id like '" + StringConvert.ToSqlString(deptid ?? "") + "__'";
                object[] record =
                    BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
                if (record != null)
                {
                    ret = record[0].ToString().Trim();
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
    /// etier的部门业务对象，实际上只是把erp的相应业务对象的方法包装了一下。
    /// </summary>
    public class E2DeptBO : etier.business.bo.DepartmentBO
    {
        /// <summary>
        /// Both helpers are created once per E2DeptBO, so values set on _deptbi, such as INSIDE_ID,
        /// DEPART_NAME and NewID, stay on it between calls.
        /// </summary>
        private DepartsBI _deptbi = new DepartsBO();
        private EREmployeeBI _eremployeebi = new EREmployeeBO();

        public override bool Delete()
        {
            // The departs row is removed by inside_id before the etier record is deleted. If
            // Retrieve fails, nothing is deleted and an error is raised.
            if (Retrieve())
            {
                _deptbi.DeleteByCondition("INSIDE_ID='" + StringConvert.ToSqlString(DEPTID ?? "") + "'");
                return base.Delete();
            }
            else
            {
                 ProcessException("删除失败","员工编号不存在！");
                 return false;
            }
        }

        public override bool DeleteByCondition(string strWhere)
        {
            ProcessException("删除多行失败", "如果连接了考勤机程序，只能单行删除！");
            return false;
        }

        public override bool Insert()
        {
            if (base.Insert())
            {
                // The departs row is built only after the etier row is stored. Its code is the
                // parent's largest child code plus one, zero-padded to the same width. For
                // example, largest child "0103" gives "0104", and a parent "01" with no children
                // uses the base "0100" and gets "0101".
                _deptbi.INSIDE_ID = DEPTID;
                _deptbi.DEPART_NAME = DEPTNAME;
                string parentdeptid = _deptbi.GetERDeptIDByID(PARENTDEPTID);
                string maxerpdeptid = _deptbi.GetMaxSonDeptIDByID(parentdeptid);

                if (maxerpdeptid == null || maxerpdeptid.Length == 0)
                {
                    maxerpdeptid = parentdeptid + "00";
                }

                string strFormat = "";
                for (int i = 0; i < maxerpdeptid.Length; i++)
                {
                    strFormat += "0";
                }

                _deptbi.NewID = (int.Parse(maxerpdeptid) + 1).ToString(strFormat);

                // True is returned once base.Insert has succeeded, whatever _deptbi.Insert
                // returns.
                _deptbi.Insert();
                return true;
            }
            return false;
        }

        public override bool InsertRows(DataView dv)
        {
            ProcessException("增加多行失败", "如果连接了考勤机程序，只能增加一条记录！");
            return false;
        }

        public override bool Update()
        {
            // A separate DepartmentBO loads the stored record so its old parent can be compared
            // with the new PARENTDEPTID. When no stored record exists, the update becomes an
            // insert.
            etier.business.bi.DepartmentBI dept = new etier.business.bo.DepartmentBO();
            dept.DEPTID = DEPTID;
            if (dept.Retrieve())
            {
                // A null PARENTDEPTID skips both renumbering and renaming.
                if (PARENTDEPTID != null)
                {
                    string newid = null;
                    // When the parent changes, a new code is computed as in Insert. Employees are
                    // moved to it first, and then UpdateIDs rewrites the prefix of this department
                    // and its descendants.
                    if (dept.PARENTDEPTID != PARENTDEPTID)
                    {
                        string parentdeptid = _deptbi.GetERDeptIDByID(PARENTDEPTID);
                        string maxerpdeptid = _deptbi.GetMaxSonDeptIDByID(parentdeptid);
                        if (maxerpdeptid == null || maxerpdeptid.Length == 0)
                        {
                            maxerpdeptid = parentdeptid + "00";
                        }
                        string stryy = "";
                        for (int i = 0; i < maxerpdeptid.Length; i++)
                        {
                            stryy += "0";
                        }

                        newid = (int.Parse(maxerpdeptid) + 1).ToString(stryy);
                        string oldid = _deptbi.GetERDeptIDByID(DEPTID);
                        _eremployeebi.ChangeDeptID(oldid, newid);
                        _deptbi.UpdateIDs(oldid, newid);
                    }

                    string deptname = DEPTNAME;
                    // The name is copied to departs on every update that carries a parent id,
                    // whether or not the parent changed.
                    _deptbi.UpdateName(DEPTID, deptname);
                }
                return base.Update();
            }
            else
            {
                return Insert();
            }
        }
    }
}
