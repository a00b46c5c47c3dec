/*
 * Keeps the attendance device's Hrms_Emp and Hrms_Dpt tables in step with the HR database. Export
 * clears both device tables and copies every department and then every employee inside one device
 * transaction. LinkData runs the same copy but skips keys the device already has. Insert, Update
 * and Delete first change the HR row through EmployeeBO and then repeat the change on the device,
 * while the bulk InsertRows and DeleteByCondition always refuse. Both connections are taken once
 * in the constructor and shared by every method.
 */
using System;
using System.Data;
using etier.db;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// 数智考勤机的员工接口：人力资源系统的员工增删改时同步到考勤机数据库的 Hrms_Emp 表，
	/// 部门同步到 Hrms_Dpt 表（列同 DefaultShuziEmployeeBI、DefaultShuziDeptBO）
	/// </summary>
	public class ShuziExtendEmployeeBO : EmployeeBO, AttDataBI
	{
		/// <summary>
		/// Connection to the HR database, which is the source of every copy.
		/// </summary>
		IDBAccess dbEtier = null;
		/// <summary>
		/// Connection to the device database; all device writes and the transaction go through it.
		/// </summary>
		IDBAccess dbBeldeVia = null;

		public ShuziExtendEmployeeBO()
		{
			dbEtier = DBAccessFactory.GetDBAccess();
			dbBeldeVia = ABusinessParams.BusinessParams.BeldeViaDBAccess;
		}

		/// <summary>
		/// Turns a value into text for a quoted SQL literal by doubling single quotes, so O'Neil
		/// becomes O''Neil; null gives an empty string.
		/// </summary>
		private static string SqlText(object value)
		{
			return Convert.ToString(value).Replace("'", "''");
		}

		public bool ValidateDBAccess()
		{
			// The HR connection is checked first, so when both are down only the HR failure is
			// reported.
			if (dbEtier != null && dbEtier.IsValid())
			{
				if (dbBeldeVia != null && dbBeldeVia.IsValid())
					return true;
				this.ProcessException("数据库验证失败", "数智考勤机数据库连接失败！");
				return false;
			}
			this.ProcessException("数据库验证失败", "易天人力资源管理系统数据库连接失败！");
			return false;
		}

		/// <summary>
		/// 清空考勤机数据库的员工和部门，再把人力资源系统的部门和员工全部导出
		/// </summary>
		public bool Export()
		{
			try
			{
				dbBeldeVia.BeginTransaction();
				dbBeldeVia.ExecNonQuery("delete from Hrms_Emp");
				dbBeldeVia.ExecNonQuery("delete from Hrms_Dpt");
				this.CopyData(false);
				dbBeldeVia.EndTransaction(true);
				return true;
			}
			catch (Exception e)
			{
				// Any failure in the clear or the copy ends the transaction with false, and the
				// message goes to ProcessException instead of being thrown.
				dbBeldeVia.EndTransaction(false);
				this.ProcessException("导出错误", e.Message);
				return false;
			}
		}

		/// <summary>
		/// 把考勤机数据库中还没有的部门和员工补上，已有的保持不变
		/// </summary>
		public bool LinkData()
		{
			try
			{
				dbBeldeVia.BeginTransaction();
				this.CopyData(true);
				dbBeldeVia.EndTransaction(true);
				return true;
			}
			catch (Exception e)
			{
				dbBeldeVia.EndTransaction(false);
				this.ProcessException("连接数据错误", e.Message);
				return false;
			}
		}

		/// <summary>
		/// Departments are copied before employees; with bOnlyMissing each row costs one lookup by
		/// key on the device before its insert.
		/// </summary>
		private void CopyData(bool bOnlyMissing)
		{
			DataView dv = dbEtier.QueryDataView("select deptid,deptname,parentdeptid from u_department", "export");
			for (int i = 0; dv != null && i < dv.Count; i++)
			{
				if (bOnlyMissing && dbBeldeVia.QueryOneRecord("select DptNo from Hrms_Dpt where DptNo='" + SqlText(dv[i][0]) + "'") != null)
					continue;
				dbBeldeVia.ExecNonQuery("insert into Hrms_Dpt (DptNo,DptName,DptParnt) values ('" + SqlText(dv[i][0]) + "','" + SqlText(dv[i][1]) + "','" + SqlText(dv[i][2]) + "')");
			}
			dv = dbEtier.QueryDataView("select employeeno,employeename,sex,deptid from v_employee", "export");
			for (int i = 0; dv != null && i < dv.Count; i++)
			{
				if (bOnlyMissing && dbBeldeVia.QueryOneRecord("select EmpNo from Hrms_Emp where EmpNo='" + SqlText(dv[i][0]) + "'") != null)
					continue;
				dbBeldeVia.ExecNonQuery("insert into Hrms_Emp (EmpNo,EmpName,EmpSex,DptNo) values ('" + SqlText(dv[i][0]) + "','" + SqlText(dv[i][1]) + "','" + SqlText(dv[i][2]) + "','" + SqlText(dv[i][3]) + "')");
			}
		}

		public override bool Insert()
		{
			// The device row is written only after the HR insert succeeds; if the device insert
			// then fails, the HR row stays and false is returned.
			if (!base.Insert())
				return false;
			try
			{
				dbBeldeVia.ExecNonQuery("insert into Hrms_Emp (EmpNo,EmpName,EmpSex,DptNo) values ('" + SqlText(EMPLOYEENO) + "','" + SqlText(EMPLOYEENAME) + "','" + SqlText(SEX) + "','" + SqlText(DEPTID) + "')");
				return true;
			}
			catch (Exception e)
			{
				this.ProcessException("同步考勤机员工失败", e.Message);
				return false;
			}
		}

		public override bool Update()
		{
			// The employee number is the key on the device, so the old number is read before the update.
			EmployeeBO old = new EmployeeBO();
			old.EMPLOYEEID = EMPLOYEEID;
			// If the stored employee can't be read, the new number is used as the key, so a number
			// changed from A001 to A002 only matches the device row when the read succeeds.
			string oldno = old.Retrieve() ? old.EMPLOYEENO : EMPLOYEENO;
			if (!base.Update())
				return false;
			try
			{
				dbBeldeVia.ExecNonQuery("update Hrms_Emp set EmpNo='" + SqlText(EMPLOYEENO) + "',EmpName='" + SqlText(EMPLOYEENAME) + "',EmpSex='" + SqlText(SEX) + "',DptNo='" + SqlText(DEPTID) + "' where EmpNo='" + SqlText(oldno) + "'");
				return true;
			}
			catch (Exception e)
			{
				this.ProcessException("同步考勤机员工失败", e.Message);
				return false;
			}
		}

		public override bool Delete()
		{
			// Retrieve loads EMPLOYEENO, the device key; an unknown employee stops before either
			// database is touched.
			if (!Retrieve())
			{
				ProcessException("删除失败", "员工编号不存在！");
				return false;
			}
			try
			{
				// The device row goes first; if this throws, the HR row is kept and false is
				// returned.
				dbBeldeVia.ExecNonQuery("delete from Hrms_Emp where EmpNo='" + SqlText(EMPLOYEENO) + "'");
			}
			catch (Exception e)
			{
				this.ProcessException("同步考勤机员工失败", e.Message);
				return false;
			}
			return base.Delete();
		}

		public override bool DeleteByCondition(string strWhere)
		{
			// Bulk changes aren't repeated on the device row by row, so both bulk methods only
			// report and return false.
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
