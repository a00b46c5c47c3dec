/*
 * Keeps one fee record per employee and month, holding water, electricity and management fees, and
 * reads it through the v_employeefees view. The add methods find the employee-month record and
 * either raise one fee on its first row or insert a new row. In a new row the other fee starts at
 * zero and the management fee is carried over from the latest earlier month through GetManageFee.
 * The remove methods lower one fee on an existing record, never below zero, and return false when
 * no record exists. Every lookup goes through QueryByCondition, which builds the SQL, sets column
 * captions and makes the total column computed.
 */
using System;
using System.Data;
using etier.db;
using etier.util;
using humanresource.business.bi;
using humanresource.business.util;

namespace humanresource.business.bo
{
    /// <summary>
    /// EmployeeFeesBO 的摘要说明。
    /// </summary>
    public class EmployeeFeesBO : DefaultEmployeeFeesBO,EmployeeFeesBI
    {
        public EmployeeFeesBO()
        {
        }
        /// <summary>
        /// 添加水费
        /// </summary>
        /// <param name="employeeid"></param>
        /// <param name="month"></param>
        /// <param name="fees"></param>
        /// <returns></returns>
        public bool AddEmployeeWaterFees(string employeeid,string month,decimal fees)
        {
            // Null id or month become empty strings before ToSqlString, so ToSqlString never
            // receives null and a null argument matches records with empty values.
            string condition = "employeeid='"+StringConvert.ToSqlString(employeeid ?? "")+"' and employeefeesmonth='"+StringConvert.ToSqlString(month ?? "")+"'";
            DataView dvemployeefees = QueryByCondition(condition);
            // A null view from a failed query and an empty view both lead to inserting a new row
            // for this employee and month.
            if(dvemployeefees==null || dvemployeefees.Count==0)
            {
                if(dvemployeefees==null)
                    dvemployeefees = this.QueryByCondition("1=2");
                DataRowView drv = dvemployeefees.AddNew();
                drv["employeeid"]= employeeid; 
                drv["employeefeesmonth"] = month; 
                drv["waterfees"] = fees;
                drv["elecfees"] = 0; 
                // Carries over the management fee of the most recent earlier month, or 0 when
                // there is none; a previous record with managefees 50 gives the new row 50.
                drv["managefees"] = this.GetManageFee(employeeid ,month);
                return this.InsertRows(dvemployeefees);
            }
            // Adds to the stored amount parsed from its string form, so stored 12.5 plus fees 7.5
            // gives 20; only the first matching row is changed.
            dvemployeefees[0]["waterfees"]=Decimal.Parse(dvemployeefees[0]["waterfees"].ToString())+fees;
            return this.UpdateRows(dvemployeefees);
        }
        /// <summary>
        /// 添加电费
        /// </summary>
        /// <param name="employeeid"></param>
        /// <param name="month"></param>
        /// <param name="fees"></param>
        /// <returns></returns>
        public bool AddEmployeeElecFees(string employeeid,string month,decimal fees)
        {
            string condition = "employeeid='"+StringConvert.ToSqlString(employeeid ?? "")+"' and employeefeesmonth='"+StringConvert.ToSqlString(month ?? "")+"'";
            DataView dvemployeefees = QueryByCondition(condition);
            if(dvemployeefees==null || dvemployeefees.Count==0)
            {
                if(dvemployeefees==null)
                    dvemployeefees = this.QueryByCondition("1=2");
                DataRowView drv = dvemployeefees.AddNew();
                drv["employeeid"]= employeeid; 
                drv["employeefeesmonth"] = month; 
                // Same steps as AddEmployeeWaterFees with the two fee columns swapped, so the
                // water fee starts at 0 here.
                drv["waterfees"] = 0;             
                drv["elecfees"] =fees;
                drv["managefees"] = this.GetManageFee(employeeid ,month);
                return this.InsertRows(dvemployeefees);
            }
            dvemployeefees[0]["elecfees"]=Decimal.Parse(dvemployeefees[0]["elecfees"].ToString())+fees;
            return this.UpdateRows(dvemployeefees);
        }
        /// <summary>
        /// 减少水费
        /// </summary>
        /// <param name="employeeid"></param>
        /// <param name="month"></param>
        /// <param name="fees"></param>
        /// <returns></returns>
        public bool RemoveEmployeeWaterFees(string employeeid,string month,decimal fees)
        {
            string condition = "employeeid='"+StringConvert.ToSqlString(employeeid ?? "")+"' and employeefeesmonth='"+StringConvert.ToSqlString(month ?? "")+"'";
            DataView dvemployeefees = QueryByCondition(condition);
            if(dvemployeefees==null || dvemployeefees.Count==0)
            {
                // There is nothing to reduce, so false is returned without touching the database.
                return false;
            }
            // Subtracts from the first matching row and clamps at zero: stored 30 minus 50 gives
            // -20, so 0 is written, while 30 minus 10 writes 20.
            decimal cur = (decimal)dvemployeefees[0]["waterfees"]-fees;
            if(cur>0)
            {
                dvemployeefees[0]["waterfees"] =cur;
            }
            else
            {
                dvemployeefees[0]["waterfees"]=0;
            }
            return this.UpdateRows(dvemployeefees);
        }
        /// <summary>
        /// 减少电费
        /// </summary>
        /// <param name="employeeid"></param>
        /// <param name="month"></param>
        /// <param name="fees"></param>
        /// <returns></returns>
        public bool RemoveEmployeeElecFees(string employeeid,string month,decimal fees)
        {
            string condition = "employeeid='"+StringConvert.ToSqlString(employeeid ?? "")+"' and employeefeesmonth='"+StringConvert.ToSqlString(month ?? "")+"'";
            DataView dvemployeefees = QueryByCondition(condition);
            if(dvemployeefees==null || dvemployeefees.Count==0)
            {
                return false;
            }
            // Same clamp as the water case; stored 8 minus 8 gives 0, which takes the else branch
            // and writes 0.
            decimal cur = (decimal)dvemployeefees[0]["elecfees"]-fees;
            if(cur>0)
            {
                dvemployeefees[0]["elecfees"]=cur;
            }
            else
            {
                dvemployeefees[0]["elecfees"]=0;
            }
            return this.UpdateRows(dvemployeefees);
        }

    

