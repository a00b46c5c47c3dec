/*
 * Manages the items of the daily attendance report. It lists them by orderid, checks a formula
 * against v_attdailyreport with an update that touches no rows, and saves a new item order. When
 * numeric or text items are reordered, every stored formula is rewritten so its attNN or
 * attstringNN references follow the items to their new positions.
 */
namespace att.business.bo
{
	using System;
	using System.Data;
	using att.business.bi;
    using etier.db;
	/// <summary>
	/// DailyReportItem 的摘要说明。
	/// </summary>
	public class DailyReportItemBO:DefaultDailyReportItemBO,DailyReportItemBI
	{		
		#region 重载方法
		
		public override DataView QueryByCondition(string strWhere)
		{
			// An empty filter becomes 1=1, which matches every row, so the order by clause always
			// follows a condition.
			if(strWhere==null||strWhere.Length==0)
				strWhere="1=1 order by orderid";
			else
				strWhere+=" order by orderid";
			return base.QueryByCondition(strWhere);
		}
		#endregion
		#region 新增方法
		/// <summary>
		/// 测试公式是否合法
		/// Test: update v_attdailyreport set att00=(公式) where 1=2
		/// </summary>
		/// <param name="dbformular"></param>
		/// <returns></returns>
		public bool TestFormular(string dbformular)
		{
			try
			{
				// A formula containing a semicolon or a comment marker is refused before any SQL
				// runs. The catch then returns false.
				if(dbformular.IndexOf(';')>=0||dbformular.IndexOf("--")>=0||dbformular.IndexOf("/*")>=0) throw new Exception("公式验证失败!");
				// where 1=2 matches no row, so the database must accept the expression but changes
				// nothing.
				string sql="update v_attdailyreport set att00=("+dbformular+") where 1=2";
				DBAccessFactory.GetDBAccess().BeginTransaction();
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				return true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("测试公式失败",e.Message);
				return false;
			}
		}
		/// <summary>
		/// 根据项目类型检索
		/// </summary>
		/// <param name="itemtype"></param>
		/// <returns></returns>
		public DataView QueryByItemType(string itemtype)
		{
			return this.QueryByCondition("itemtype='"+EscapeSql(itemtype)+"'");
		}
		#endregion

		#region 修改方法
		/// <summary>
		/// 保存原始数据集，并修改排序
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool SaveOrderByDataView(DataView dv)
		{
			bool success=false;
			if(dv!=null)
			{
				//保存排序顺序
				int[] orderids = new int[dv.Count];
				for(int i=0;i<dv.Count;i++)
				{
					// An empty orderid falls back to the row's position.
					if(dv[i]["orderid"].ToString().Length!=0)
						orderids[i]=(int)dv[i]["orderid"];
					else
						orderids[i]=i;
					dv[i]["orderid"]=i;
					dv[i].EndEdit();
				}
				// The first row alone decides the path, so dv must hold at least one row.
				string itemType=dv[0]["itemtype"].ToString();
				if(itemType=="预定义公式")
				{
					success=this.UpdateRows(dv);
				}
				else //修改项目名称
				{
					if(!this.UpdateRows(dv))
						return false;
					//暂存一份其他数据项目
					DataView dvtemp=this.QueryByCondition(null);
					if(itemType=="数值项目")
					{
						for(int i=0;i<dvtemp.Count;i++)
						{
							string formular=dvtemp[i]["dbformular"].ToString();
							for(int j=0;j<orderids.Length;j++)
								formular=formular.Replace("att"+orderids[j].ToString("00"),"ttemp"+j.ToString("00"));
							formular=formular.Replace("ttemp","att");
							dvtemp[i]["dbformular"]=formular;
							dvtemp[i].EndEdit();
						}
					}
					else //文字项目
					{
						for(int i=0;i<dvtemp.Count;i++)
						{
							string formular=dvtemp[i]["dbformular"].ToString();
							for(int j=0;j<orderids.Length;j++)
								formular=formular.Replace("attstring"+orderids[j].ToString("00"),"ttemp"+j.ToString("00"));
							formular=formular.Replace("ttemp","attstring");
							dvtemp[i]["dbformular"]=formular;
							dvtemp[i].EndEdit();
						}
					}
					success=this.UpdateRows(dvtemp);
				}

			}
			return success;
		}
		#endregion

		private static string EscapeSql(string value)
		{
			return value==null?null:value.Replace("'","''");
		}
	}
}
