/*
 * Holds column-name string constants for one item table in two structs, ItemEnColumn and
 * ItemCnColumn, which carry identical values. Each struct gives every name twice: as a const,
 * usable in switch labels and attribute arguments, and as an entry in a static Columns array that
 * lists the same 23 names in declaration order. The struct keeps no link between the two forms, so
 * a new column has to be added both as a constant and in the array.
 */
namespace humanresource.business.bi
{
	/// <summary>
	/// 列名常量
	/// </summary>
	public struct ItemEnColumn
	{
		public const string FITEMID = "FItemID";
		public const string FITEMCLASSID = "FItemClassID";
		public const string FEXTERNID = "FExternID";
		public const string FNUMBER = "FNumber";
		public const string FPARENTID = "FParentID";
		public const string FLEVEL = "FLevel";
		public const string FDETAIL = "FDetail";
		public const string FNAME = "FName";
		public const string FUNUSED = "FUnUsed";
		public const string FBRNO = "FBrNo";
		public const string FFULLNUMBER = "FFullNumber";
		public const string FDIFF = "FDiff";
		public const string FDELETED = "FDeleted";
		public const string FSHORTNUMBER = "FShortNumber";
		public const string FFULLNAME = "FFullName";
		public const string UUID = "UUID";
		public const string FGRCOMMONID = "FGRCommonID";
		public const string FSYSTEMTYPE = "FSystemType";
		public const string FUSESIGN = "FUseSign";
		public const string FCHKUSERID = "FChkUserID";
		public const string FACCESSORY = "FAccessory";
		public const string FGRCONTROL = "FGrControl";
		public const string FMODIFYTIME = "FModifyTime";

		/// <summary>
		/// Lists the constants above in the same order. Code that pairs an index in this array with
		/// a column relies on that order matching the constant list.
		/// </summary>
		public static readonly string[] Columns = new string[]{"FItemID",
"FItemClassID",
"FExternID",
"FNumber",
"FParentID",
"FLevel",
"FDetail",
"FName",
"FUnUsed",
"FBrNo",
"FFullNumber",
"FDiff",
"FDeleted",
"FShortNumber",
"FFullName",
"UUID",
"FGRCommonID",
"FSystemType",
"FUseSign",
"FChkUserID",
"FAccessory",
"FGrControl",
"FModifyTime"};
	}

	/// <summary>
	/// 列名常量
	/// </summary>
	public struct ItemCnColumn
	{
		/// <summary>
		/// Repeats ItemEnColumn member for member. The values are the same column-name strings, not
		/// translated names, so either struct produces the same SQL column names.
		/// </summary>
		public const string FITEMID = "FItemID";
		public const string FITEMCLASSID = "FItemClassID";
		public const string FEXTERNID = "FExternID";
		public const string FNUMBER = "FNumber";
		public const string FPARENTID = "FParentID";
		public const string FLEVEL = "FLevel";
		public const string FDETAIL = "FDetail";
		public const string FNAME = "FName";
		public const string FUNUSED = "FUnUsed";
		public const string FBRNO = "FBrNo";
		public const string FFULLNUMBER = "FFullNumber";
		public const string FDIFF = "FDiff";
		public const string FDELETED = "FDeleted";
		public const string FSHORTNUMBER = "FShortNumber";
		public const string FFULLNAME = "FFullName";
		public const string UUID = "UUID";
		public const string FGRCOMMONID = "FGRCommonID";
		public const string FSYSTEMTYPE = "FSystemType";
		public const string FUSESIGN = "FUseSign";
		public const string FCHKUSERID = "FChkUserID";
		public const string FACCESSORY = "FAccessory";
		public const string FGRCONTROL = "FGrControl";
		public const string FMODIFYTIME = "FModifyTime";

		/// <summary>
		/// Holds the same 23 names in the same order as ItemEnColumn.Columns. The two arrays are
		/// separate instances, so a change to one leaves the other as it is.
		/// </summary>
		public static readonly string[] Columns = new string[]{"FItemID",
"FItemClassID",
"FExternID",
"FNumber",
"FParentID",
"FLevel",
"FDetail",
"FName",
"FUnUsed",
"FBrNo",
"FFullNumber",
"FDiff",
"FDeleted",
"FShortNumber",
"FFullName",
"UUID",
"FGRCommonID",
"FSystemType",
"FUseSign",
"FChkUserID",
"FAccessory",
"FGrControl",
"FModifyTime"};
	}

}
