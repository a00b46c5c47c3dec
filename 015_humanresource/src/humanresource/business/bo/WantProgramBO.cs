/*
 * Business object for recruitment requirement plans, read from the v_wantprogram view. It adds a
 * filtered query, a builder for keyword search conditions, and an Update that needs a department
 * position.
 */
namespace humanresource.business.bo 
{
	using System.Data;
	using System;
	/// <summary>
	/// 业务对象: WantProgramBO
	/// 功能描述: 需求计划单业务对象
	/// </summary>
	public class WantProgramBO : DefaultWantProgramBO , humanresource.business.bi.WantProgramBI
	{
		#region 查询
		
		/// <summary>
		/// 按限制条件检索需求计划记录集
		/// </summary>
		/// <param name="strWhere">SQL限制条件</param>
		/// <returns>需求计划信息记录集</returns>
		public DataView GetWantprogramDataView(string strWhere)
		{
			DataView dv = null;
									
			try
			{	//去除职务ID不能为空得到定义视图
				// The view is always limited to rows with a department position. Extra conditions
				// are therefore joined with AND, not added after WHERE.
				string strSQL = " select * from v_wantprogram where deptpositionid is not null ";

				if(strWhere!=null && strWhere.Length>0)
				{
					strSQL = strSQL + " and " + strWhere;
				}
			
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"v_wantprogram");
				if(this.IsShowChineseColumnName == true)
				{	
					dv.Table.Columns["deptname"].Caption="部门名称";
					dv.Table.Columns["manager"].Caption="部门主管";
					dv.Table.Columns["positionname"].Caption="职务名称";
					dv.Table.Columns["inreasoncout"].Caption="合理人数";
					dv.Table.Columns["degreedesire"].Caption="文化要求";
					dv.Table.Columns["agedesire"].Caption="年龄要求";
					dv.Table.Columns["programcount"].Caption="计划人数";
					dv.Table.Columns["description"].Caption="描述";
					dv.Table.Columns["deptid"].Caption="部门编号";
					dv.Table.Columns["rcount"].Caption="缺口人数";
					dv.Table.Columns["deptpositionid"].Caption="部门职务编号";
					
				}
			}
			catch (Exception e)
			{
				this.ProcessException("检索招聘计划失败",e.Message);
			}
			
			return dv;
		}

		/// <summary>
		/// 查询关键字符串
		/// </summary>
		public string GetQueryKeyString(string txtstring)
		{
			try
			{
				txtstring=txtstring.Replace("'","''");
				txtstring=txtstring.Replace("[","''");
				// Builds a LIKE test for each of nine columns, joined by OR. For example, "abc"
				// gives positionname like '%abc%' or deptname like '%abc%' and so on. A null
				// argument throws inside the try, and the method returns an empty string.
				System.Text.StringBuilder sb = new System.Text.StringBuilder("positionname{0}"+txtstring+"{1} or deptname{0}"+txtstring+"{1} or manager{0}"+txtstring+"{1} or inreasoncout{0}"+txtstring+"{1} or  degreedesire{0}"+txtstring+"{1} or  agedesire{0}"+txtstring+"{1} or  programcount{0}"+txtstring+"{1} or  description{0}"+txtstring+"{1} or  employcount{0}"+txtstring+"{1}");
				sb.Replace("{0}"," like '%");
				sb.Replace("{1}","%'");
				return sb.ToString();
			}
			catch
			{
				return string.Empty;
			}
		}

		#endregion
		public override bool Update()
		{
			// An empty position is rejected through ProcessException before anything is written.
			if(this.DEPTPOSITIONID==null||this.DEPTPOSITIONID.Length==0)
			{
				ProcessException("更新失败","必须选择一个部门职位！");
				return false;
			}
			// When no plan row has this position yet, the position ID is moved to NewID and
			// DEPTPOSITIONID is cleared before the base Update runs.
			if(this.GetCountByCondition("deptpositionid='"+this.DEPTPOSITIONID.Replace("'","''")+"'")==0)
			{
				this.NewID=this.DEPTPOSITIONID;
				this.DEPTPOSITIONID=null;
			}
			return base.Update();
		}
	}
}
