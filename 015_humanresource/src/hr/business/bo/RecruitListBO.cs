/*
 * Reads the recruitment list together with its user-defined extra columns, and gives access to the
 * interface that manages those columns. The query left-joins the custom column table onto the list
 * view inside a derived table, so filters can reach both standard and custom columns. It then
 * drops the join key and sets Chinese captions on the standard columns when requested.
 */
using System;
using etier.util;
using etier.business.common;
using humanresource.business;
using humanresource.business.bo;
using etier.db;

namespace hr.business.bo
{
	/// <summary>
	/// 招聘名单的业务对象
	/// </summary>
	public class RecruitListBO : DefaultRecruitListBO, hr.business.bi.RecruitListBI,hr.business.bi.DefaultRecruitListBI
	{
		#region ========================业务逻辑处理方法=========================
		/// <summary>
		/// 检索数据集
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>DataView</returns>
		public override System.Data.DataView QueryByCondition(string strWhere) 
		{
			System.Data.DataView dvResult = null;
			string strSql = null;
			try 
			{
				//连同自定义列一起查询
				strSql = "select * from ("
					+ "SELECT recruitlistid,deptid,deptname,positionname, recruitcount,recruitreason,startdate,sex,marriage,agefrom,ageto,degree,major,language,languagelevel,computerlevel,experience,relatedexperience,[character],technical,others,validdate,netjobno" +
					",t_customercolumn_recruitlist.*" 
					+ " FROM v_recruitlist left join t_customercolumn_recruitlist on v_recruitlist.recruitlistid=t_customercolumn_recruitlist.customercolumn_recruitlistid) a";

				//设置过滤条件
				if (strWhere != null && strWhere.Length != 0) 
				{
					// Wrapping the join as derived table a lets strWhere name any column, standard
					// or custom, without a table prefix. The left join keeps list rows that have
					// no custom values, with those columns null.
					strSql = strSql + " WHERE " + strWhere;
				}						
				
				// The result table is named t_recruitlist. If the query throws, ProcessException
				// is called and null is returned.
				dvResult = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "t_recruitlist");	
				// The join key repeats recruitlistid, so it is removed from the result; the custom
				// columns stay under their own names.
				dvResult.Table.Columns.Remove("customercolumn_recruitlistid");
                if (this.IsShowChineseColumnName)
                {
                    dvResult.Table.Columns["recruitlistid"].Caption = "招聘编号";
                    dvResult.Table.Columns["deptname"].Caption = "部门名称";
                    dvResult.Table.Columns["positionname"].Caption = "职务名称";
                    dvResult.Table.Columns["recruitcount"].Caption = "增补名额";
                    dvResult.Table.Columns["recruitreason"].Caption = "增补理由";
                    dvResult.Table.Columns["startdate"].Caption = "希望到岗日期";
                    dvResult.Table.Columns["sex"].Caption = "性别";
                    dvResult.Table.Columns["marriage"].Caption = "婚姻";
                    dvResult.Table.Columns["agefrom"].Caption = "年龄从";
                    dvResult.Table.Columns["ageto"].Caption = "年龄到";
                    dvResult.Table.Columns["degree"].Caption = "学历";
                    dvResult.Table.Columns["major"].Caption = "专业";
                    dvResult.Table.Columns["language"].Caption = "语言";
                    dvResult.Table.Columns["languagelevel"].Caption = "语言程度";
                    dvResult.Table.Columns["computerlevel"].Caption = "计算机程度";
                    dvResult.Table.Columns["experience"].Caption = "一般经验";
                    dvResult.Table.Columns["relatedexperience"].Caption = "相关经验";
                    dvResult.Table.Columns["character"].Caption = "性格";
                    dvResult.Table.Columns["technical"].Caption = "技能";
                    dvResult.Table.Columns["others"].Caption = "特殊要求";
                    dvResult.Table.Columns["validdate"].Caption = "招聘有效期限";
                    dvResult.Table.Columns["netjobno"].Caption = "网络编号";
                    // Only the standard columns get Chinese captions; custom columns keep whatever
                    // captions the query produced.
                    dvResult.Table.Columns["deptid"].Caption = "部门编号";
                }
			}
			catch(Exception e) 
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dvResult;
		}

        /// <summary>
        /// 取自定义列BI
        /// </summary>
        /// <returns></returns>
        public humanresource.business.bi.CustomColumnTableBI GetCustomColumnTableBI() 
        {
            // Each call returns a new instance bound to the key recruitlist, which matches the
            // suffix of the joined t_customercolumn_recruitlist table.
            return new humanresource.business.bo.CustomColumnTableBO("recruitlist");
        }	
		#endregion ========================以上均为业务逻辑处理=========================
	}
}
