/*
 * Holds the database column names for EquCard records as string constants plus an ordered Columns
 * array, in two structs, and declares the EquCardBI interface, which adds no members and only
 * combines DefaultEquCardBI with the framework's BusinessInterface and BaseBI. Callers can loop
 * over Columns to find which of these fields a DataTable carries, as DefaultHREmployeeBO does with
 * HREmployeeEnColumn.
 */
using etier.business;

namespace humanresource.business.bi
{
	public struct EquCardEnColumn
	{	
		public const string CARDNO="CardNO";
		public const string EMPLID="EmplID";
		public const string EMPLNAME="EmplName";
		public const string CARDTYPE="CardType";
		public const string CARDSTATUS="CardStatus";
		public const string CHGTYPENO="ChgTypeNo";
		public const string BALANCEVALIDDATE="BalanceValidDate";
		public const string VALIDDATE="ValidDate";
		public const string PWS="Pws";
		public const string OPERDATE="OperDate";
		public const string OPERID="OperId";
		public const string DRCARDTYPE="DrCardType";
		public const string DRTEAMID="DrTeamId";
		public const string ENDDATE="EndDate";

		/// <summary>
		/// Holds the fourteen constants in declaration order, so any SQL column list built by
		/// walking this array comes out in this order.
		/// </summary>
		public static readonly string[] Columns = new string[] {
			CARDNO,
			EMPLID,
			EMPLNAME,
			CARDTYPE,
			CARDSTATUS,
			CHGTYPENO,
			BALANCEVALIDDATE,
			VALIDDATE,
			PWS,
			OPERDATE,
			OPERID,
			DRCARDTYPE,
			DRTEAMID,
			ENDDATE,
		};
	}	

	/// <summary>
	/// Carries the same constant names, the same values and the same Columns order as
	/// EquCardEnColumn, so the two structs are interchangeable only while every edit to one is
	/// mirrored in the other.
	/// </summary>
	public struct EquCardCnColumn
	{	
		public const string CARDNO="CardNO";
		public const string EMPLID="EmplID";
		public const string EMPLNAME="EmplName";
		public const string CARDTYPE="CardType";
		public const string CARDSTATUS="CardStatus";
		public const string CHGTYPENO="ChgTypeNo";
		public const string BALANCEVALIDDATE="BalanceValidDate";
		public const string VALIDDATE="ValidDate";
		public const string PWS="Pws";
		public const string OPERDATE="OperDate";
		public const string OPERID="OperId";
		public const string DRCARDTYPE="DrCardType";
		public const string DRTEAMID="DrTeamId";
		public const string ENDDATE="EndDate";

		public static readonly string[] Columns = new string[] {
			CARDNO,
			EMPLID,
			EMPLNAME,
			CARDTYPE,
			CARDSTATUS,
			CHGTYPENO,
			BALANCEVALIDDATE,
			VALIDDATE,
			PWS,
			OPERDATE,
			OPERID,
			DRCARDTYPE,
			DRTEAMID,
			ENDDATE,
		};
	}	
}

namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for EquCard: 设备卡
	/// </summary>
	public interface EquCardBI : DefaultEquCardBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
