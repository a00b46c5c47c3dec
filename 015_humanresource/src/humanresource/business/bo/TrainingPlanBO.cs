/*
 * Reads training plans joined with their optional custom-column rows into a DataView, can label
 * the fixed plan columns with Chinese captions, and supplies the custom-column handler for plans.
 * QueryByCondition overrides the inherited query so that callers filtering through it also get the
 * extra columns. Failures are passed to ProcessException rather than rethrown here.
 */
using System;
using System.Data;
using etier.db;
using etier.util;
using etier.business;
using etier.business.common;
using humanresource.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	public class TrainingPlanBO:DefaultTrainingPlanBO,TrainingPlanBI
	{
		public TrainingPlanBO ():base()
		{
		}

        public override DataView QueryByCondition(string strWhere)
        {
            DataView dv = null;
            try
            {
                // The join is wrapped in derived table a so that a caller's where text can name
                // plan and custom columns alike by their bare names. The left join keeps plans
                // that have no custom row; their b columns come back null.
                string strsql = "select * from (SELECT trainingplanid,startdate,enddate,starttime,endtime,coursename,trainingtype,trainingmode,trainingorg,teacher,trainingplace,purpose,traningfees,description,planstatus,auditor,auditdate,isstay,staydate,b.* FROM t_trainingplan left join t_customercolumn_trainingplan b on t_trainingplan.trainingplanid=b.customercolumn_trainingplanid) a";
                // A null or empty filter adds no WHERE clause, so every plan is returned.
                if(strWhere != null && strWhere.Length != 0)
                    strsql += " WHERE " + strWhere;

                dv = DBAccessFactory.GetDBAccess().QueryDataView(strsql, "t_trainingplan");
                // The join key duplicates trainingplanid, so it is dropped from the result. Only
                // the listed plan columns get captions; custom columns keep their own names.
                dv.Table.Columns.Remove("customercolumn_trainingplanid");

                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["trainingplanid"].Caption = "培训计划编号";
                    dv.Table.Columns["startdate"].Caption = "开始日期";
                    dv.Table.Columns["enddate"].Caption = "结束日期";
                    dv.Table.Columns["starttime"].Caption = "开始时间";
                    dv.Table.Columns["endtime"].Caption = "结束时间";
                    dv.Table.Columns["coursename"].Caption = "课程名称";
                    dv.Table.Columns["trainingtype"].Caption = "培训类型";
                    dv.Table.Columns["trainingmode"].Caption = "培训形式";
                    dv.Table.Columns["trainingorg"].Caption = "培训机构";
                    dv.Table.Columns["teacher"].Caption = "培训导师";
                    dv.Table.Columns["trainingplace"].Caption = "培训地址";
                    dv.Table.Columns["purpose"].Caption = "培训目的";
                    dv.Table.Columns["traningfees"].Caption = "培训费用";
                    dv.Table.Columns["description"].Caption = "备注";
                    dv.Table.Columns["planstatus"].Caption = "状态";
                    dv.Table.Columns["auditor"].Caption = "审核人";
                    dv.Table.Columns["auditdate"].Caption = "审核日期";
                    dv.Table.Columns["isstay"].Caption = "是否服务";
                    dv.Table.Columns["staydate"].Caption = "服务期限";
                }
            }
            catch (Exception e)
            {
                // If the query itself failed, dv is still null, and null is what gets returned.
                ProcessException("检索数据集失败", e.Message);
            }
            return dv;
        }

        public CustomColumnTableBI GetCustomColumnTableBI()
        {
            return new CustomColumnTableBO("trainingplan");
        }
    }
}
