/*
 * Builds a filter from whichever of UIOBJECTTYPE and SYSTEMID are set, and queries UI objects with
 * it.
 */
using System;
using System.Data;
using etier.db;
using etier.business;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// UIObjectBO 的摘要说明。
	/// </summary>
	public class UIObjectBO : DefaultUIObjectBO
	{
		/// <summary>
		/// 获得界面元素数据视图。
		/// </summary>
		public DataView UIObjectDataView
		{
			get
			{
				string sCondition="";
				if (this.UIOBJECTTYPE != null && this.UIOBJECTTYPE.Length > 0)
				{
					sCondition = "uiobjecttype='"+this.UIOBJECTTYPE.Replace("'","''")+"'";
				}
				if (this.SYSTEMID != null && this.SYSTEMID.Length > 0)
				{
					// AND joins the two parts only when both exist, as in uiobjecttype='x' AND
					// systemid='3'; with neither set, an empty condition is passed.
					if (sCondition.Length > 0)
					{
						sCondition += " AND ";
					}
					sCondition +="systemid='" + this.SYSTEMID.Replace("'","''") + "'";
				}

				return QueryByCondition(sCondition);
			}

		}
	}
}
