/*
 * Runs a statistics item's stored SQL after reshaping it to the caller's choices. QueryResult
 * loads the item by id and upper-cases its SQL. It then swaps SUM for AVG when an average is
 * allowed and asked for, adds a grouping column, and replaces the 1=1 placeholder with the
 * caller's condition before running the query.
 */
using System;
using System.Data;
using System.Data.OleDb;
using etier.db;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// StatItemBO 的摘要说明。
	/// </summary>
	public class StatItemBO : DefaultStatItemBO
	{		
		public DataView QueryByStatisticsId(string strStatid)
		{
			if(strStatid!=null&&strStatid.Length>0)
			{
				string strCondition="statisticsid="+strStatid;
				return QueryByCondition(strCondition);
			}
			return null;
		}

		public DataView QueryResult(string itemid,string function,string groupname,string groupfield,string condition)
		{
			this.IDValue = itemid;
			if (Retrieve())
			{
				if (this.STATSQL.Length == 0)
				{
					this.ProcessException("统计错误", "统计查询语句不能为空，请联系管理员！");
					return null;
				}
				// Upper-casing lets the keyword searches below match however the stored SQL was
				// written; it also upper-cases any literals in it.
				string sSQL = this.STATSQL.ToUpper();
				if (this.ISNUMBER == "是" && this.CANSELECTFUNCTION == "是" && function != null && function.Length > 0 && function == "平均值")
				{
					// Every SUM in the statement is replaced, not only the first one.
					sSQL = sSQL.Replace("SUM","AVG");
				}
				if(this.CANSELECTGROUP=="是"&&groupname!=null&&groupname.Length>0&&groupname!=this.STATITEMNAME)
				{
					int index = sSQL.IndexOf("GROUP BY");
					if(index>-1)
					{
						sSQL = sSQL.Replace("GROUP BY","GROUP BY "+groupfield+",");
						// Adding 7 skips "SELECT ". For example, SELECT SUM(X) FROM T grouped by
						// field D named N becomes SELECT D AS N,SUM(X) FROM T GROUP BY D.
						index = sSQL.IndexOf("SELECT")+7;
						string str=groupfield+" AS "+groupname+",";
						sSQL = sSQL.Insert(index,str);
					}
					else
					{
						sSQL = sSQL + " GROUP BY "+groupfield;
						index = sSQL.IndexOf("SELECT")+7;
						string str=groupfield+" AS "+groupname+",";
						sSQL = sSQL.Insert(index,str);
					}
				}
				if (this.CANSELECTCONDITION == "是" && condition != null && condition.Length > 0)
				{
					// The stored SQL carries 1=1 as a placeholder, and the caller's condition text
					// takes its place as given.
					sSQL = sSQL.Replace("1=1", condition);
				}
				try
				{
					return DBAccessFactory.GetDBAccess().QueryDataView(sSQL,"v_statistics");
				}
				catch (Exception e)
				{
					this.ProcessException("项目统计错误", e.Message);
					return null;
				}
			}
			else
			{
				this.ProcessException("项目统计错误", "不存在针对此项目的统计！");
				return null;
			}

		}
	}
}
