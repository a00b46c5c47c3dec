/*
 * Each subclass supplies a table name and three column names. Every single-row change to a
 * department is then repeated as SQL on that table through BeldeViaDBAccess. Insert and Update
 * write the etier department first and mirror it only if that succeeds. Delete removes the mirror
 * row first, so a failed mirror stops the deletion. Multi-row insert and delete-by-condition are
 * refused. Table and column names go into the SQL as given; only values pass through SqlText.
 */
using System;
using System.Data;
using etier.db;

namespace humanresource.business.bo
{
	/// <summary>
	/// 考勤机的部门接口：etier的部门增删改时同步到考勤机数据库的部门表（表名和编号、名称、上级部门的列名由各考勤机给出）
	/// </summary>
	public abstract class AttMachineDepartmentBO : etier.business.bo.DepartmentBO
	{
		private string _table;
		private string _idcolumn;
		private string _namecolumn;
		private string _parentcolumn;

		protected AttMachineDepartmentBO(string table, string idcolumn, string namecolumn, string parentcolumn)
		{
			_table = table;
			_idcolumn = idcolumn;
			_namecolumn = namecolumn;
			_parentcolumn = parentcolumn;
		}

		private static string SqlText(object value)
		{
			// Quotes are doubled, so O'Neil becomes O''Neil. Convert.ToString(null) gives an empty
			// string, so a null value is written as ''.
			return Convert.ToString(value).Replace("'", "''");
		}

		public override bool Insert()
		{
			if (!base.Insert())
				return false;
			try
			{
				// If this statement fails, the etier department row has already been inserted and
				// the method still returns false.
				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery("insert into " + _table + " (" + _idcolumn + "," + _namecolumn + "," + _parentcolumn + ") values ('" + SqlText(DEPTID) + "','" + SqlText(DEPTNAME) + "','" + SqlText(PARENTDEPTID) + "')");
				return true;
			}
			catch (Exception e)
			{
				ProcessException("同步考勤机部门失败", e.Message);
				return false;
			}
		}

		public override bool Update()
		{
			if (!base.Update())
				return false;
			try
			{
				// The parent column is changed only when PARENTDEPTID is not null.
				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery("update " + _table + " set " + _namecolumn + "='" + SqlText(DEPTNAME) + "'" + (PARENTDEPTID != null ? "," + _parentcolumn + "='" + SqlText(PARENTDEPTID) + "'" : "") + " where " + _idcolumn + "='" + SqlText(DEPTID) + "'");
				return true;
			}
			catch (Exception e)
			{
				ProcessException("同步考勤机部门失败", e.Message);
				return false;
			}
		}

		public override bool Delete()
		{
			try
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery("delete from " + _table + " where " + _idcolumn + "='" + SqlText(DEPTID) + "'");
			}
			catch (Exception e)
			{
				ProcessException("同步考勤机部门失败", e.Message);
				return false;
			}
			return base.Delete();
		}

		public override bool DeleteByCondition(string strWhere)
		{
			ProcessException("删除多行失败", "如果连接了考勤机程序，只能单行删除！");
			return false;
		}

		public override bool InsertRows(DataView dv)
		{
			ProcessException("增加多行失败", "如果连接了考勤机程序，只能增加一条记录！");
			return false;
		}
	}
}
