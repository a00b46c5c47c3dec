/*
 * Adds a piecework query over the v_worktask view: a fixed column list, an optional caller
 * condition, and Chinese captions when IsShowChineseColumnName is set.
 */
#region
using System;
using System.Windows.Forms;

using etier.db;
using salary.business.bi;
using etier.business.common;
using System.Data;
#endregion
namespace salary.business.bo
{
	/// <summary>
	/// WorkTaskBO 的摘要说明。
	/// </summary>
	public class WorkTaskBO:DefaultWorkTaskBO, WorkTaskBI
	{
		

        public virtual DataView QueryPiecePayByCondition(string strWhere)
        {
            DataView dv = null;
            try
            {

                // All twelve columns must exist in v_worktask, and the caption block below expects
                // each one.
                string sql = "SELECT worktaskid," +
                   "employeeid,"+
                   "endtime," +
                   "employeeno," +
                   "employeename," +
                   "productno," +
                   "productname," +
                   "workprocedureno," +
                   "workprocedurename," +
                   "quantity," +
                   "unitprice," +
                   "amount "
                + " FROM v_worktask" ;
                // A null or empty condition returns every row, and any other condition is appended
                // after WHERE as given.
                if (strWhere != null && strWhere.Length > 0)
                {
                    sql += " WHERE " + strWhere;
                }

                dv = DBAccessFactory.GetDBAccess(null).QueryDataView(sql,"v_worktask");
                // Only the display captions change; code still addresses the columns by their
                // names.
                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["worktaskid"].Caption = "计件任务编号";
                    dv.Table.Columns["productno"].Caption = "产品代码";
                    dv.Table.Columns["productname"].Caption = "产品名称";
                    dv.Table.Columns["workprocedureno"].Caption = "工序代码";
                    dv.Table.Columns["workprocedurename"].Caption = "工序名称";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["quantity"].Caption = "数量";
                    dv.Table.Columns["unitprice"].Caption = "计件单价";
                    dv.Table.Columns["amount"].Caption = "金额";
                    dv.Table.Columns["endtime"].Caption = "计件日期";                    
                    dv.Table.Columns["employeeno"].Caption = "员工工号";
                    dv.Table.Columns["employeename"].Caption = "员工姓名";
                    }
            }
            catch (Exception exception)
            {
                // Show the error
                ProcessException("检索数据集失败", exception.Message);
            }
            // Returns null when the query throws; if a caption step throws, the view already
            // loaded is still returned.
            return dv;
        }



      
    }
}
