using System;
using System.Data;
using etier.db;

namespace humanresource.business.bo
{
	/// <summary>
	/// 中卡考勤机的部门接口：etier的部门增删改时同步到考勤机数据库的 Dept 表（列同 DefaultZKaDeptBO）
	/// </summary>
	public class ZKaExtendDepartmentBO : etier.business.bo.DepartmentBO
	{
		private static string SqlText(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}

		public override bool Insert()
		{
			if (!base.Insert())
				return false;
			try
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery("insert into Dept (DEPTNO,DEPTNAME,PARENTNO) values ('" + SqlText(DEPTID) + "','" + SqlText(DEPTNAME) + "','" + SqlText(PARENTDEPTID) + "')");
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
				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery("update Dept set DEPTNAME='" + SqlText(DEPTNAME) + "'" + (PARENTDEPTID != null ? ",PARENTNO='" + SqlText(PARENTDEPTID) + "'" : "") + " where DEPTNO='" + SqlText(DEPTID) + "'");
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
				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery("delete from Dept where DEPTNO='" + SqlText(DEPTID) + "'");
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
