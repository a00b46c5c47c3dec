/*
 * Names the columns of a performance record: four identifying fields, one hundred numbered item
 * slots PEITEM00 to PEITEM99, and a closing DESCRIPTION, 105 columns in all. PerformanceEnColumn
 * holds the lowercase keys and PerformanceCnColumn the captions, with both Columns arrays in the
 * same order, so an index into one finds the same field in the other. The item slots are
 * positional: slot nn always sits at index nn + 4 in either array. The consts are inlined into
 * calling assemblies at compile time, whereas each Columns array is one shared instance read at
 * run time.
 */
using System.ComponentModel.Design;

namespace salary.business.bi
{
	/// <summary>
	/// Lowercase column keys. Only the first four entries and the last carry names of their own;
	/// the hundred slots between them differ only by a two-digit suffix, which is zero-padded so
	/// that the keys peitem00 to peitem99 all have the same length and sort in numeric order as
	/// plain strings.
	/// </summary>
	public struct PerformanceEnColumn
	{
		/// <summary>
		/// PERFORMANCEID, EMPLOYEEID, PERULEID and PERFORMANCEDATE take indexes 0 to 3 of Columns;
		/// EMPLOYEEID and PERULEID have the same key text as in PERule_EmployeeEnColumn, and
		/// PERULEID also as in PERuleEnColumn.
		/// </summary>
		public const string PERFORMANCEID = "performanceid";
		public const string EMPLOYEEID = "employeeid";
		public const string PERULEID = "peruleid";
		/// <summary>
		/// The same key text appears as PerformanceDetailEnColumn.PERFORMANCEDATE; this is the last
		/// column before the item slots begin at index 4.
		/// </summary>
		public const string PERFORMANCEDATE = "performancedate";
		/// <summary>
		/// First item slot, at Columns[4]. The key carries only a position; no constant here links
		/// a slot to any assessment item id.
		/// </summary>
		public const string PEITEM00 = "peitem00";
		public const string PEITEM01 = "peitem01";
		public const string PEITEM02 = "peitem02";
		public const string PEITEM03 = "peitem03";
		public const string PEITEM04 = "peitem04";
		public const string PEITEM05 = "peitem05";
		public const string PEITEM06 = "peitem06";
		public const string PEITEM07 = "peitem07";
		public const string PEITEM08 = "peitem08";
		/// <summary>
		/// PEITEM09 is the last single-digit slot, at Columns[13]; the next slot, PEITEM10, is at
		/// Columns[14], and the padding keeps both keys eight characters long.
		/// </summary>
		public const string PEITEM09 = "peitem09";
		public const string PEITEM10 = "peitem10";
		public const string PEITEM11 = "peitem11";
		public const string PEITEM12 = "peitem12";
		public const string PEITEM13 = "peitem13";
		public const string PEITEM14 = "peitem14";
		public const string PEITEM15 = "peitem15";
		public const string PEITEM16 = "peitem16";
		public const string PEITEM17 = "peitem17";
		public const string PEITEM18 = "peitem18";
		public const string PEITEM19 = "peitem19";
		public const string PEITEM20 = "peitem20";
		public const string PEITEM21 = "peitem21";
		public const string PEITEM22 = "peitem22";
		public const string PEITEM23 = "peitem23";
		public const string PEITEM24 = "peitem24";
		public const string PEITEM25 = "peitem25";
		public const string PEITEM26 = "peitem26";
		public const string PEITEM27 = "peitem27";
		public const string PEITEM28 = "peitem28";
		public const string PEITEM29 = "peitem29";
		/// <summary>
		/// PEITEM30 sits at Columns[34]: 30 plus the four identifying columns ahead of the slots.
		/// </summary>
		public const string PEITEM30 = "peitem30";
		public const string PEITEM31 = "peitem31";
		public const string PEITEM32 = "peitem32";
		public const string PEITEM33 = "peitem33";
		public const string PEITEM34 = "peitem34";
		public const string PEITEM35 = "peitem35";
		public const string PEITEM36 = "peitem36";
		public const string PEITEM37 = "peitem37";
		public const string PEITEM38 = "peitem38";
		public const string PEITEM39 = "peitem39";
		public const string PEITEM40 = "peitem40";
		public const string PEITEM41 = "peitem41";
		public const string PEITEM42 = "peitem42";
		public const string PEITEM43 = "peitem43";
		public const string PEITEM44 = "peitem44";
		public const string PEITEM45 = "peitem45";
		public const string PEITEM46 = "peitem46";
		public const string PEITEM47 = "peitem47";
		public const string PEITEM48 = "peitem48";
		public const string PEITEM49 = "peitem49";
		/// <summary>
		/// Worked example of the index rule: PEITEM50 is slot 50, so it sits at Columns[54] in
		/// either struct, and PerformanceCnColumn.Columns[54] is its caption.
		/// </summary>
		public const string PEITEM50 = "peitem50";
		public const string PEITEM51 = "peitem51";
		public const string PEITEM52 = "peitem52";
		public const string PEITEM53 = "peitem53";
		public const string PEITEM54 = "peitem54";
		public const string PEITEM55 = "peitem55";
		public const string PEITEM56 = "peitem56";
		public const string PEITEM57 = "peitem57";
		public const string PEITEM58 = "peitem58";
		public const string PEITEM59 = "peitem59";
		/// <summary>
		/// Each slot key is "peitem" followed by the two-digit slot number, so for any n from 0 to
		/// 99, "peitem" + n.ToString("00") gives the same text as the constant, for example n = 7
		/// gives "peitem07".
		/// </summary>
		public const string PEITEM60 = "peitem60";
		public const string PEITEM61 = "peitem61";
		public const string PEITEM62 = "peitem62";
		public const string PEITEM63 = "peitem63";
		public const string PEITEM64 = "peitem64";
		public const string PEITEM65 = "peitem65";
		public const string PEITEM66 = "peitem66";
		public const string PEITEM67 = "peitem67";
		public const string PEITEM68 = "peitem68";
		public const string PEITEM69 = "peitem69";
		public const string PEITEM70 = "peitem70";
		public const string PEITEM71 = "peitem71";
		public const string PEITEM72 = "peitem72";
		public const string PEITEM73 = "peitem73";
		public const string PEITEM74 = "peitem74";
		public const string PEITEM75 = "peitem75";
		public const string PEITEM76 = "peitem76";
		public const string PEITEM77 = "peitem77";
		public const string PEITEM78 = "peitem78";
		public const string PEITEM79 = "peitem79";
		public const string PEITEM80 = "peitem80";
		public const string PEITEM81 = "peitem81";
		public const string PEITEM82 = "peitem82";
		public const string PEITEM83 = "peitem83";
		public const string PEITEM84 = "peitem84";
		public const string PEITEM85 = "peitem85";
		public const string PEITEM86 = "peitem86";
		public const string PEITEM87 = "peitem87";
		public const string PEITEM88 = "peitem88";
		public const string PEITEM89 = "peitem89";
		public const string PEITEM90 = "peitem90";
		public const string PEITEM91 = "peitem91";
		public const string PEITEM92 = "peitem92";
		public const string PEITEM93 = "peitem93";
		public const string PEITEM94 = "peitem94";
		public const string PEITEM95 = "peitem95";
		public const string PEITEM96 = "peitem96";
		public const string PEITEM97 = "peitem97";
		public const string PEITEM98 = "peitem98";
		/// <summary>
		/// Last item slot, at Columns[103]. Adding a slot means adding a const here, a matching
		/// const in PerformanceCnColumn and an entry in each Columns array before DESCRIPTION;
		/// otherwise DESCRIPTION's index moves out of step between the two arrays.
		/// </summary>
		public const string PEITEM99 = "peitem99";
		/// <summary>
		/// DESCRIPTION closes the list at Columns[104], the highest index, making Columns.Length
		/// 105.
		/// </summary>
		public const string DESCRIPTION = "description";
		/// <summary>
		/// Order matters here: identifiers first, then the slots in ascending number, then
		/// DESCRIPTION. Only the reference is readonly, so the elements can still be overwritten,
		/// and any such write is seen by every user of PerformanceEnColumn.Columns because there is
		/// only one static array.
		/// </summary>
		public static readonly string[] Columns = new string[] {
                 PERFORMANCEID,
                 EMPLOYEEID,
                 PERULEID,
                 PERFORMANCEDATE,
                 PEITEM00,
                 PEITEM01,
                 PEITEM02,
                 PEITEM03,
                 PEITEM04,
                 PEITEM05,
                 PEITEM06,
                 PEITEM07,
                 PEITEM08,
                 PEITEM09,
                 PEITEM10,
                 PEITEM11,
                 PEITEM12,
                 PEITEM13,
                 PEITEM14,
                 PEITEM15,
                 PEITEM16,
                 PEITEM17,
                 PEITEM18,
                 PEITEM19,
                 PEITEM20,
                 PEITEM21,
                 PEITEM22,
                 PEITEM23,
                 PEITEM24,
                 PEITEM25,
                 PEITEM26,
                 PEITEM27,
                 PEITEM28,
                 PEITEM29,
                 PEITEM30,
                 PEITEM31,
                 PEITEM32,
                 PEITEM33,
                 PEITEM34,
                 PEITEM35,
                 PEITEM36,
                 PEITEM37,
                 PEITEM38,
                 PEITEM39,
                 PEITEM40,
                 PEITEM41,
                 PEITEM42,
                 PEITEM43,
                 PEITEM44,
                 PEITEM45,
                 PEITEM46,
                 PEITEM47,
                 PEITEM48,
                 PEITEM49,
                 PEITEM50,
                 PEITEM51,
                 PEITEM52,
                 PEITEM53,
                 PEITEM54,
                 PEITEM55,
                 PEITEM56,
                 PEITEM57,
                 PEITEM58,
                 PEITEM59,
                 PEITEM60,
                 PEITEM61,
                 PEITEM62,
                 PEITEM63,
                 PEITEM64,
                 PEITEM65,
                 PEITEM66,
                 PEITEM67,
                 PEITEM68,
                 PEITEM69,
                 PEITEM70,
                 PEITEM71,
                 PEITEM72,
                 PEITEM73,
                 PEITEM74,
                 PEITEM75,
                 PEITEM76,
                 PEITEM77,
                 PEITEM78,
                 PEITEM79,
                 PEITEM80,
                 PEITEM81,
                 PEITEM82,
                 PEITEM83,
                 PEITEM84,
                 PEITEM85,
                 PEITEM86,
                 PEITEM87,
                 PEITEM88,
                 PEITEM89,
                 PEITEM90,
                 PEITEM91,
                 PEITEM92,
                 PEITEM93,
                 PEITEM94,
                 PEITEM95,
                 PEITEM96,
                 PEITEM97,
                 PEITEM98,
                 PEITEM99,
                 DESCRIPTION
				 };
	}
	
