/*
 * Looks up statistics definitions by name and fetches their items through StatItemBO.
 */
using System;
using System.Data;

namespace etier.business.bo
{
	/// <summary>
	/// 统计报表管理BO
	/// </summary>
	public class StatisticsBO : DefaultStatisticsBO
	{
		#region 对象信息操作方法
		/// <summary>
		/// 检索某统计的统计子项列表
		/// </summary>
		/// <param name="strId">统计Id</param>
		/// <returns>统计子项列表</returns>
		public DataView GetStatItemsById(string strId)
		{
			// An empty ID returns null without creating the item component.
			if(strId!=null&&strId.Length!=0)
			{
				// A new item component is created on each call, so no state is shared between
				// calls.
				StatItemBO bo=new StatItemBO();
				return bo.QueryByStatisticsId(strId);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 根据统计名称检索统计信息
		/// </summary>
		/// <param name="strName">统计名称</param>
		/// <returns>成功返回true</returns>
		public virtual bool RetrieveByStatName(string strName)
		{
			bool ret=false;
			try
			{
				// Only the first row with this name is used.
				string sql="SELECT statisticsid,statname,queryname,tablename,description FROM u_statistics WHERE statname='"+SqlText.Escape(strName)+"'";
				object[] ar=etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if(ar!=null)
				{
					this.STATISTICSID=ar[0].ToString();
					this.STATNAME=ar[1].ToString();
					this.QUERYNAME=ar[2].ToString();
					this.TABLENAME=ar[3].ToString();
					this.DESCRIPTION=ar[4].ToString();
					// Returns true only when a row was found; otherwise the fields keep their
					// previous values.
					ret=true;
				}
			}
		
			catch(System.Exception e)
			{
				// Query failures are reported, and the method returns false.
				this.ProcessException("检索单条记录失败",e.Message);
			}
			return ret;
		}
		#endregion
	}
}
