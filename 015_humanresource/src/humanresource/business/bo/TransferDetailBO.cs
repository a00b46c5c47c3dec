/*
 * Business object for the detail rows of transfer notices. It adds a lookup by transfer ID and a
 * list of the distinct transfer items.
 */
namespace humanresource.business.bo 
{
	using System.Data;
	using System;
	/// <summary>
	/// 业务对象: TransferDetailBO
	/// 功能描述: 异动通告单明细业务对象
	/// </summary>
	public class TransferDetailBO : DefaultTransferDetailBO, humanresource.business.bi.TransferDetailBI
	{	
		public DataView QueryByTransferID(string transferid)
		{
			// ""+transferid turns null into an empty string, and single quotes are doubled. For
			// example, O'K becomes transferid='O''K'.
			DataView dv = QueryByCondition("transferid='"+(""+transferid).Replace("'","''")+"'");
			return dv;	
		}
		/// <summary>
		/// 检索人事异动项目
		/// </summary>
		/// <param name="strWhere">SQL限制条件</param>
		/// <returns>异动项目表</returns>
		public DataView QueryTransferItems(string strWhere)
		{
			DataView dv = null;

			try
			{
				// DISTINCT gives one row per transferitem value among the rows that match the
				// optional condition. The result is null if the query fails.
				string strSQL = "SELECT distinct transferitem FROM t_transferdetail";
							
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSQL = strSQL + " WHERE " + strWhere;
				}
			
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"transferitem");
			}
			catch (Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			
			return dv;
		}
	}
}
