using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultEmployeeBI 的摘要说明。
	/// </summary>
	public interface DefaultEmployeeBI : BusinessInterface, BaseBI
	{
		//员工主键
		string EMPLOYEEID
		{
			get;set;
		}

		/// <summary>
		/// 工号
		/// </summary>
		string EMPLOYEENO
		{
			get;set;	
		}
		//姓名
		string EMPLOYEENAME
		{
			get;set;
		}
		//IC卡号
		string ICCARDNO
		{
			get;set;
		}
		//性别
		string SEX
		{
			get;set;
		}
		//身份证号
		string IDCARDNO
		{
			get;set;
		}
		//有无工资
		string HASSALARY
		{
			get;set;
		}

		/// <summary>
		/// Temporary ID card number. It is separate from IDCARDNO.
		/// </summary>
		string TEMPIDCARDNO
		{
			get;set;
		}
		//生日
		
		string BIRTHDAY
		{
			get;set;
		}

		//民族
		string PEOPLE
		{
			get;set;
		}
		//婚姻状况
		string MARRIAGE
		{
			get;set;
		}
		//政治面貌
		string POLITICS
		{
			get;set;
		}
		//籍贯
		string BIRTHPLACE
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
		//学历
		string DEGREE
		{
			get;set;
		}

		//照片
		string PICTUREID
		{
			get;set;
		}

		//部门
		string DEPTID
		{
			get;set;
		}

		//职称
		string POSITIONNAME
		{
			get;set;
		}

		//职位工资
		string POSITIONPAY
		{
			// Pay and pay factor are strings, so any salary figure needs parsing first.
			get;set;
		}

		//职位工资系数
		string POSITIONPAYFACTOR
		{
			get;set;
		}

		//岗位
		string TITLE
		{
			get;set;
		}

        //职工类型
		string POSITIONTYPE
		{
			get;set;
		}

		//雇员类型
		string EMPLOYEETYPE
		{
			get;set;
		}

				
		//入厂日期
		string STARTDATE
		{
			get;set;
		}
		//工龄
		string SERVICELENGTH
		{
			get;set;
		}

		//基本工资
		string BASESALARY
		{
			// Base salary and its factor are strings. Convert them before multiplying.
			get;set;
		}

		//基本工资系数
		string BASESALARYFACTOR
		{
			get;set;
		}

		//手机
		string MOBILE
		{
			get;set;
		}
		//联系电话
		string TELEPHONE
		{
			get;set;
		}
		//EMAIL
		string EMAIL
		{
			get;set;
		}
		//联系地址
		string CONTACTADDRESS
		{
			get;set;
		}
		//地址
		string ADDRESS
		{
			get;set;
		}
		//其它联系方式
		string OTHERCONTACT
		{
			get;set;
		}

		//合同年限
		string TEMPLENGTH
		{
			// Contract length in years. It is held as a string.
			get;set;
		}
		//备注
		string DESCRIPTION
		{
			get;set;
		}

		//离库日期
		string OUTDATE
		{
			// Out date, leave type, status and leave cause all describe leaving.
			get;set;
		}
		//离库类型
		string LEAVETYPE
		{
			get;set;
		}

		//员工状态
		string STATUS
		{
			get;set;
		}

		//离职原因
		string LEAVECAUSE
		{
			get;set;
		}
	}
}
