/*
 * Supplies the bed list for the room in ROOMID, or a query with no condition when ROOMID is null
 * or empty.
 */
using System.Data;
using etier.db;
using etier.business;

using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// BedBO 的摘要说明。
	/// </summary>
	public class BedBO:DefaultBedBO,BedBI
	{
        public DataView BedDataView
        {
            get
            {
                string condition = null;

                // An empty ROOMID leaves condition null instead of producing roomid='', which
                // would match no rows.
                if (ROOMID != null && ROOMID.Length != 0)
                {
                    condition = "roomid ='" + ROOMID.Replace("'", "''") + "'";
                }
                return this.QueryByCondition(condition);
            }
        }

        public BedBO()
        {
        }
    }
}
