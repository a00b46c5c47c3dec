/*
 * Holds seventeen column names in one static array, with DptParnt at index 0 and DptHouseGasValue
 * at 16.
 */
namespace humanresource.business.bi
{
	/// <summary>
	/// 数字部门表 Hrms_Dpt 的列名，与 DefaultShuziDeptBO 的查询列同序
	/// </summary>
	public struct ShuziDeptEnColumn
	{
		/// <summary>
		/// Readonly guards only the reference, so the entries can still be reassigned.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			"DptParnt",
			"DptPrcNo",
			"DptNo",
			"DptName",
			"DptTypeID",
			"DptAdd",
			"DptPhone",
			"DptMngr",
			"DptCntct",
			"DptCrtdBy",
			"DptCrtdDay",
			"DptHouseType",
			"DptHouseArea",
			"DptHouseCost",
			"DptHouseWaterValue",
			"DptHouseElectValue",
			"DptHouseGasValue"
		};
	}
}
