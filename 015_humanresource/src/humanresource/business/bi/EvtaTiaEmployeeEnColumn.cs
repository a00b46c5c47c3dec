/*
 * Declares the same 89 column names as EvtaTiaEmployeeCnColumn, with identical identifiers and
 * identical values, so either struct can name a column of the attendance employee table; despite
 * the struct's name, the values are the same non-Latin names, not translations. Columns repeats
 * the names in declaration order. A change to one name must be made in four places: the constant
 * and the array here, and both in the other struct.
 */
namespace humanresource.business.bi
{
	/// <summary>
	/// Holds no instance data; members are reached through the type name, as in
	/// EvtaTiaEmployeeEnColumn.工号.
	/// </summary>
	public struct EvtaTiaEmployeeEnColumn
	{
		public const string 工号                = "工号";
		public const string 姓名                = "姓名";
		public const string 简码                = "简码";
		public const string 性别                = "性别";
		/// <summary>
		/// 部门, 组别 and 段别 (Columns indexes 4, 5 and 85) receive the first, second and third parts of
		/// the parent department string split on '-'.
		/// </summary>
		public const string 部门                = "部门";
		public const string 组别                = "组别";
		public const string 住址                = "住址";
		public const string 存折号              = "存折号";
		public const string 入厂日期            = "入厂日期";
		public const string 身份证号            = "身份证号";
		public const string ID                  = "ID";
		public const string 出生年月            = "出生年月";
		public const string 籍贯                = "籍贯";
		public const string 联系方式            = "联系方式";
		public const string 受教育程度          = "受教育程度";
		/// <summary>
		/// Receives 0 for a local status of 离職 and 1 otherwise; Export writes it as an unquoted
		/// number.
		/// </summary>
		public const string 是否在职            = "是否在职";
		public const string 离厂时间            = "离厂时间";
		public const string 离职原因            = "离职原因";
		public const string 照片                = "照片";
		public const string 民族                = "民族";
		public const string 政治面貌            = "政治面貌";
		public const string 手机号码            = "手机号码";
		public const string 职称                = "职称";
		public const string 宿舍                = "宿舍";
		public const string 工种                = "工种";
		public const string 工资类型            = "工资类型";
		public const string 基本工资            = "基本工资";
		public const string 入厂审核人          = "入厂审核人";
		public const string 离厂审核人          = "离厂审核人";
		public const string 打印厂牌次数        = "打印厂牌次数";
		public const string 序号                = "序号";
		public const string 计件项目号          = "计件项目号";
		public const string 计件项目名称        = "计件项目名称";
		public const string 电话                = "电话";
		public const string 月天数              = "月天数";
		public const string 完成人数            = "完成人数";
		public const string 备注                = "备注";
		public const string 选择                = "选择";
		public const string 行政人员否          = "行政人员否";
		public const string 代码                = "代码";
		public const string 卡号                = "卡号";
		/// <summary>
		/// Value is "F_DelFlag" in mixed case while the identifier is upper case; SQL text built
		/// from this constant carries the value.
		/// </summary>
		public const string F_DELFLAG           = "F_DelFlag";
		/// <summary>
		/// temp1 to temp5 occupy indexes 42 to 46 of Columns, directly after F_DelFlag at index 41.
		/// </summary>
		public const string TEMP1               = "temp1";
		public const string TEMP2               = "temp2";
		public const string TEMP3               = "temp3";
		public const string TEMP4               = "temp4";
		public const string TEMP5               = "temp5";
		public const string 工资发放            = "工资发放";
		public const string 合同时间1           = "合同时间1";
		public const string 合同时间2           = "合同时间2";
		public const string 试用工资            = "试用工资";
		public const string 试用工资到期日期    = "试用工资到期日期";
		public const string 房间号              = "房间号";
		public const string 床号                = "床号";
		public const string 铺号                = "铺号";
		public const string 暂住证期限          = "暂住证期限";
		public const string 暂住址              = "暂住址";
		public const string 是否已办卡          = "是否已办卡";
		public const string 离厂时段            = "离厂时段";
		public const string 离职记录日期        = "离职记录日期";
		public const string 是否入银行卡        = "是否入银行卡";
		public const string 入银行卡备注        = "入银行卡备注";
		public const string 合同号              = "合同号";
		public const string 暂住证              = "暂住证";
		public const string 工伤保险            = "工伤保险";
		public const string 餐卡号              = "餐卡号";
		public const string 养老保险            = "养老保险";
		public const string 档案号              = "档案号";
		public const string 家庭电话            = "家庭电话";
		public const string 紧急联络人          = "紧急联络人";
		public const string 紧急电话            = "紧急电话";
		public const string 爱好                = "爱好";
		public const string 毕业院校            = "毕业院校";
		public const string 亲友姓名            = "亲友姓名";
		public const string 亲友电话            = "亲友电话";
		public const string 身体状况            = "身体状况";
		public const string 年龄                = "年龄";
		public const string 领取物品            = "领取物品";
		public const string 入住日期            = "入住日期";
		public const string 搬出日期            = "搬出日期";
		public const string 身份证复印件        = "身份证复印件";
		public const string 有入职表格          = "有入职表格";
		public const string 有照片              = "有照片";
		public const string 有身份证复印件      = "有身份证复印件";
		/// <summary>
		/// 工资等级 is index 84 and 段别 index 85; only temp6 to temp8 follow.
		/// </summary>
		public const string 工资等级            = "工资等级";
		public const string 段别                = "段别";
		/// <summary>
		/// temp6 holds the local leavetype value in Export, Insert and Update of the extension
		/// class.
		/// </summary>
		public const string TEMP6               = "temp6";
		public const string TEMP7               = "temp7";
		public const string TEMP8               = "temp8";

