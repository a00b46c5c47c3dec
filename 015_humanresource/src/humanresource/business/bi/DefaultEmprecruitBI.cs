using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfEmployeeBI 的摘要说明。
	/// </summary>
	public interface DefaultEmprecruitBI : BusinessInterface, BaseBI
	{
		//员工主键
		string RECRUITID
		{
			// Key of the recruitment record. The comment above it calls it the employee key.
			get;set;
		}
		//应征部门
		string DEPTID
		{
			get;set;
		}
		//员工编号
		string EMPLOYEEID
		{
			// Employee link, set once the applicant joins.
			get;set;
		}
		//姓名
		string EMPLOYEENAME
		{
			get;set;
		}
		//身份证号
		string IDCARDNO
		{
			get;set;
		}
		//性别
		string SEX
		{
			get;set;
		}
		//民族
		string PEOPLE
		{
			get;set;
		}
		//出生年月
		string BIRTHDAY
		{
			get;set;
		}
		//籍贯
		string BIRTHPLACE
		{
			get;set;
		}
		//暂住证号
		string TEMPIDCARDNO
		{
			get;set;
		}
		//政治面貌
		string POLITICS
		{
			get;set;
		}
		//学历
		string DEGREE
		{
			get;set;
		}
		//应征职位
		string POSITIONNAME
		{
			get;set;
		}
		//联系电话
		string TELEPHONE
		{
			get;set;
		}
		//手机
		string MOBILE
		{
			get;set;
		}
		//EMAIL
		string EMAIL
		{
			get;set;
		}
		//其它联系方式
		string OTHERCONTACT
		{
			get;set;
		}
		//地址
		string ADDRESS
		{
			get;set;
		}
		//联系住址
		string CONTACTADDRESS
		{
			get;set;
		}
		//简历
		string RESUME
		{
			get;set;
		}
		//进厂日期
		string INDATE
		{
			get;set;
		}
		//当前状态
		string CURRENTSTATE
		{
			// Current state of the application. Its values are set by the implementation.
			get;set;
		}
		//婚姻状况
		string MARRIAGE
		{
			get;set;
		}
		//毕业院校
		string LASTSCHOOL
		{
			get;set;
		}
		//专业
		string MAJOR
		{
			get;set;
		}
		//备注
		string REMARK
		{
			get;set;
		}
		//网络编号
		string NETRESUMENO{get;set;}

        /// <summary>
        /// 招聘名单的关联标识
        /// </summary>
        string RECRUITLISTID
        {
            // Ties this applicant to a recruitment list.
            get;set;
        }


        /// <summary>
        /// 求职信息来源
        /// </summary>
        string SOURCENAME
        {
            get;set;
        }
    }
}
