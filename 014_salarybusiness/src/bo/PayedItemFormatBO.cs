/*
 * Tracks whether a salary format has been paid for a month. HasPayed counts the rows that match a
 * format id and month. RetrieveBy copies the first matching row into the inherited properties.
 * HasItemPayed searches the account's formats for one whose display mask includes the named salary
 * item, then calls HasPayed with that format. The two collaborators are obtained from BOFactory
 * when each instance is created.
 */
using System.Data;
using etier.db;
using etier.util;
using etier.business.common;
using salary.business.bi;
using static salary.business.ABOFactory;

namespace salary.business.bo
{
	/// <summary>
	/// 已发放工资格式表的业务逻辑层类。
	/// （备注：如需扩展此BO，请将修改好的文件拷贝至业务逻辑目录render.business.dev.bo）。
	/// </summary>
	public class PayedItemFormatBO : DefaultPayedItemFormatBO, salary.business.bi.PayedItemFormatBI
	{
		public PayedItemFormatBO()
		{
		}

        /// <summary>
        /// Used only by HasItemPayed, which lines this list up with each format's display mask.
        /// </summary>
        private SalaryItemBI _salaryitembi = BOFactory.GetSalaryItemBI();
		/// <summary>
		///  判断是否发放过
		/// </summary>
		/// <returns></returns>
		public bool HasPayed(string strMonth, string itemformatid)
		{
		    // Null arguments become empty strings before escaping, so they match only rows with
		    // empty values.
		    int iCount = this.GetCountByCondition("itemformatid='" + StringConvert.ToSqlString(itemformatid ?? "") + "' and salarydate='" + StringConvert.ToSqlString(strMonth ?? "") + "'");
		    if (iCount>0)
		    {
		        return true;
		    }
            return false;		    
		}

        private ItemFormatBI _itemformatbi = BOFactory.GetItemFormatBI();

        /// <summary>
        /// 回填已发放项目内容
        /// </summary>
        /// <param name="strMonth"></param>
        /// <param name="itemformatid"></param>
        /// <returns></returns>
        public bool RetrieveBy(string strMonth, string itemformatid)
		{
            DataView dv = this.QueryByCondition("itemformatid='" + StringConvert.ToSqlString(itemformatid ?? "") + "' and salarydate='" + StringConvert.ToSqlString(strMonth ?? "") + "'");
            if (dv != null && dv.Count > 0)
            {
                // When several rows match, only the first is copied into this object.
                this.DESCRIPTION = dv[0]["description"].ToString();
                this.ITEMFORMATID = dv[0]["itemformatid"].ToString();
				this.PAYEDDATE = dv[0]["payeddate"].ToString();
				this.PAYEDITEMFORMATID = dv[0]["payeditemformatid"].ToString();
				this.SALARYDATE = dv[0]["salarydate"].ToString();
                return true;
            }
		    return false;
		}

        /// <summary>
        /// 检查传入的项目内容是否有发放过
        /// </summary>
        /// <param name="strMonth"></param>
        /// <param name="accountid"></param>
        /// <param name="itemname"></param>
        /// <returns></returns>
        public bool  HasItemPayed(string strMonth, string accountid,string itemname)
        {
            // displayitems is a character mask that lines up by position with the salary items in
            // dv2. A '1' at position j means the j-th item is shown.
            DataView dv = _itemformatbi.QueryByAccountID(accountid);
            //获取要计算的项目
            DataView dv2 = _salaryitembi.QueryByAccountID(accountid);
            string itemformatid = null;
            for (int i = 0; i < dv.Count; i++)
            {
                string displayitems = dv[i]["displayitems"].ToString();
                // Bounding j by both lengths keeps a short mask, or a short item list, from
                // indexing past the end. For example, with mask "0110" and items A, B, C, D, a
                // search for C matches at j = 2.
                for (int j = 0; j < displayitems.Length && j < dv2.Count; j++)
                {
                    if (displayitems[j] == '1' && dv2[j]["itemname"].ToString() == itemname)
                    {
                        itemformatid = dv[i]["itemformatid"].ToString();
                        break;
                    }
                }
                // The first format whose mask includes the item wins, and later formats are not
                // checked.
                if (itemformatid != null)
                {
                    break;
                }
            }
            // If no format shows the item, the result is false without a database query.
            return itemformatid != null && this.HasPayed(strMonth, itemformatid);
        }

	}
}
