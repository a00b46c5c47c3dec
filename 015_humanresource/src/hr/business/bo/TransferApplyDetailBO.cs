/*
 * Reads transfer application detail rows: QueryByTransferApplyID selects one application's
 * details, doubling apostrophes in the quoted ID, and QueryTransferItems lists each distinct item
 * name, returning null after reporting a failure.
 */
using System;
using System.Data;
using humanresource.business.bi;
using humanresource.business;
using hr.business.bi;

namespace hr.business.bo
{
	public class TransferApplyDetailBO : DefaultTransferApplyDetailBO, TransferApplyDetailBI
	{
		public DataView QueryByTransferApplyID(string transferapplyid)
		{
			return QueryByCondition("transferapplyid='"+(transferapplyid == null ? null : transferapplyid.Replace("'", "''"))+"'");
		}

		public DataView QueryTransferItems(string strWhere)
		{
			System.Data.DataView dv = null;
			
			try
			{
				string SQL = "SELECT distinct transferitem FROM t_transferapplydetail";
                
				// The condition is appended as given after WHERE.
				if (strWhere != null && strWhere.Length != 0)
				{
					SQL += " WHERE " + strWhere;
				}

				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(SQL, "transferitem");
			}
			catch(Exception objException)
			{
				ProcessException("检索数据集失败",objException.Message);
			}

			return dv;
		}

		public TransferApplyDetailBO()
		{
		}
	}
}