	/// <summary>
	/// Caption set for the same 105 columns. Only PERFORMANCEID, EMPLOYEEID, PERULEID,
	/// PERFORMANCEDATE and DESCRIPTION have Chinese captions; every item slot's caption is the same
	/// text as its lowercase key.
	/// </summary>
	public struct PerformanceCnColumn
	{
		/// <summary>
		/// Index 0, captioned 考核编号 (assessment number).
		/// </summary>
		public const string PERFORMANCEID = "考核编号";
		/// <summary>
		/// The caption 员工编号 is the same text as in PiecepayCardCnColumn, InsuranceRegisterCnColumn,
		/// PerformanceDetailCnColumn and PERule_EmployeeCnColumn.
		/// </summary>
		public const string EMPLOYEEID = "员工编号";
		/// <summary>
		/// PERULEID is captioned 考核规则编号 here, as in PERule_PEItemCnColumn, while PERuleCnColumn
		/// captions the same peruleid key 绩效规则编号.
		/// </summary>
		public const string PERULEID = "考核规则编号";
		/// <summary>
		/// Captioned 考核月份 (assessment month), whereas PerformanceDetailCnColumn captions the same
		/// key 考核日期 (assessment date).
		/// </summary>
		public const string PERFORMANCEDATE = "考核月份";
		/// <summary>
		/// From here to PEITEM99, each caption equals PerformanceEnColumn's key, so for the slots a
		/// caption lookup and a key lookup give the same string: PerformanceCnColumn.PEITEM17 and
		/// PerformanceEnColumn.PEITEM17 are both "peitem17", at Columns[21].
		/// </summary>
		public const string PEITEM00 = "peitem00";
		public const string PEITEM01 = "peitem01";
		public const string PEITEM02 = "peitem02";
		public const string PEITEM03 = "peitem03";
		public const string PEITEM04 = "peitem04";
		public const string PEITEM05 = "peitem05";
		public const string PEITEM06 = "peitem06";
		public const string PEITEM07 = "peitem07";
		public const string PEITEM08 = "peitem08";
		public const string PEITEM09 = "peitem09";
		public const string PEITEM10 = "peitem10";
		public const string PEITEM11 = "peitem11";
		public const string PEITEM12 = "peitem12";
		public const string PEITEM13 = "peitem13";
		public const string PEITEM14 = "peitem14";
		public const string PEITEM15 = "peitem15";
		public const string PEITEM16 = "peitem16";
		public const string PEITEM17 = "peitem17";
		public const string PEITEM18 = "peitem18";
		public const string PEITEM19 = "peitem19";
		public const string PEITEM20 = "peitem20";
		public const string PEITEM21 = "peitem21";
		public const string PEITEM22 = "peitem22";
		public const string PEITEM23 = "peitem23";
		public const string PEITEM24 = "peitem24";
		public const string PEITEM25 = "peitem25";
		public const string PEITEM26 = "peitem26";
		public const string PEITEM27 = "peitem27";
		public const string PEITEM28 = "peitem28";
		public const string PEITEM29 = "peitem29";
		public const string PEITEM30 = "peitem30";
		public const string PEITEM31 = "peitem31";
		public const string PEITEM32 = "peitem32";
		public const string PEITEM33 = "peitem33";
		public const string PEITEM34 = "peitem34";
		public const string PEITEM35 = "peitem35";
		public const string PEITEM36 = "peitem36";
		public const string PEITEM37 = "peitem37";
		public const string PEITEM38 = "peitem38";
		public const string PEITEM39 = "peitem39";
		public const string PEITEM40 = "peitem40";
		public const string PEITEM41 = "peitem41";
		public const string PEITEM42 = "peitem42";
		public const string PEITEM43 = "peitem43";
		public const string PEITEM44 = "peitem44";
		public const string PEITEM45 = "peitem45";
		public const string PEITEM46 = "peitem46";
		public const string PEITEM47 = "peitem47";
		public const string PEITEM48 = "peitem48";
		public const string PEITEM49 = "peitem49";
		/// <summary>
		/// PEITEM50 is again at Columns[54]; the Cn and En arrays agree at every slot index from 4
		/// through 103.
		/// </summary>
		public const string PEITEM50 = "peitem50";
		public const string PEITEM51 = "peitem51";
		public const string PEITEM52 = "peitem52";
		public const string PEITEM53 = "peitem53";
		public const string PEITEM54 = "peitem54";
		public const string PEITEM55 = "peitem55";
		public const string PEITEM56 = "peitem56";
		public const string PEITEM57 = "peitem57";
		public const string PEITEM58 = "peitem58";
		public const string PEITEM59 = "peitem59";
		public const string PEITEM60 = "peitem60";
		public const string PEITEM61 = "peitem61";
		public const string PEITEM62 = "peitem62";
		public const string PEITEM63 = "peitem63";
		public const string PEITEM64 = "peitem64";
		public const string PEITEM65 = "peitem65";
		public const string PEITEM66 = "peitem66";
		public const string PEITEM67 = "peitem67";
		public const string PEITEM68 = "peitem68";
		public const string PEITEM69 = "peitem69";
		public const string PEITEM70 = "peitem70";
		public const string PEITEM71 = "peitem71";
		public const string PEITEM72 = "peitem72";
		public const string PEITEM73 = "peitem73";
		public const string PEITEM74 = "peitem74";
		public const string PEITEM75 = "peitem75";
		public const string PEITEM76 = "peitem76";
		public const string PEITEM77 = "peitem77";
		public const string PEITEM78 = "peitem78";
		public const string PEITEM79 = "peitem79";
		public const string PEITEM80 = "peitem80";
		public const string PEITEM81 = "peitem81";
		public const string PEITEM82 = "peitem82";
		public const string PEITEM83 = "peitem83";
		public const string PEITEM84 = "peitem84";
		public const string PEITEM85 = "peitem85";
		public const string PEITEM86 = "peitem86";
		public const string PEITEM87 = "peitem87";
		public const string PEITEM88 = "peitem88";
		public const string PEITEM89 = "peitem89";
		public const string PEITEM90 = "peitem90";
		public const string PEITEM91 = "peitem91";
		public const string PEITEM92 = "peitem92";
		public const string PEITEM93 = "peitem93";
		public const string PEITEM94 = "peitem94";
		public const string PEITEM95 = "peitem95";
		public const string PEITEM96 = "peitem96";
		public const string PEITEM97 = "peitem97";
		public const string PEITEM98 = "peitem98";
		/// <summary>
		/// Last Cn slot, at Columns[103], still the raw key text.
		/// </summary>
		public const string PEITEM99 = "peitem99";
		/// <summary>
		/// Only the closing DESCRIPTION gets a Chinese caption, 备注 (remark), the caption every
		/// other DESCRIPTION in these files uses.
		/// </summary>
		public const string DESCRIPTION = "备注";
		/// <summary>
		/// Same layout as PerformanceEnColumn.Columns: 105 entries, with slot nn at index nn + 4.
		/// Because the slot captions equal the keys, the two arrays differ only at indexes 0 to 3
		/// and 104; reordering either array alone would pair a key with the wrong caption.
		/// </summary>
		public static readonly string[] Columns = new string[] {
                 PERFORMANCEID,
                 EMPLOYEEID,
                 PERULEID,
                 PERFORMANCEDATE,
                 PEITEM00,
                 PEITEM01,
                 PEITEM02,
                 PEITEM03,
                 PEITEM04,
                 PEITEM05,
                 PEITEM06,
                 PEITEM07,
                 PEITEM08,
                 PEITEM09,
                 PEITEM10,
                 PEITEM11,
                 PEITEM12,
                 PEITEM13,
                 PEITEM14,
                 PEITEM15,
                 PEITEM16,
                 PEITEM17,
                 PEITEM18,
                 PEITEM19,
                 PEITEM20,
                 PEITEM21,
                 PEITEM22,
                 PEITEM23,
                 PEITEM24,
                 PEITEM25,
                 PEITEM26,
                 PEITEM27,
                 PEITEM28,
                 PEITEM29,
                 PEITEM30,
                 PEITEM31,
                 PEITEM32,
                 PEITEM33,
                 PEITEM34,
                 PEITEM35,
                 PEITEM36,
                 PEITEM37,
                 PEITEM38,
                 PEITEM39,
                 PEITEM40,
                 PEITEM41,
                 PEITEM42,
                 PEITEM43,
                 PEITEM44,
                 PEITEM45,
                 PEITEM46,
                 PEITEM47,
                 PEITEM48,
                 PEITEM49,
                 PEITEM50,
                 PEITEM51,
                 PEITEM52,
                 PEITEM53,
                 PEITEM54,
                 PEITEM55,
                 PEITEM56,
                 PEITEM57,
                 PEITEM58,
                 PEITEM59,
                 PEITEM60,
                 PEITEM61,
                 PEITEM62,
                 PEITEM63,
                 PEITEM64,
                 PEITEM65,
                 PEITEM66,
                 PEITEM67,
                 PEITEM68,
                 PEITEM69,
                 PEITEM70,
                 PEITEM71,
                 PEITEM72,
                 PEITEM73,
                 PEITEM74,
                 PEITEM75,
                 PEITEM76,
                 PEITEM77,
                 PEITEM78,
                 PEITEM79,
                 PEITEM80,
                 PEITEM81,
                 PEITEM82,
                 PEITEM83,
                 PEITEM84,
                 PEITEM85,
                 PEITEM86,
                 PEITEM87,
                 PEITEM88,
                 PEITEM89,
                 PEITEM90,
                 PEITEM91,
                 PEITEM92,
                 PEITEM93,
                 PEITEM94,
                 PEITEM95,
                 PEITEM96,
                 PEITEM97,
                 PEITEM98,
                 PEITEM99,
                 DESCRIPTION
				 };
	}
}
