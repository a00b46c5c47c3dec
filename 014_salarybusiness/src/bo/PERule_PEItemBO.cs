/*
 * Manages which assessment items are linked to which rule, and copies a rule with all its item
 * links under a new name. Each instance gets its own rule BI and item BI from BOFactory. Their
 * FireBusinessError events are forwarded into this object's ProcessException, so their failures
 * come out through this object's error path. CopyRule uses the rule BI to check the new name and
 * insert the new rule, then reinserts the source rule's link rows against the new ID.
 */
using System;
using System.Data;
using etier.util;
using etier.db;
using etier.business;
using etier.business.common;
using salary.business.bi;
using static salary.business.ABOFactory;
namespace salary.business.bo
{
	/// <summary>
	/// 规则项目关系BO。
	/// </summary>
	public class PERule_PEItemBO : DefaultPERule_PEItemBO,PERule_PEItemBI
	{
		PERuleBI _rulebi = BOFactory.GetPERuleBI();
		PEItemBI _itembi = BOFactory.GetPEItemBI();
		public PERule_PEItemBO()
		{
			_rulebi.FireBusinessError+=new BusinessErrorEventHandler(bi_FireBusinessError);
			_itembi.FireBusinessError+=new BusinessErrorEventHandler(bi_FireBusinessError);
		}
		#region IPERule_PEItemBI 成员
		public bool SetRuleItem(string[] itemids,string ruleid)
		{
			if(itemids == null || itemids.Length==0 || ruleid == null || ruleid.Length==0)
			{
				return false;
			}

			// Builds peruleid = rule and (peitemid = a or peitemid = b ...); for example, items
			// {3,7} give (peitemid='3' or peitemid='7'). Deleting the matching links first stops
			// an item that is assigned again from being linked twice.
			string strWhere = "peruleid ='"+StringConvert.ToSqlString(ruleid)+"' and (peitemid='"+StringConvert.ToSqlString(itemids[0])+"'";
			for(int i=1;i<itemids.Length;i++)
			{
				strWhere += " or peitemid='"+StringConvert.ToSqlString(itemids[i])+"'";
			}
			strWhere +=")";
			if(this.DeleteByCondition(strWhere))
			{
				// The 1=2 condition returns no rows but keeps the table's columns, which gives an
				// empty view to add the new link rows to.
				DataView dv = this.QueryByCondition("1=2");
				for(int i=0;i<itemids.Length;i++)
				{
					DataRowView drv = dv.AddNew();
					drv["peitemid"] = itemids[i];
					drv["peruleid"] = ruleid;
				}
				return this.InsertRows(dv);
			}
			else
			{
				return false;
			}
		}
		public bool CancelRuleItem(string[] ruleitemids)
		{
			if(ruleitemids != null && ruleitemids.Length>0)
			{
				string strWhere = "perule_peitemid='"+StringConvert.ToSqlString(ruleitemids[0])+"'";
				for(int i=1;i<ruleitemids.Length;i++)
				{
					strWhere+= " or perule_peitemid='"+StringConvert.ToSqlString(ruleitemids[i])+"'";
				}
				return this.DeleteByCondition(strWhere);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		///得到规则中的项目集
		/// </summary>
		public DataView GetItemsByRuleID(string ruleid)
		{
			DataView dv = null ;
			try
			{
				
				string sql = "SELECT perule_peitemid,itemcode,itemname,itemclass,displayformular,dbformular,description  FROM v_perule_peitem" ;
				// Without a rule ID no query runs and null is returned. If the query itself fails,
				// ProcessException reports it and null is also returned.
				if(ruleid!=null&&ruleid.Length!=0)
				{
					sql+=" WHERE peruleid='"+StringConvert.ToSqlString(ruleid)+"' order by itemcode" ;
					dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"v_perule_peitem") ;
					if(IsShowChineseColumnName)
					{
						dv.Table.Columns["perule_peitemid"].Caption="规则项目编号";
						dv.Table.Columns["itemcode"].Caption="考核项目代码";
						dv.Table.Columns["itemname"].Caption="考核项目名称";
						dv.Table.Columns["itemclass"].Caption="考核项目类型";
						dv.Table.Columns["displayformular"].Caption="显示公式";
						dv.Table.Columns["dbformular"].Caption="数据公式";
						dv.Table.Columns["description"].Caption="备注";
					}
				}
					
			}
			catch(Exception c_e)
			{ 
				ProcessException("检索数据集失败",c_e.Message) ;
			}
    	
			return dv ;
		}




		public bool CopyRule(string srcruleid,string destrulename)
		{
			if(destrulename==null||destrulename.Length==0)
			{
				ProcessException("复制规则错误","规则名称不能为空！");
				return false;
			}

			DataView dv1 = this._rulebi.QueryByCondition("rulename='"+StringConvert.ToSqlString(destrulename)+"'");
			if(dv1!=null && dv1.Count > 0)
			{
				ProcessException("复制规则错误","此名称规则已经存在！");
				return false;
			}
			else
			{
				// PERULEID points at the source rule here and is moved to the new rule's ID only
				// after the insert succeeds.
				this.PERULEID = srcruleid;
				DataView dv = this.QueryByCondition("peruleid='"+StringConvert.ToSqlString(srcruleid)+"'");
				// If the source rule has no items, the copy fails before any new rule is inserted.
				if(dv!=null && dv.Count>0)
				{
					this._rulebi.RULENAME = destrulename;
					if(this._rulebi.Insert())
					{
						for(int i=0;i<dv.Count;i++)
						{
							// Each copied row is pointed at the new rule and its own key is
							// cleared, so InsertRows creates new link rows rather than reusing the
							// source keys.
							dv[i]["peruleid"] = int.Parse(this._rulebi.PERULEID);
							dv[i]["perule_peitemid"] = System.DBNull.Value;
						}
						this.PERULEID = this._rulebi.PERULEID;
						return this.InsertRows(dv);
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
		}
		#endregion

		private void bi_FireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			this.ProcessException(e.OperateInfo,e.ErrMsg);
		}
	}
}
