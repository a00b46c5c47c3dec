/*
 * AccountBO extends the generated account object with three things. It copies an account with its
 * salary items inside one transaction. It queries audited accounts, optionally limited by a
 * department condition. It validates account names. Values in the WHERE text go through
 * StringConvert.ToSqlString, while a department condition is placed as given inside a subquery on
 * t_account_dept. Failures are reported through ProcessException and a false return.
 */
using System;
using System.Data;
using etier.db;
using etier.util;
using salary.business.bi;
using salary.util;

namespace salary.business.bo
{
	/// <summary>
	/// 工资帐套
	/// </summary>
	public class AccountBO : DefaultAccountBO, AccountBI
	{
		public AccountBO()
		{
		}

		/// <summary>
		/// 复制帐套：新建名为destaccountname的帐套，并复制源帐套的工资项目和所用部门
		/// </summary>
		public bool CopyAccount(string srcaccountid, string destaccountname)
		{
			IDBAccess dba = DBAccessFactory.GetDBAccess();
			try
			{
				this.ACCOUNTID = srcaccountid;
				// Retrieve loads the source into this object, so DESCRIPTION below is the source
				// account's description.
				if (!this.Retrieve())
				{
					ProcessException("复制帐套失败", "源帐套不存在！");
					return false;
				}
				string destid = this.NewID;
				dba.BeginTransaction();
				// The new account starts UNAUDITED and takes the source's description.
				dba.ExecNonQuery("INSERT INTO t_account (accountid,accountname,accountstatus,description) VALUES ('" + StringConvert.ToSqlString(destid) + "','" + StringConvert.ToSqlString(destaccountname) + "','" + AccountStatus.UNAUDITED + "','" + StringConvert.ToSqlString(this.DESCRIPTION) + "')");
				// ORDER BY oid keeps the item order, and ids[i] is matched to item i.
				DataView items = dba.QueryDataView("SELECT itemname,itemtype,displayformular,dbformular,description,oid FROM t_salaryitem WHERE accountid='" + StringConvert.ToSqlString(srcaccountid) + "' ORDER BY oid", "t_salaryitem");
				// GetNewIds is called only when there are items. For example, 3 items get 3 new
				// ids, and an account with no items gets just its t_account row.
				string[] ids = items.Count > 0 ? dba.GetNewIds("t_salaryitem", items.Count) : new string[0];
				for (int i = 0; i < items.Count; i++)
				{
					// An empty oid is stored as SQL null instead of an empty string.
					dba.ExecNonQuery("INSERT INTO t_salaryitem (salaryitemid,accountid,itemname,itemtype,displayformular,dbformular,description,oid) VALUES ('" + ids[i] + "','" + StringConvert.ToSqlString(destid) + "','"
						+ StringConvert.ToSqlString(items[i]["itemname"].ToString()) + "','" + StringConvert.ToSqlString(items[i]["itemtype"].ToString()) + "','"
						+ StringConvert.ToSqlString(items[i]["displayformular"].ToString()) + "','" + StringConvert.ToSqlString(items[i]["dbformular"].ToString()) + "','"
						+ StringConvert.ToSqlString(items[i]["description"].ToString()) + "'," + (items[i]["oid"].ToString().Length == 0 ? "null" : "'" + StringConvert.ToSqlString(items[i]["oid"].ToString()) + "'") + ")");
				}
				dba.EndTransaction(true);
				// After a successful copy this object describes the new account; other loaded
				// fields such as DESCRIPTION still hold the source's values.
				this.ACCOUNTID = destid;
				this.ACCOUNTNAME = destaccountname;
				this.ACCOUNTSTATUS = AccountStatus.UNAUDITED;
				return true;
			}
			catch (Exception ex)
			{
				// Any exception rolls back the inserts made so far.
				dba.EndTransaction(false);
				ProcessException("复制帐套失败", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 取得当前使用(已审核)的帐套
		/// </summary>
		public DataView GetCurrentAccount()
		{
			return this.QueryByCondition("accountstatus='" + AccountStatus.AUDITED + "'");
		}

		/// <summary>
		/// 取得满足部门条件的部门所用的当前(已审核)帐套
		/// </summary>
		public DataView GetCurrentAccountByDeptCondition(string condition)
		{
			string where = "accountstatus='" + AccountStatus.AUDITED + "'";
			// A null or empty condition leaves every audited account in the result.
			if (condition != null && condition.Length != 0)
			{
				where += " and accountid in (select accountid from t_account_dept where " + condition + ")";
			}
			return this.QueryByCondition(where);
		}

		/// <summary>
		/// 验证帐套：名称不能为空，也不能与其它帐套重名
		/// </summary>
		public bool Validate()
		{
			if (this.ACCOUNTNAME == null || this.ACCOUNTNAME.Trim().Length == 0)
			{
				ProcessException("验证帐套失败", "帐套名称不能为空！");
				return false;
			}
			// The name is trimmed before comparing, so "A " and "A" count as the same name.
			string where = "accountname='" + StringConvert.ToSqlString(this.ACCOUNTNAME.Trim()) + "'";
			// When an id is set, that account's own row is excluded so it does not clash with
			// itself. A new account without an id is checked against every row.
			if (this.ACCOUNTID != null && this.ACCOUNTID.Length != 0)
			{
				where += " and accountid<>'" + StringConvert.ToSqlString(this.ACCOUNTID) + "'";
			}
			if (this.GetCountByCondition(where) > 0)
			{
				ProcessException("验证帐套失败", "帐套名称已存在！");
				return false;
			}
			return true;
		}

		/// <summary>
		/// 取得满足部门条件的部门所用的全部帐套
		/// </summary>
		public DataView QueryByDeptCondition(string condition)
		{
			if (condition == null || condition.Length == 0)
			{
				return this.QueryByCondition(null);
			}
			return this.QueryByCondition("accountid in (select accountid from t_account_dept where " + condition + ")");
		}
	}
}
