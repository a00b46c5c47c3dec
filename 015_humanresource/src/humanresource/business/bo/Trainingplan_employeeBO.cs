/*
 * Manages links between training plans and employees. Inserts reject a blank or duplicate
 * plan-employee pair, and a lookup turns a plan's links into a query for the linked employees.
 */
using etier.business;
using etier.util;
using humanresource.business.bi;
using static humanresource.business.ABusinessFactory;
namespace humanresource.business.bo
{
    public class Trainingplan_employeeBO:DefaultTrainingplan_employeeBO,Trainingplan_employeeBI
    {
        public Trainingplan_employeeBO()
        {
        }

        public override bool Insert()
        {
            if (TRAININGPLANID != null && TRAININGPLANID.Length > 0 && EMPLOYEEID != null && EMPLOYEEID.Length > 0)
            {
                string condition = "trainingplanid='" + StringConvert.ToSqlString(TRAININGPLANID) + "' and employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
                // A pair is inserted only when no row with the same plan id and employee id
                // exists; otherwise the error is reported and false is returned.
                if (this.GetCountByCondition(condition) == 0)
                {
                    return base.Insert();
                }
                else
                {
                    this.ProcessException("插入失败", "此记录已经存在！");
                }
            }
            else
            {
                this.ProcessException("插入失败", "培训计划和员工信息不能为空！");
            }
            return false;
        }

        public System.Data.DataView QueryEmployeesByTrainingPlanID(string trainingplanid)
        {
            EmployeeBI bi = BusinessFactory.EmployeeBI;
            // A null plan id is queried as an empty string instead of failing on the
            // concatenation.
            System.Data.DataView dv = this.QueryByCondition("trainingplanid='" + StringConvert.ToSqlString(trainingplanid ?? "") + "'");
            if (dv != null && dv.Count > 0)
            {
                string idlist = "";
                for (int i = 0; i < dv.Count; i++)
                {
                    // Each employee id is escaped and quoted, so rows E1 and E2 build 'E1','E2',
                    // and the trailing comma is then cut off to make a valid in list.
                    idlist = idlist + "'" + StringConvert.ToSqlString(dv[i]["employeeid"].ToString()) + "',";
                }
                if (idlist.Length > 0)
                {
                    idlist = idlist.Remove(idlist.Length - 1, 1);
                    return bi.QuerySimpleByCondition("employeeid in (" + idlist + ")");
                }
            }
            // Null, not an empty view, is returned when the plan has no linked rows or the link
            // query failed.
            return null;
        }
    }
}
