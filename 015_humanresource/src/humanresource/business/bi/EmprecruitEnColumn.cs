namespace humanresource.business.bi
{
	/// <summary>
	/// 提供EmpRecruit表的字段名模板类
	/// </summary>
	public struct EmprecruitEnColumn
	{

    /// <summary>
    /// 简历编号
    /// </summary>
		public const string RECRUITID="recruitid";

    /// <summary>
    /// 部门编号
    /// </summary>
		public const string DEPTID="deptid";

    /// <summary>
    /// 员工编号
    /// </summary>
		public const string EMPLOYEEID="employeeid";

    /// <summary>
    /// 姓名
    /// </summary>
		public const string EMPLOYEENAME="employeename";

    /// <summary>
    /// 身份证号码
    /// </summary>
		public const string IDCARDNO="idcardno";

    /// <summary>
    /// 性别
    /// </summary>
		public const string SEX="sex";

    /// <summary>
    /// 民族
    /// </summary>
		public const string PEOPLE="people";

    /// <summary>
    /// 生日
    /// </summary>
		public const string BIRTHDAY="birthday";

    /// <summary>
    /// 籍贯
    /// </summary>
		public const string BIRTHPLACE="birthplace";

    /// <summary>
    /// 暂住证号
    /// </summary>
		public const string TEMPIDCARDNO="tempidcardno";

    /// <summary>
    /// 政治面貌
    /// </summary>
		public const string POLITICS="politics";

    /// <summary>
    /// 学历
    /// </summary>
		public const string DEGREE="degree";

    /// <summary>
    /// 应聘职务
    /// </summary>
		public const string POSITIONNAME="positionname";

    /// <summary>
    /// 电话号码
    /// </summary>
		public const string TELEPHONE="telephone";

    /// <summary>
    /// 手机
    /// </summary>
		public const string MOBILE="mobile";

    /// <summary>
    /// email
    /// </summary>
		public const string EMAIL="email";

    /// <summary>
    /// 其他联系
    /// </summary>
		public const string OTHERCONTACT="othercontact";

    /// <summary>
    /// 家庭地址
    /// </summary>
		public const string ADDRESS="address";

    /// <summary>
    /// 联机地址
    /// </summary>
		public const string CONTACTADDRESS="contactaddress";

    /// <summary>
    /// 简历
    /// </summary>
		public const string RESUME="resume";

    /// <summary>
    /// 应聘日期
    /// </summary>
		public const string INDATE="indate";

    /// <summary>
    /// 当前状态
    /// </summary>
		public const string CURRENTSTATE="currentstate";

    /// <summary>
    /// 婚姻状况
    /// </summary>
		public const string MARRIAGE="marriage";

    /// <summary>
    /// 毕业院校
    /// </summary>
		public const string LASTSCHOOL="lastschool";

    /// <summary>
    /// 专业
    /// </summary>
		public const string MAJOR="major";

    /// <summary>
    /// 备注
    /// </summary>
		public const string REMARK="remark";

    /// <summary>
    /// 网络编号
    /// </summary>
		public const string NETRESUMENO="netresumeno";

    /// <summary>
    /// 招聘编号
    /// </summary>
		public const string RECRUITLISTID="recruitlistid";

    /// <summary>
    /// 渠道来源
    /// </summary>
		public const string SOURCENAME="sourcename";

		/// <summary>
		/// 所有字段名数组
		/// </summary>
		public static readonly string[] Columns={
		RECRUITID,
		DEPTID,
		EMPLOYEEID,
		EMPLOYEENAME,
		IDCARDNO,
		SEX,
		PEOPLE,
		BIRTHDAY,
		BIRTHPLACE,
		TEMPIDCARDNO,
		POLITICS,
		DEGREE,
		POSITIONNAME,
		TELEPHONE,
		MOBILE,
		EMAIL,
		OTHERCONTACT,
		ADDRESS,
		CONTACTADDRESS,
		RESUME,
		INDATE,
		CURRENTSTATE,
		MARRIAGE,
		LASTSCHOOL,
		MAJOR,
		REMARK,
		NETRESUMENO,
		RECRUITLISTID,
		SOURCENAME
		};	
	}

	/// <summary>
	/// 提供EmpRecruit表的字段中文名模板类
	/// </summary>
	public struct EmprecruitCnColumn
	{

    /// <summary>
    /// 简历编号
    /// </summary>
		public const string RECRUITID="简历编号";

    /// <summary>
    /// 部门编号
    /// </summary>
		public const string DEPTID="部门编号";

    /// <summary>
    /// 员工编号
    /// </summary>
		public const string EMPLOYEEID="员工编号";

    /// <summary>
    /// 姓名
    /// </summary>
		public const string EMPLOYEENAME="姓名";

    /// <summary>
    /// 身份证号码
    /// </summary>
		public const string IDCARDNO="身份证号码";

    /// <summary>
    /// 性别
    /// </summary>
		public const string SEX="性别";

    /// <summary>
    /// 民族
    /// </summary>
		public const string PEOPLE="民族";

    /// <summary>
    /// 生日
    /// </summary>
		public const string BIRTHDAY="生日";

    /// <summary>
    /// 籍贯
    /// </summary>
		public const string BIRTHPLACE="籍贯";

    /// <summary>
    /// 暂住证号
    /// </summary>
		public const string TEMPIDCARDNO="暂住证号";

    /// <summary>
    /// 政治面貌
    /// </summary>
		public const string POLITICS="政治面貌";

    /// <summary>
    /// 学历
    /// </summary>
		public const string DEGREE="学历";

    /// <summary>
    /// 应聘职务
    /// </summary>
		public const string POSITIONNAME="应聘职务";

    /// <summary>
    /// 电话号码
    /// </summary>
		public const string TELEPHONE="电话号码";

    /// <summary>
    /// 手机
    /// </summary>
		public const string MOBILE="手机";

    /// <summary>
    /// email
    /// </summary>
		public const string EMAIL="email";

    /// <summary>
    /// 其他联系
    /// </summary>
		public const string OTHERCONTACT="其他联系";

    /// <summary>
    /// 家庭地址
    /// </summary>
		public const string ADDRESS="家庭地址";

    /// <summary>
    /// 联机地址
    /// </summary>
		public const string CONTACTADDRESS="联机地址";

    /// <summary>
    /// 简历
    /// </summary>
		public const string RESUME="简历";

    /// <summary>
    /// 应聘日期
    /// </summary>
		public const string INDATE="应聘日期";

    /// <summary>
    /// 当前状态
    /// </summary>
		public const string CURRENTSTATE="当前状态";

    /// <summary>
    /// 婚姻状况
    /// </summary>
		public const string MARRIAGE="婚姻状况";

    /// <summary>
    /// 毕业院校
    /// </summary>
		public const string LASTSCHOOL="毕业院校";

    /// <summary>
    /// 专业
    /// </summary>
		public const string MAJOR="专业";

    /// <summary>
    /// 备注
    /// </summary>
		public const string REMARK="备注";

    /// <summary>
    /// 网络编号
    /// </summary>
		public const string NETRESUMENO="网络编号";

    /// <summary>
    /// 招聘编号
    /// </summary>
		public const string RECRUITLISTID="招聘编号";

    /// <summary>
    /// 渠道来源
    /// </summary>
		public const string SOURCENAME="渠道来源";

		/// <summary>
		/// 所有字段中文名数组
		/// </summary>
		public static readonly string[] Columns={
		RECRUITID,
		DEPTID,
		EMPLOYEEID,
		EMPLOYEENAME,
		IDCARDNO,
		SEX,
		PEOPLE,
		BIRTHDAY,
		BIRTHPLACE,
		TEMPIDCARDNO,
		POLITICS,
		DEGREE,
		POSITIONNAME,
		TELEPHONE,
		MOBILE,
		EMAIL,
		OTHERCONTACT,
		ADDRESS,
		CONTACTADDRESS,
		RESUME,
		INDATE,
		CURRENTSTATE,
		MARRIAGE,
		LASTSCHOOL,
		MAJOR,
		REMARK,
		NETRESUMENO,
		RECRUITLISTID,
		SOURCENAME
		};	
	}
}
