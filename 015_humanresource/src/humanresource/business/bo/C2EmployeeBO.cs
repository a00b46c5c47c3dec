/*
 * Copies department and employee data from the dbEtier database into the hrdept, hremployee and
 * sysinfo tables reached through dbBeldeVia, and adds single employees to hremployee. Export
 * empties the target tables and rebuilds them. LinkData rebuilds only hrdept, then moves existing
 * hremployee rows to their new departments or adds missing ones. Both walk the source tree through
 * ExportDepartments and the recursive InsertDepartment, which gives each department a positional
 * id and keeps the source deptid in remark; LinkData and HRDeptBO.GetHRDeptIDByID later match on
 * that remark. Insert and AddEmployee write attendance rows through the shared _eremployeebi,
 * whose errors are forwarded to this object's ProcessException.
 */
using System;
using etier.db;
using etier.util;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// C2EmployeeBO 的摘要说明。
	/// </summary>
	public class C2EmployeeBO:EmployeeBO,humanresource.business.bi.AttDataBI
	{
		/// <summary>
		/// Attendance-side employee object shared by Insert and AddEmployee; each call overwrites
		/// its properties, so it only holds the last employee written.
		/// </summary>
		private HREmployeeBI _eremployeebi = new HREmployeeBO();
        /// <summary>
        /// Source access object from DBAccessFactory; this class only reads from it.
        /// </summary>
        private IDBAccess dbEtier = null;
        /// <summary>
        /// Target access object; every write and every transaction in this class goes through it.
        /// </summary>
        private IDBAccess dbBeldeVia = null;
        
        
		public C2EmployeeBO()
		{
            dbEtier = etier.db.DBAccessFactory.GetDBAccess();
            dbBeldeVia = ABusinessParams.BusinessParams.BeldeViaDBAccess;
            // Re-raises errors from _eremployeebi through this object's ProcessException, so
            // listeners on this object also see failures of the attendance insert.
            _eremployeebi.FireBusinessError += new etier.business.BusinessErrorEventHandler(_eremployeebi_FireBusinessError);
		}

        /// <summary>
        /// 校验数据库连接是否有效
        /// </summary>
        public bool ValidateDBAccess()
        {
            // The source connection is checked first; if it fails, the target is not checked and
            // only the source failure is reported. The result is true only when both are non-null
            // and valid.
            if (dbEtier != null && dbEtier.IsValid())
            {
                if (dbBeldeVia != null && dbBeldeVia.IsValid())
                {
                    return true;
                }
                else
                {
                    this.ProcessException("数据库验证失败", "考勤数据库连接失败！");
                    return false;
                }
            }
            else
            {
                this.ProcessException("数据库验证失败", "云帆人力资源管理系统数据库连接失败！");
            }
            return false;
        }

        /// <summary>
        /// 导出数据
        /// </summary>
        public bool Export()
        {
            try
            {
                
                // The three deletes and the whole rebuild share one transaction on dbBeldeVia; the
                // reads from dbEtier go through the other access object.
                dbBeldeVia.BeginTransaction();
                dbBeldeVia.ExecNonQuery("delete from hremployee");
                dbBeldeVia.ExecNonQuery("delete from EquCard");
                dbBeldeVia.ExecNonQuery("delete from hrdept");

                // true: each department's employees are inserted with it, refilling the hremployee
                // table that was just emptied.
                ExportDepartments(true);

                dbBeldeVia.EndTransaction(true);
                
                return true;
            }
            catch (Exception e)
            {
                // Rolls back the deletes too, so a failed export leaves the earlier data in place;
                // the error is reported and false is returned rather than thrown.
                dbBeldeVia.EndTransaction(false);
                this.ProcessException("导出错误", e.Message);
            }
            return false;
        }

        /// <summary>
        /// 导出公司的全部基础部门数据，部门结构根据人力资源系统定义指定
        /// </summary>
        /// <param name="bWithEmployee">是否同时导出员工</param>
        private void ExportDepartments(bool bWithEmployee)
        {
            // Department '1' is treated as the company root: its name goes into sysinfo and only
            // its children become top-level hrdept rows. The root itself gets no hrdept row.
            object[] result = dbEtier.QueryOneRecord("select deptname from u_department where deptid='1'");
            
            // Stores the root's name in column gb of the sysinfo row whose sysname is companyname.
            String sql = "update sysinfo set gb='" + StringConvert.ToSqlString(Convert.ToString(result[0])) + "' WHERE sysname='companyname'";
            dbBeldeVia.ExecNonQuery(sql);

            System.Data.DataView dv =
                dbEtier.QueryDataView(
                "select deptid,deptname from u_department where parentdeptid='1'", "export");
            if (dv != null && dv.Count > 0)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    // Top-level positions start at 1 with an empty prefix, giving ids 01, 02 and
                    // so on in the order the rows come back.
                    this.InsertDepartment(dv[i]["deptid"].ToString(), "", i + 1, bWithEmployee);
                }
            }


        }

        /// <summary>
        /// 递归插入子部门
        /// </summary>
        private void InsertDepartment(string departid, string erparentid, int order, bool bWithEmployee)
        {
            // Writes one hrdept row for departid, optionally its employees, then recurses
            // depth-first into its children, so a parent row is always written before its
            // descendants.
            object[] result =
                dbEtier.QueryOneRecord(
                "select deptname from u_department where deptid='" + StringConvert.ToSqlString(departid) + "'");
            
            
            // The id is the parent's id plus a two-digit position. The third child of 05 gets
            // 0503, and that child's first child gets 050301. A position of 100 or more yields
            // three digits.
            string id = erparentid + order.ToString("00");
            // deptid and deptno both take the positional id. remark keeps the source deptid, which
            // later lookups use to map a source department to its hrdept row.
            string sql = "insert into hrdept (deptid,deptno,deptname,remark) values ('"
                + id + "','"
                + id + "','"
                + StringConvert.ToSqlString(Convert.ToString(result[0])) + "','"
                + StringConvert.ToSqlString(departid) + "')";
            dbBeldeVia.ExecNonQuery(sql);
            
            System.Data.DataView dv = null;
            if (bWithEmployee)
            {
                //更新此部门的相关员工
                dv =
                    dbEtier.QueryDataView(
                    "select employeeno,employeename,sex,idcardno,startdate from v_employee where deptid='" + StringConvert.ToSqlString(departid) + "'", "export");
                if (dv != null && dv.Count > 0)
                {
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // Column 4 is startdate; only its first 10 characters are stored as
                        // entrydate.
                        string lastoperdate = dv[i][4].ToString();
                        if (lastoperdate.Length > 10)
                        {
                            lastoperdate = lastoperdate.Substring(0,10);
                        }
                        // employeeno fills both emplid and workid, and cardid is left empty. A sex
                        // value equal to 男 maps to 0; any other value, including empty, maps to 1.
                        // Each row is stamped with the current time and operator sa.
                        sql = "insert into hremployee(deptid,emplid,emplname,workid,cardid,entrydate,identityid,sex,lastoperdate,LastOperId) values ('"
                            + id + "','"
                            + StringConvert.ToSqlString(dv[i][0].ToString()) + "','"
                            + StringConvert.ToSqlString(dv[i][1].ToString()) + "','"
                            + StringConvert.ToSqlString(dv[i][0].ToString()) + "','','"
                            + lastoperdate + "','"
                            + StringConvert.ToSqlString(dv[i][3].ToString()) + "','"
                            + (dv[i][2].ToString()=="男"?0:1)+ "','"
                            + System.DateTime.Now.ToString() + "','sa')";
                        
                        dbBeldeVia.ExecNonQuery(sql);
                    }
                }
            }


            // Children are numbered from 1 under this department's new id and are written after
            // this department's own employees.
            dv =
                dbEtier.QueryDataView(
                "select deptid,deptname from u_department where parentdeptid='" + StringConvert.ToSqlString(departid) + "'", "export");
            if (dv != null && dv.Count > 0)
            {
               for (int i = 0; i < dv.Count; i++)
                {
                    this.InsertDepartment(dv[i]["deptid"].ToString(), id, i + 1, bWithEmployee);
                }
            }
        }

        /// <summary>
        /// 导入数据
        /// </summary>
        public bool LinkData()
        {
            try
            {
                // Old hrdept ids and names are captured before the table is emptied; after the
                // rebuild they are the only record of which old id belonged to which name.
                System.Data.DataView FdvOldDept = dbBeldeVia.QueryDataView("select deptid,deptname from hrdept", "hrdept");

                // Unlike Export, hremployee and EquCard are left intact; only hrdept is rebuilt,
                // and without employees (false).
                dbBeldeVia.BeginTransaction();

                //首先清理华软的部门表
                dbBeldeVia.ExecNonQuery("delete from hrdept");



                //导入部门
                ExportDepartments(false);

                //设置原来的考勤部门
                System.Data.DataView dvDept = dbBeldeVia.QueryDataView("select deptid,deptname,remark from hrdept", "hrdept");


                // Departments are matched across the rebuild by name only. Each new department
                // whose name existed before takes over the employees of the first old department
                // with that name. Example: old 02 named X becoming new 04 moves every hremployee
                // row with deptid 02 to 04.
                for (int i = 0; i < dvDept.Count; i++)
                {
                    FdvOldDept.RowFilter = "deptname='" + dvDept[i][1] + "'";
                    if (FdvOldDept.Count > 0)
                    {
                        dbBeldeVia.ExecNonQuery("update hremployee set deptid='" + StringConvert.ToSqlString(dvDept[i][0].ToString()) + "' where deptid='" + StringConvert.ToSqlString(FdvOldDept[0][0].ToString()) + "'");
                    }
                    
                }
                // Each source employee is then placed by its source deptid, matched against remark
                // in the rebuilt hrdept; employees whose department has no hrdept row are skipped.
                System.Data.DataView dvEmployeeHis = dbEtier.QueryDataView("select employeeno,employeename,deptid,sex,idcardno,startdate from v_employee", "employee");

                // Snapshot of the existing emplid values, taken once before the loop; rows
                // inserted inside the loop are not added to it.
                System.Data.DataView dvEmployee= dbBeldeVia.QueryDataView("select emplid from hremployee", "employee");
                for (int i = 0; i < dvEmployeeHis.Count; i++)
                {
                    dvDept.RowFilter = "remark='" + dvEmployeeHis[i]["deptid"] + "'";
                    if (dvDept.Count > 0)
                    {
                        dvEmployee.RowFilter = "emplid='" + dvEmployeeHis[i]["employeeno"] + "'";
                        // Not yet in hremployee: the row is inserted unless employeeno is empty.
                        // Unlike InsertDepartment, workid is written empty and cardid is left out.
                        if (dvEmployee.Count == 0)
                        {
                            if (dvEmployeeHis[i]["employeeno"].ToString().Length > 0)
                            {
                                string lastoperdate = dvEmployeeHis[i][5].ToString();
                                if (lastoperdate.Length > 10)
                                {
                                    lastoperdate = lastoperdate.Substring(0, 10);
                                }
                                dbBeldeVia.ExecNonQuery("insert into hremployee(deptid,emplid,emplname,workid,entrydate,identityid,sex,lastoperdate,LastOperId) values ('"
                                    + StringConvert.ToSqlString(dvDept[0]["deptid"].ToString()) + "','"
                                    + StringConvert.ToSqlString(dvEmployeeHis[i][0].ToString()) + "','"
                                    + StringConvert.ToSqlString(dvEmployeeHis[i][1].ToString()) + "','"
                                    + "','" + lastoperdate + "','"
                                    + StringConvert.ToSqlString(dvEmployeeHis[i][4].ToString()) + "','"
                                    + (dvEmployeeHis[i][3].ToString() == "男" ? 0 : 1) + "','"
                                    + System.DateTime.Now.ToString() + "','sa')"
                                    );
                            }
                        }
                        else
                        {

                            // Already present: only deptid is moved, and the other stored columns
                            // are kept.
                            dbBeldeVia.ExecNonQuery("update hremployee set deptid='" + StringConvert.ToSqlString(dvDept[0]["deptid"].ToString()) + "' where emplid='" + StringConvert.ToSqlString(dvEmployeeHis[i][0].ToString()) + "'");
                        }

                    }
                }

                dbBeldeVia.EndTransaction(true);
                return true;
            }
            catch (Exception e)
            {
                // Any failure rolls back the hrdept rebuild together with every employee change.
                dbBeldeVia.EndTransaction(false);
                this.ProcessException("联接错误", e.Message);
            }
            return false;
        }

        
        /// <summary>
        /// Writes the attendance row first; because &amp;&amp; short-circuits, the base employee
        /// record is inserted only if that write returned true.
        /// </summary>
        public override bool Insert()
        {
            HRDeptBO bo = new HRDeptBO();
            this._eremployeebi.NewID = EMPLOYEENO;
            this._eremployeebi.WORKID = EMPLOYEENO;
            this._eremployeebi.EMPLNAME = EMPLOYEENAME;
            // DEPTID is translated to its hrdept id through remark. A null id, the root, or a
            // department without an hrdept row yields null, or empty if the stored id is blank,
            // and the method stops before writing anything.
            this._eremployeebi.DEPTID = bo.GetHRDeptIDByID(DEPTID);
            if (this._eremployeebi.DEPTID == null || this._eremployeebi.DEPTID.Length == 0)
            {
                ProcessException("插入失败", "请设置员工的具体部门！");
                return false;
            }
            this._eremployeebi.CARDID = "";
            this._eremployeebi.ENTRYDATE = STARTDATE;
            this._eremployeebi.IDENTITYID = IDCARDNO;
            this._eremployeebi.SEX = SEX == "男" ? "0" : "1";
            this._eremployeebi.LASTOPERDATE = System.DateTime.Now.ToString();
            this._eremployeebi.LASTOPERID = "sa";
            return this._eremployeebi.Insert() && base.Insert();
        }

        /// <summary>
        /// Loads the employee by id and ensures a matching attendance row exists. Returns false if
        /// the employee is missing or the insert fails. Returns true if the row already existed,
        /// which is left unchanged, or was just created.
        /// </summary>
        public bool AddEmployee(string employeeid)
        {
            this.IDValue = employeeid;
            if (this.Retrieve())
            {

                HRDeptBO bo = new HRDeptBO();
                EquCardBO cardbo = new EquCardBO();

                this._eremployeebi.IDValue = EMPLOYEENO;
                // The attendance row is looked up by employee number, the same value used as its
                // id on insert.
                if (!this._eremployeebi.Retrieve())
                {

                    this._eremployeebi.NewID = EMPLOYEENO;
                    this._eremployeebi.WORKID = EMPLOYEENO;
                    this._eremployeebi.EMPLNAME = EMPLOYEENAME;
                    this._eremployeebi.DEPTID = bo.GetHRDeptIDByID(DEPTID);
                    if (this._eremployeebi.DEPTID == null || this._eremployeebi.DEPTID.Length == 0)
                    {
                        ProcessException("消费人事信息更新失败", "请设置员工的具体部门！");
                        return false;
                    }
                    this._eremployeebi.CARDID = "";
                    this._eremployeebi.ENTRYDATE = STARTDATE;
                    this._eremployeebi.IDENTITYID = IDCARDNO;
                    this._eremployeebi.SEX = SEX == "男" ? "0" : "1";
                    this._eremployeebi.LASTOPERDATE = System.DateTime.Now.ToString();
                    this._eremployeebi.LASTOPERID = "sa";
                    if (!this._eremployeebi.Insert())
                    {
                        return false;
                    }
                }

                return true;
            }
            return false;
        }

        private void _eremployeebi_FireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            this.ProcessException(e.OperateInfo, e.ErrMsg);
        }

		

	}
}
