/*
 * Lists the sub-items of an assessment item from v_pesubitem, with Chinese captions when
 * IsShowChineseColumnName is set. QueryByPEItemID builds a peitemid filter and passes it to the
 * overridden QueryByCondition, which adds any filter after WHERE.
 */
using System;
using System.Data;
using etier.util;
using etier.db;
using salary.business.bi;
using etier.business;

namespace salary.business.bo
{
	/// <summary>
	/// 考核小项业务对象
	/// </summary>
	public class PESubItemBO : DefaultPESubItemBO,PESubItemBI
	{
		public System.Data.DataView QueryByPEItemID(string peitemid)
		{
			// A null or empty item ID returns null without querying, so callers must check for
			// null rather than expect an empty view.
			if(peitemid == null || peitemid.Length==0)
			{
				return null;
			}
			string strWhere = "peitemid='"+StringConvert.ToSqlString(peitemid)+"'";
			return this.QueryByCondition(strWhere);
		}

		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv = null ;
			try
			{
				
				string sql = "SELECT pesubitemid,pesubitemname,pelevelname,pelevelvalue,weighted,description FROM v_pesubitem" ;
				if(strWhere!=null && strWhere.Length!=0)
				{
					sql+=" WHERE "+strWhere ;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"v_pesubitem") ;
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["pesubitemid"].Caption="考核小项编号";
					dv.Table.Columns["pesubitemname"].Caption="考核小项名称";
					dv.Table.Columns["pelevelname"].Caption="责任级别";
					dv.Table.Columns["pelevelvalue"].Caption="责任分值";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["weighted"].Caption="权重";
				}
			}
			catch(Exception e)
			{ 
				// The method still returns dv afterwards, which is null if the query threw.
				ProcessException("检索数据集失败",e.Message) ;
			}
    	
			return dv ;
		}
	}
}
