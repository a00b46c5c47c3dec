/*
 * A static holder for the Employee table's 53 column names in one array; the struct carries no
 * instance data.
 */
namespace humanresource.business.bi
{
	/// <summary>
	/// 考勤机员工表 Employee 的列名，与 DefaultZKaEmployeeBO 的查询列同序
	/// </summary>
	public struct ZKaEmployeeEnColumn
	{
		/// <summary>
		/// Positions run from 0 (EMPNO) to 52 (EDITTAG), with X1 to X9 at 14 to 22. Readonly fixes
		/// only the array reference.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"EMPNO",
			"EMPNO2",
			"PXNO",
			"CARDXLH",
			"CARDKH",
			"CARDBY",
			"ISSENDCARD",
			"CARDVALIDTIME",
			"ISCARDZX",
			"ISCARDZXTIME",
			"ICCARDTYPE",
			"XM",
			"XB",
			"DEPTNO",
			"X1",
			"X2",
			"X3",
			"X4",
			"X5",
			"X6",
			"X7",
			"X8",
			"X9",
			"MZ",
			"PARTGROUP",
			"EDUCATION",
			"ZWNAME",
			"SFZ",
			"MOBILNUM",
			"LXDH",
			"JTZZ",
			"ZZDZ",
			"RZSJ",
			"LZSJ",
			"KQKSSJ",
			"YGLB",
			"YGGZ",
			"ZZSF",
			"ZSLB",
			"KQLB",
			"MJALLOW",
			"MJPW",
			"USRNAME",
			"USRPW",
			"USRADNAME",
			"USRADPW",
			"ROLNAME",
			"QXFW",
			"ZHYXZT",
			"BZ",
			"PHOTO",
			"LASTEDITTIME",
			"EDITTAG"
		};
	}
}