		/// <summary>
		/// Same names as the constants in the same order; a column added or renamed must be changed
		/// in both places, and in EvtaTiaEmployeeCnColumn.
		/// </summary>
		public static readonly string[] Columns = new string[]{
										"工号",
										"姓名",
										"简码",
										"性别",
										"部门",
										"组别",
										"住址",
										"存折号",
										"入厂日期",
										"身份证号",
										"ID",
										"出生年月",
										"籍贯",
										"联系方式",
										"受教育程度",
										"是否在职",
										"离厂时间",
										"离职原因",
										"照片",
										"民族",
										"政治面貌",
										"手机号码",
										"职称",
										"宿舍",
										"工种",
										"工资类型",
										"基本工资",
										"入厂审核人",
										"离厂审核人",
										"打印厂牌次数",
										"序号",
										"计件项目号",
										"计件项目名称",
										"电话",
										"月天数",
										"完成人数",
										"备注",
										"选择",
										"行政人员否",
										"代码",
										"卡号",
										"F_DelFlag",
										"temp1",
										"temp2",
										"temp3",
										"temp4",
										"temp5",
										"工资发放",
										"合同时间1",
										"合同时间2",
										"试用工资",
										"试用工资到期日期",
										"房间号",
										"床号",
										"铺号",
										"暂住证期限",
										"暂住址",
										"是否已办卡",
										"离厂时段",
										"离职记录日期",
										"是否入银行卡",
										"入银行卡备注",
										"合同号",
										"暂住证",
										"工伤保险",
										"餐卡号",
										"养老保险",
										"档案号",
										"家庭电话",
										"紧急联络人",
										"紧急电话",
										"爱好",
										"毕业院校",
										"亲友姓名",
										"亲友电话",
										"身体状况",
										"年龄",
										"领取物品",
										"入住日期",
										"搬出日期",
										"身份证复印件",
										"有入职表格",
										"有照片",
										"有身份证复印件",
										"工资等级",
										"段别",
										"temp6",
										"temp7",
										"temp8"
										
		};

	}
}
