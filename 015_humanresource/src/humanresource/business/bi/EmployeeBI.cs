/*
 * Extends the DefaultEmployeeBI record with the operations called on employees. These include
 * condition-based queries that return a DataView, dismissal and recovery, picture and ID-copy
 * storage, per-user alert switches, and work-number handling by department prefix. Several
 * members, such as Dismiss, UpdatePicture and ClearPicture, take no employee key, so the record
 * they act on can come only from the instance's own state, which must be set or loaded first.
 */
using System.Data;
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	public interface EmployeeBI : DefaultEmployeeBI , BusinessInterface, BaseBI 
	{
		#region properties
		/// <summary>
		/// Write-only: implementers accept a value, but callers cannot read it back through this
		/// interface.
		/// </summary>
		bool IsDismiss 
		{
			set;
		}
		#endregion
	
		#region functions
		DataView QueryAllByCondition(string strWhere);
		DataView QuerySimpleByCondition(string strWhere);
		DataView QueryAllSimpleByCondition(string strWhere);
		bool	Dismiss(bool ischangstatus,string StrDate, string leavetype, string desc);
		bool UpdatePicture(string strFile);
		/// <summary>
		/// Alerts come in Set, Cancel and Is groups keyed by a user ID. Only the birthday setter
		/// also takes a lunar-date flag, and IsLunarBirthday reads that flag back.
		/// </summary>
		bool SetBirthdayAlert(string  userid, bool isLunarDate);
		bool CancelBirthdayAlert(string  userid);
		bool IsBirthdayAlert(string  userid);
		bool IsLunarBirthday(string  userid);
		bool ChcekWorkNoOnly(string WorkNO);
		bool ChcekIdentityCardOnly(string WorkNO);
		DataView QueryBYDept(string DeptId);
		DataView QueryBYState(bool IsIncumbency,string StrWhere);
		bool Recover(string deptid,string strDate,string desc,bool bnewno);
		bool ServiceLengthAccount();
		bool SetCtayAlter(string userid);
		bool SetMarryAlter(string Date,string userid);
		bool CancelCtayAlter(string userid);
		bool CancelMarryAlter(string userid);
		bool IsCtayAlter(string userid);
		bool IsMarryAlter(string userid);
		void ClearPicture();
		/// <summary>
		/// Takes an array of IDs, so several rows are removed in one call;
		/// EmployeeCustomTableBI.DeleteByIDs has the same shape.
		/// </summary>
		bool DeleteByIDs(string[] selectedids);
		DataView GetSelectPrintEmployee(string strWhere, bool bDeptPath);
		bool IsEmptyDept(string deptid);
		DataView GetDeptEmployeeBeadroll(string strWhere);
		DataView GetDissEmployee(string strWhere);
		DataView GetDeptPrefix(string deptid);
		/// <summary>
		/// Takes a prefix string and returns an int. GetDeptPrefix, SetDeptWorkNo and
		/// GetUnusedWorkNo also work with a prefix, together with a length or a first number.
		/// </summary>
		int GetNewEmployeeNo(string prefix);
		bool SetDeptWorkNo(string deptid,string prefixstring, int iLength,int firstNumber);
		bool SaveOrderByDataView(DataView dv);
		/// <summary>
		/// Neither retrieve method takes an argument, so the employee number or name must already
		/// be set on the instance before the call.
		/// </summary>
		bool RetrieveByEmployeeNo();
		bool RetrieveByEmployeeName();
		bool UpdateDeptID(string condition,string newid);
		bool UpdateIDCopy(string employeeid,string employeename,string filename);
		string GetIDCopy(string employeeid);
		DataView QueryWithMultiDept(string condition);
		DataView QueryTop100WithMultiDept(string condition);
		DataView QueryEmployeePosition(string condition);
		string GetPositionLevelByEmployeeID(string employeeid);
		DataView QueryWithoutContractFromMonthByCondition(string strWhere);
		DataView GetUnusedWorkNo(string profix,int length);
		DataView QueryHistoryReport(string condition,string period,string historydate,string enddate, int orglevel);
		DataView QueryInPeriod(string startdate,string enddate,string strWhere);
		bool UpdatePositionSalary(decimal Oldsalary,decimal newsalary);
		DataView QueryAddressBook(string strWhere);
		string GetDeptPositionIDByEmployeeID(string employeeid);
		bool PrepareLeave(string employeeid, string date);
		#endregion

	}

}
