/*
 * Overrides the inherited condition query so that lost-card records, including replacement card
 * and date plus employee number and name, are read from the v_lostcard view, with Chinese captions
 * applied when IsShowChineseColumnName is set.
 */
namespace att.business.bo
{
	using System;
	using System.Data;
	using att.business.bi;
    using etier.db;
	/// <summary>
	/// LostCard 的摘要说明。
	/// </summary>
	public class LostCardBO:DefaultLostCardBO,LostCardBI
	{
		#region 重载方法
		
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				//检索数据集和Data Adapter
				string sql=@"SELECT lostcardid,lostdate,employeeid,employeeno,employeename,lostcardno,replacedate,newcardno,description FROM v_lostcard";
				// strWhere is appended verbatim; null or empty returns every lost-card row.
				if(strWhere!=null&&strWhere.Length!=0)
					sql+=" WHERE "+strWhere;
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"v_lostcard");
				if(this.IsShowChineseColumnName)
				{
					//美化成中文列名
					dv.Table.Columns["lostcardid"].Caption="挂失编号";
					dv.Table.Columns["lostdate"].Caption="挂失日期";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["lostcardno"].Caption="挂失卡号";
					dv.Table.Columns["replacedate"].Caption="补卡日期";
					dv.Table.Columns["newcardno"].Caption="新卡号";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
				}
			}
			catch(Exception e)
			{
				// If the query throws, the error goes to ProcessException and the method returns
				// null.
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;		
		}
		#endregion
		
	}
}
