/*
 * Reads attendance users. RetrieveByEnrollno loads one t_attuserinfo row, chosen by enroll number,
 * into the instance fields. QueryByCondition lists users from v_attuserinfo together with their
 * custom columns, one parent-department column per organisation level and a fingerprint count.
 */
namespace att.business.bo{
    public class AttUserInfoBO:DefaultAttUserInfoBO,att.business.bi.AttUserInfoBI
    {
        /// <summary>
        /// 按enrollno检索该实体对应的数据库表的单条记录填充到该实体对应的类实例中。
        /// </summary>
        /// <returns></returns>
        public virtual bool RetrieveByEnrollno(string enrollno)
        {
            // Quotes in enrollno are doubled for the SQL literal, and a null enrollno becomes an
            // empty literal. Returns false with fields unchanged when no row matches.
            bool retrieved = false;
            try
            {
                //先创建sql语句
                string sql = @"SELECT attuserinfoid,employeeid,enrollno,cardno,amount,password,privilege,description,cardstatus FROM t_attuserinfo WHERE enrollno='"+(enrollno==null?null:enrollno.Replace("'","''"))+"'";

                //再创建dbAccess并查询
                etier.db.IDBAccess dbAccess = etier.db.DBAccessFactory.GetDBAccess();
                // objs holds the nine selected columns in SELECT order, which the assignments
                // below follow index by index.
                object[] objs = dbAccess.QueryOneRecord(sql);
                if (objs != null)
                {
                    this.ATTUSERINFOID = objs[0].ToString();

                    this.EMPLOYEEID = objs[1].ToString();

                    this.ENROLLNO = objs[2].ToString();

                    this.CARDNO = objs[3].ToString();

                    this.AMOUNT = objs[4].ToString();

                    this.PASSWORD = objs[5].ToString();

                    this.PRIVILEGE = objs[6].ToString();

                    this.DESCRIPTION = objs[7].ToString();

                    this.CARDSTATUS = objs[8].ToString();

                    retrieved = true;
                }
            }
            catch (System.Exception ex)
            {
                ProcessException("检索单条记录失败",ex.Message);
            }
            return retrieved;
        }

        /// <summary>
        /// 检索满足按某种条件排序的数据集。
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public override System.Data.DataView QueryByCondition(string strWhere)
        {
            System.Data.DataView dv = null;
            try
            {
                //先创建where语句
                //再创建sql语句
                string sql = "SELECT * FROM (SELECT attuserinfoid,employeeid,v_attuserinfo.deptid,{0} employeeno,employeename,status,startdate,outdate,enrollno,cardno,amount,password,privilege,description,cardstatus,(select count(*) from t_attfingerprint where employeeid=v_attuserinfo.employeeid) as 指纹数,b.* FROM v_attuserinfo LEFT JOIN t_customercolumn b ON  v_attuserinfo.employeeid = b.empid LEFT JOIN u_parentdepts on v_attuserinfo.deptid=u_parentdepts.deptid) a";
                etier.business.bi.OrgLevelBI orgLevelBI =etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
                System.Data.DataView orgLevelDataView=orgLevelBI.QueryByCondition(null);
                // With no organisation levels the placeholder is simply removed, so no
                // department-name column is added. Otherwise each level contributes 'parentNname
                // as <second column of the level row>,'.
                if(orgLevelDataView==null||orgLevelDataView.Count==0)
                    sql=sql.Replace("{0}","");
                else
                {
                    string parent="";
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

                //再创建dbAccess并查询
                etier.db.IDBAccess dbAccess = etier.db.DBAccessFactory.GetDBAccess();

                dv = dbAccess.QueryDataView(sql,"v_attuserinfo") ;

                //过滤
                if(dv.Table.Columns["empid"]!=null)
                {
                    // empid is the join key of t_customercolumn and repeats employeeid, so it is
                    // dropped when present; Columns[name] gives null when the column is absent.
                    dv.Table.Columns.Remove("empid");
                }

                // Only the fixed columns get captions; custom and level columns keep their own
                // names.
                if (this.IsShowChineseColumnName)
                {
                    dv.Table.Columns["attuserinfoid"].Caption="考勤用户编号";
                    dv.Table.Columns["employeeid"].Caption="员工编号";
                    dv.Table.Columns["enrollno"].Caption="考勤登记号码";
                    dv.Table.Columns["cardno"].Caption="卡号";
                    dv.Table.Columns["amount"].Caption="余额";
                    dv.Table.Columns["password"].Caption="密码";
                    dv.Table.Columns["privilege"].Caption="权限";
                    dv.Table.Columns["description"].Caption="备注";
                    dv.Table.Columns["cardstatus"].Caption="卡状态";
                    dv.Table.Columns["employeeno"].Caption="员工工号";
                    dv.Table.Columns["employeename"].Caption="员工姓名";
                    dv.Table.Columns["status"].Caption="员工状态";
                    dv.Table.Columns["startdate"].Caption="入司日期";
                    dv.Table.Columns["outdate"].Caption="离职日期";
                    dv.Table.Columns["deptid"].Caption="部门编号";
                }
            }
            catch (System.Exception ex)
            {
                // dv stays null if the query fails and ProcessException returns.
                ProcessException("检索数据集失败",ex.Message);
            }
            return dv;
        }
    }
}
