/*
 * Looks up item format rows for one salary account by building an escaped WHERE clause for the
 * inherited QueryByCondition.
 */
using System.Data;
using etier.db;
using etier.util;
using etier.business.common;


namespace salary.business.bo
{
	/// <summary>
	/// 工资（奖金，福利）格式表的业务逻辑层类。
	/// （备注：如需扩展此BO，请将修改好的文件拷贝至业务逻辑目录render.business.dev.bo）。
	/// </summary>
	public class ItemFormatBO : DefaultItemFormatBO, salary.business.bi.ItemFormatBI
	{
		public ItemFormatBO()
		{
		}
        public DataView QueryByAccountID(string accountid)
        {
            if (accountid != null && accountid.Length > 0)
            {
                // The account id is escaped with ToSqlString and quoted, because QueryByCondition
                // appends the clause unchanged.
                string strWhere = "accountid='" + StringConvert.ToSqlString(accountid) + "'";
                return QueryByCondition(strWhere);
            }
            else
            {
                // A null or empty account id is reported and no query runs.
                ProcessException("查询工资格式失败", "工资帐套不能为空！");
                return null;
            }
        }
	}
}
