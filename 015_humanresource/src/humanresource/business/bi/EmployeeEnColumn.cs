namespace humanresource.business.bi
{
	/// <summary>
	/// 提供Employee表的字段名模板类
	/// </summary>
	public struct EmployeeEnColumn
	{

    /// <summary>
    /// 员工编号
    /// </summary>
		public const string EMPLOYEEID="employeeid";

    /// <summary>
    /// 员工工号
    /// </summary>
		public const string EMPLOYEENO="employeeno";

    /// <summary>
    /// 员工姓名
    /// </summary>
		public const string EMPLOYEENAME="employeename";

    /// <summary>
    /// 性别
    /// </summary>
		public const string SEX="sex";

    /// <summary>
    /// 身份证号码
    /// </summary>
		public const string IDCARDNO="idcardno";

    /// <summary>
    /// 员工卡号
    /// </summary>
		public const string ICCARDNO="iccardno";

    /// <summary>
    /// 暂证号
    /// </summary>
		public const string TEMPIDCARDNO="tempidcardno";

    /// <summary>
    /// 出生年月
    /// </summary>
		public const string BIRTHDAY="birthday";

    /// <summary>
    /// 民族
    /// </summary>
		public const string PEOPLE="people";

    /// <summary>
    /// 婚姻状况
    /// </summary>
		public const string MARRIAGE="marriage";

    /// <summary>
    /// 政治面貌
    /// </summary>
		public const string POLITICS="politics";

    /// <summary>
    /// 籍贯
    /// </summary>
		public const string BIRTHPLACE="birthplace";

    /// <summary>
    /// 毕业院校
    /// </summary>
		public const string LASTSCHOOL="lastschool";

    /// <summary>
    /// 专业
    /// </summary>
		public const string MAJOR="major";

    /// <summary>
    /// 最高学历
    /// </summary>
		public const string DEGREE="degree";

    /// <summary>
    /// 照片编号
    /// </summary>
		public const string PICTUREID="pictureid";

    /// <summary>
    /// 部门编号
    /// </summary>
		public const string DEPTID="deptid";

    /// <summary>
    /// 职务
    /// </summary>
		public const string POSITIONNAME="positionname";

    /// <summary>
    /// 职务工资
    /// </summary>
		public const string POSITIONPAY="positionpay";

    /// <summary>
    /// 职称
    /// </summary>
		public const string TITLE="title";

    /// <summary>
    /// 工种
    /// </summary>
		public const string POSITIONTYPE="positiontype";

    /// <summary>
    /// 员工类型
    /// </summary>
		public const string EMPLOYEETYPE="employeetype";

    /// <summary>
    /// 入司日期
    /// </summary>
		public const string STARTDATE="startdate";

    /// <summary>
    /// 工龄
    /// </summary>
		public const string SERVICELENGTH="servicelength";

    /// <summary>
    /// 基本工资
    /// </summary>
		public const string BASESALARY="basesalary";

    /// <summary>
    /// 效益系数
    /// </summary>
		public const string BASESALARYFACTOR="basesalaryfactor";

    /// <summary>
    /// 手机
    /// </summary>
		public const string MOBILE="mobile";

    /// <summary>
    /// 电话
    /// </summary>
		public const string TELEPHONE="telephone";

    /// <summary>
    /// 电子邮箱
    /// </summary>
		public const string EMAIL="email";

    /// <summary>
    /// 联系住址
    /// </summary>
		public const string CONTACTADDRESS="contactaddress";

    /// <summary>
    /// 家庭住址
    /// </summary>
		public const string ADDRESS="address";

    /// <summary>
    /// 其他联系
    /// </summary>
		public const string OTHERCONTACT="othercontact";

    /// <summary>
    /// 暂住证有效期
    /// </summary>
		public const string TEMPLENGTH="templength";

    /// <summary>
    /// 备注
    /// </summary>
		public const string DESCRIPTION="description";

    /// <summary>
    /// 离职日期
    /// </summary>
		public const string OUTDATE="outdate";

    /// <summary>
    /// 员工状态
    /// </summary>
		public const string STATUS="status";

    /// <summary>
    /// 离职类型
    /// </summary>
		public const string LEAVETYPE="leavetype";

    /// <summary>
    /// 职务工资系数
    /// </summary>
		public const string POSITIONPAYFACTOR="positionpayfactor";

    /// <summary>
    /// 是否住宿
    /// </summary>
		public const string HASSALARY="hassalary";

    /// <summary>
    /// 离职备注
    /// </summary>
		public const string LEAVECAUSE="leavecause";

    /// <summary>
    /// 序号
    /// </summary>
		public const string OID="oid";

		/// <summary>
		/// 所有字段名数组
		/// </summary>
		public static readonly string[] Columns={
		EMPLOYEEID,
		EMPLOYEENO,
		EMPLOYEENAME,
		SEX,
		IDCARDNO,
		TEMPIDCARDNO,
		BIRTHDAY,
		PEOPLE,
		MARRIAGE,
		POLITICS,
		BIRTHPLACE,
		LASTSCHOOL,
		MAJOR,
		DEGREE,
		PICTUREID,
		DEPTID,
		POSITIONNAME,
		POSITIONPAY,
		TITLE,
		POSITIONTYPE,
		EMPLOYEETYPE,
		STARTDATE,
		SERVICELENGTH,
		BASESALARY,
		MOBILE,
		TELEPHONE,
		EMAIL,
		CONTACTADDRESS,
		ADDRESS,
		OTHERCONTACT,
		TEMPLENGTH,
		DESCRIPTION,
		OUTDATE,
		STATUS,
		LEAVETYPE,
		POSITIONPAYFACTOR,
		LEAVECAUSE,
		OID
		};	
	}

	/// <summary>
	/// 提供Employee表的字段中文名模板类
	/// </summary>
	public struct EmployeeCnColumn
	{

    /// <summary>
    /// 员工编号
    /// </summary>
		public const string EMPLOYEEID="员工编号";

    /// <summary>
    /// 员工工号
    /// </summary>
		public const string EMPLOYEENO="员工工号";

    /// <summary>
    /// 员工姓名
    /// </summary>
		public const string EMPLOYEENAME="员工姓名";

    /// <summary>
    /// 性别
    /// </summary>
		public const string SEX="性别";

    /// <summary>
    /// 身份证号码
    /// </summary>
		public const string IDCARDNO="身份证号码";

    /// <summary>
    /// 员工卡号
    /// </summary>
		public const string ICCARDNO="员工卡号";

    /// <summary>
    /// 暂证号
    /// </summary>
		public const string TEMPIDCARDNO="暂证号";

    /// <summary>
    /// 出生年月
    /// </summary>
		public const string BIRTHDAY="出生年月";

    /// <summary>
    /// 民族
    /// </summary>
		public const string PEOPLE="民族";

    /// <summary>
    /// 婚姻状况
    /// </summary>
		public const string MARRIAGE="婚姻状况";

    /// <summary>
    /// 政治面貌
    /// </summary>
		public const string POLITICS="政治面貌";

    /// <summary>
    /// 籍贯
    /// </summary>
		public const string BIRTHPLACE="籍贯";

    /// <summary>
    /// 毕业院校
    /// </summary>
		public const string LASTSCHOOL="毕业院校";

    /// <summary>
    /// 专业
    /// </summary>
		public const string MAJOR="专业";

    /// <summary>
    /// 最高学历
    /// </summary>
		public const string DEGREE="最高学历";

    /// <summary>
    /// 照片编号
    /// </summary>
		public const string PICTUREID="照片编号";

    /// <summary>
    /// 部门编号
    /// </summary>
		public const string DEPTID="部门编号";

    /// <summary>
    /// 职务
    /// </summary>
		public const string POSITIONNAME="职务";

    /// <summary>
    /// 职务工资
    /// </summary>
		public const string POSITIONPAY="职务工资";

    /// <summary>
    /// 职称
    /// </summary>
		public const string TITLE="职称";

    /// <summary>
    /// 工种
    /// </summary>
		public const string POSITIONTYPE="工种";

    /// <summary>
    /// 员工类型
    /// </summary>
		public const string EMPLOYEETYPE="员工类型";

    /// <summary>
    /// 入司日期
    /// </summary>
		public const string STARTDATE="入司日期";

    /// <summary>
    /// 工龄
    /// </summary>
		public const string SERVICELENGTH="工龄";

    /// <summary>
    /// 基本工资
    /// </summary>
		public const string BASESALARY="基本工资";

    /// <summary>
    /// 效益系数
    /// </summary>
		public const string BASESALARYFACTOR="效益系数";

    /// <summary>
    /// 手机
    /// </summary>
		public const string MOBILE="手机";

    /// <summary>
    /// 电话
    /// </summary>
		public const string TELEPHONE="电话";

    /// <summary>
    /// 电子邮箱
    /// </summary>
		public const string EMAIL="电子邮箱";

    /// <summary>
    /// 联系住址
    /// </summary>
		public const string CONTACTADDRESS="联系住址";

    /// <summary>
    /// 家庭住址
    /// </summary>
		public const string ADDRESS="家庭住址";

    /// <summary>
    /// 其他联系
    /// </summary>
		public const string OTHERCONTACT="其他联系";

    /// <summary>
    /// 暂住证有效期
    /// </summary>
		public const string TEMPLENGTH="暂住证有效期";

    /// <summary>
    /// 备注
    /// </summary>
		public const string DESCRIPTION="备注";

    /// <summary>
    /// 离职日期
    /// </summary>
		public const string OUTDATE="离职日期";

    /// <summary>
    /// 员工状态
    /// </summary>
		public const string STATUS="员工状态";

    /// <summary>
    /// 离职类型
    /// </summary>
		public const string LEAVETYPE="离职类型";

    /// <summary>
    /// 职务工资系数
    /// </summary>
		public const string POSITIONPAYFACTOR="职务工资系数";

    /// <summary>
    /// 是否住宿
    /// </summary>
		public const string HASSALARY="是否住宿";

    /// <summary>
    /// 离职备注
    /// </summary>
		public const string LEAVECAUSE="离职备注";

    /// <summary>
    /// 序号
    /// </summary>
		public const string OID="序号";

		/// <summary>
		/// 所有字段中文名数组
		/// </summary>
		public static readonly string[] Columns={
		EMPLOYEEID,
		EMPLOYEENO,
		EMPLOYEENAME,
		SEX,
		IDCARDNO,
		TEMPIDCARDNO,
		BIRTHDAY,
		PEOPLE,
		MARRIAGE,
		POLITICS,
		BIRTHPLACE,
		LASTSCHOOL,
		MAJOR,
		DEGREE,
		PICTUREID,
		DEPTID,
		POSITIONNAME,
		POSITIONPAY,
		TITLE,
		POSITIONTYPE,
		EMPLOYEETYPE,
		STARTDATE,
		SERVICELENGTH,
		BASESALARY,
		MOBILE,
		TELEPHONE,
		EMAIL,
		CONTACTADDRESS,
		ADDRESS,
		OTHERCONTACT,
		TEMPLENGTH,
		DESCRIPTION,
		OUTDATE,
		STATUS,
		LEAVETYPE,
		POSITIONPAYFACTOR,
		LEAVECAUSE,
		OID
		};	
	}
}
