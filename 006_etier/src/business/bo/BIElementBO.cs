/*
 * Adds a query of BIElement rows by biobjectid. A null or empty id is passed to QueryByCondition
 * as an empty condition.
 */
using System.Data;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Description:  BIElementBO实现BIElementBI业务逻辑。
	/// </summary>
	public class BIElementBO:DefaultBIElementBO, etier.business.bi.BIElementBI, etier.business.bi.DefaultBIElementBI, BusinessInterface
	{
		public DataView QueryByBIObjectID(string biobjectid)
		{
			string strWhere = "";
			if(biobjectid!=null && biobjectid.Length!=0)
			{
				strWhere = "biobjectid='" + SqlString.Escape(biobjectid) + "'";
			}
			return this.QueryByCondition(strWhere);
		}
		public BIElementBO()
		{
		}
	}
}
