/*
 * The struct only holds one static array of 39 column names and has no instance fields.
 */
namespace humanresource.business.bi
{
	/// <summary>
	/// 金蝶职员表 t_emp 的列名，与 DefaultEmpBO 的查询列同序
	/// </summary>
	public struct EmpEnColumn
	{
		/// <summary>
		/// Indexes run from 0 (FItemID) to 38 (FMobilePhone). Readonly fixes only the array
		/// reference, so callers can still overwrite entries.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"FItemID",
			"FGender",
			"FBirthday",
			"FEmail",
			"FAddress",
			"FPhone",
			"FID",
			"FDuty",
			"FDegree",
			"FHireDate",
			"FLeaveDate",
			"FEmpGroupID",
			"FItemDepID",
			"FBankID",
			"FBankAccount",
			"FNote",
			"FBrNO",
			"FName",
			"FParentID",
			"FDeleted",
			"FDepartmentID",
			"FEmpGroup",
			"FNumber",
			"FShortNumber",
			"FIsCreditMgr",
			"FCreditPeriod",
			"FCreditLevel",
			"FProfessionalGroup",
			"FOperationGroup",
			"FModifyTime",
			"FJobTypeID",
			"FAllotPercent",
			"FCreditDays",
			"FCreditAmount",
			"FOtherARAcctID",
			"FOtherAPAcctID",
			"FPreARAcctID",
			"FPreAPAcctID",
			"FMobilePhone"
		};
	}
}
