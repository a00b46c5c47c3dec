/*
 * Rejects saving a rule whose name another rule already uses, reporting the error through
 * ProcessException; otherwise it defers to the base Update.
 */
using etier.util;
using etier.db;
using etier.business;
using salary.business.bi;

namespace salary.business.bo
{
	/// <summary>
	/// 考核规则的业务对象实现
	/// </summary>
	public class PERuleBO : DefaultPERuleBO,PERuleBI
	{
		/***********************************
		 * 存储修改后的新的信息 
		 * 返回：
		 * true
		 * false
		 * **********************************/
		public override bool Update()
		{
			//验证规则名称是否存在
			string strWhere = "rulename='"+StringConvert.ToSqlString(this.RULENAME)+"'";
			// When an ID is set, that record is left out of the check, so saving a rule again
			// under its own name still passes.
			if(this.IDValue!=null && this.IDValue.Length>0)
			{
				strWhere += " and peruleid<>"+ this.IDValue;
			}
			if(base.GetCountByCondition(strWhere)>0)
			{
				this.ProcessException("保存规则失败","规则名称已经存在！");
				return false;
			}
			else
			{
				return base.Update ();
			}
		}

	}
}