        /// <summary>
        /// 根据查询SQL条件取得记录
        /// </summary>
        /// <param name="strWhere">Sql条件。如果为空表示不 按条件，返回全部记录</param>
        /// <returns>记录集合</returns>
        public override DataView QueryByCondition(string strWhere)
        {
            DataView dvReturn = null;
            try
            {
                string strSql="";

                strSql = "SELECT employeefeesid,employeeid, employeefeesmonth, deptname, employeeno, employeename,dormitoryname,roomno,bedno,waterfees,elecfees,managefees,(waterfees+elecfees+managefees) as totalfees, description" +
                " FROM v_employeefees";
		


                // A null or empty condition leaves out WHERE and returns every row; the condition
                // is appended verbatim, so callers can add clauses such as ORDER BY after it.
                if(strWhere != null && strWhere.Length != 0)
                {
                    strSql = strSql + " WHERE " + strWhere;				
                }
				
                // Rows come from the v_employeefees view, but the resulting table is named
                // t_employeefees.
                dvReturn = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_employeefees");


                    
                if(this.IsShowChineseColumnName)
                {
                    dvReturn.Table.Columns["employeefeesid"].Caption = "员工费用编号";
                    dvReturn.Table.Columns["employeefeesmonth"].Caption = "月份";
                    dvReturn.Table.Columns["employeeid"].Caption = "员工编号";
                                    
                    dvReturn.Table.Columns["waterfees"].Caption = "水费";
                    dvReturn.Table.Columns["elecfees"].Caption = "电费";
                    dvReturn.Table.Columns["managefees"].Caption = "物业费";
                    dvReturn.Table.Columns["totalfees"].Caption = "合计费用";
                    dvReturn.Table.Columns["description"].Caption = "备注";

                    
                    dvReturn.Table.Columns["deptname"].Caption = "部门名称";
                    dvReturn.Table.Columns["employeeno"].Caption = "员工工号";
                    dvReturn.Table.Columns["employeename"].Caption = "员工姓名";
                                           
                    dvReturn.Table.Columns["dormitoryname"].Caption = "宿舍名称";
                    dvReturn.Table.Columns["roomno"].Caption = "房号";
                    dvReturn.Table.Columns["bedno"].Caption = "床号";
                }

                // Turns totalfees into a computed DataColumn, so when an add or remove changes a
                // fee in memory the total follows without a new query.
                dvReturn.Table.Columns["totalfees"].Expression = "waterfees+elecfees+managefees";
            }
            catch(Exception err)
            {
                // If ProcessException returns, dvReturn is returned as it stood: null when the
                // query threw, otherwise the fetched view.
                ProcessException("检索数据集失败",err.Message);
            }			
            return dvReturn;
        }

       /// <summary>
       /// 取得物业费
       /// </summary>
       /// <param name="employeeid"></param>
       /// <param name="month">时间或月份</param>
       /// <returns></returns>
        public decimal GetManageFee(string employeeid,string month)
        {
            decimal retdecimal = 0;
            try
            {
                // Months compare as strings, so the earlier-month lookup is right only if month
                // values sort as text in time order; the DESC ordering puts the latest earlier
                // month first.
                string sqlwhere = "employeefeesmonth<'"+StringConvert.ToSqlString(month ?? "")+"' and employeeid='"+StringConvert.ToSqlString(employeeid ?? "")+"' order by employeefeesmonth desc";
                DataView dv = QueryByCondition(sqlwhere);
                if(dv !=null  && dv.Count>0)
                {
                    // Any failure leaves retdecimal at 0, the same result as having no earlier
                    // record.
                    retdecimal = decimal.Parse(dv[0]["managefees"].ToString());
                }
            }
            catch(Exception err)
            {
                ProcessException("查询物业费用失败",err.Message);
            }
            return retdecimal;
        }
    }
}
