/*
 * Extends DepartmentBO so that each department change is mirrored into a second department table
 * reached through HRDeptBI. A mirror row gets a generated number and points back to the base row
 * by storing its DEPTID in its remark. Insert saves the base row first, then adds the mirror row
 * numbered one above the parent's largest child. Update renumbers the row and moves its employees
 * when the parent changes. Delete removes mirror rows by remark before deleting the base row, and
 * multi-row insert and delete are refused.
 */
using System;
using System.Data;
using etier.business;
using etier.business.bi;
using etier.business.bo;
using etier.business.util;
using humanresource.business.bi;
using humanresource.business.bo;

namespace humanresource.business.bo
{
	public class C2DeptBO : DepartmentBO
	{
		private HRDeptBI _deptbi;
		private HREmployeeBI _eremployeebi;
		public C2DeptBO()
		{
			this._deptbi = new HRDeptBO();
			this._eremployeebi = new HREmployeeBO();
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal; a null value
		/// passes through unchanged.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		
		public override bool Delete()
		{
			if (base.Retrieve())
			{
				this._deptbi.DeleteByCondition("remark='" + SqlQuote(base.DEPTID) + "'");
				return base.Delete();
			}
			else
			{
				base.ProcessException("删除失败", "员工编号不存在！");
				return false;
			}
		}
		
		public override bool DeleteByCondition(string strWhere)
		{
			base.ProcessException("删除多行失败", "如果连接了考勤机程序，只能单行删除！");
			return false;
		}
		
		public override bool Insert()
		{
			if (base.Insert())
			{
				this._deptbi.REMARK = base.DEPTID;
				this._deptbi.DEPTNAME = base.DEPTNAME;
				string hrdeptidByID = this._deptbi.GetHRDeptIDByID(base.PARENTDEPTID);
				string maxSonDeptIDByID = this._deptbi.GetMaxSonDeptIDByID(hrdeptidByID);
				// If the parent has no children, parent "01" gives "0100". The all-zero format of
				// the same width then turns 100+1 into "0101", restoring the leading zero that
				// int.Parse dropped.
				if (maxSonDeptIDByID == null || maxSonDeptIDByID.Length == 0)
				{
					maxSonDeptIDByID = hrdeptidByID + "00";
				}
				string zerostring = "";
				for (int i = 0; i < maxSonDeptIDByID.Length; i++)
				{
					zerostring += "0";
				}
				this._deptbi.DEPTNO = (int.Parse(maxSonDeptIDByID) + 1).ToString(zerostring);
				this._deptbi.NewID = this._deptbi.DEPTNO;
				this._deptbi.Insert();
				return true;
			}
			else
				return false;
		}
		
		public override bool InsertRows(DataView dv)
		{
			base.ProcessException("增加多行失败", "如果连接了考勤机程序，只能增加一条记录！");
			return false;
		}
		
		public override bool Update()
		{
			// The root department stands for the company, so only its name is written to sysinfo
			// and the base row is left untouched.
			if (base.DEPTID == Department.ROOTID)
			{
				try
				{
					string sql = "update sysinfo set gb='" + SqlQuote(base.DEPTNAME) + "' WHERE sysname='companyname'";
					ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
					return true;
				}
				catch (Exception e)
				{
					base.ProcessException("删除记录失败", e.Message);
					return false;
				}
			}
			else
			{
				DepartmentBI deptBI = new DepartmentBO();
				deptBI.DEPTID = base.DEPTID;
				if (deptBI.Retrieve())
				{
					if (base.PARENTDEPTID != null)
					{
						string newDEPTNO = null;
                        // A new number is built only when the parent changes, and the old number
                        // is read before UpdateIDs replaces it.
                        if (deptBI.PARENTDEPTID != base.PARENTDEPTID)
						{
							string parentID = this._deptbi.GetHRDeptIDByID(base.PARENTDEPTID);
							string maxSonDeptIDByID = this._deptbi.GetMaxSonDeptIDByID(parentID);
							if (maxSonDeptIDByID == null || maxSonDeptIDByID.Length == 0)
							{
								maxSonDeptIDByID = parentID + "00";
							}
							string zerostring = "";
							for (int i = 0; i < maxSonDeptIDByID.Length; i++)
							{
								zerostring += "0";
							}
							newDEPTNO = (int.Parse(maxSonDeptIDByID) + 1).ToString(zerostring);
							string oldDEPTNO = this._deptbi.GetHRDeptIDByID(base.DEPTID);
							this._eremployeebi.ChangeDeptID(oldDEPTNO, newDEPTNO);
							this._deptbi.UpdateIDs(oldDEPTNO, newDEPTNO);
						}
						string DEPTNAME = base.DEPTNAME;
						this._deptbi.UpdateName(base.DEPTID, DEPTNAME);
					}
					return base.Update();
				}
				else
					return this.Insert();
			}
		}
	}
}
