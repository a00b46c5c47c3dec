/*
 * Declares a wide employee record over BusinessInterface and BaseBI. Most properties have Chinese
 * names with a leading underscore, such as _工号 and _姓名, mixed with the ASCII names ID, F_DELFLAG
 * and TEMP1 to TEMP8. Every property is a read-write string, including those named as dates,
 * wages, counts or yes/no questions, so any conversion happens in implementations or callers. Code
 * that refers to these properties must match the names exactly, Chinese characters and underscores
 * included.
 */
using etier.business;
using etier.business.common;

namespace humanresource.business.bi
{
	/// <summary>
	/// DefaultOfEmployeeBI 的摘要说明。
	/// </summary>
	public interface DefaultEvtaTiaEmployeeBI : BusinessInterface, BaseBI
	{
		string _工号
		{
			get;set;
		}

		string _姓名
		{
			get;set;
		}

		string _简码
		{
			get;set;
		}

		string _代码
		{
			get;set;
		}

		string _性别
		{
			get;set;
		}

		string _卡号
		{
			get;set;
		}

		string _部门
		{
			get;set;
		}

		string _组别
		{
			get;set;
		}

		string _住址
		{
			get;set;
		}

		string _存折号
		{
			get;set;
		}

		string _入厂日期
		{
			get;set;
		}

		string _身份证号
		{
			get;set;
		}

		/// <summary>
		/// ID and F_DELFLAG are the only ASCII-named fields besides the TEMP series, and they sit
		/// between the Chinese-named block and TEMP1.
		/// </summary>
		string ID
		{
			get;set;
		}

		string F_DELFLAG
		{
			get;set;
		}

		/// <summary>
		/// TEMP1 to TEMP5, with TEMP6 to TEMP8 at the end, are generic string slots with no further
		/// contract in this interface.
		/// </summary>
		string TEMP1
		{
			get;set;
		}

		string TEMP2
		{
			get;set;
		}

		string TEMP3
		{
			get;set;
		}

		string TEMP4
		{
			get;set;
		}

		string TEMP5
		{
			get;set;
		}

		string _工资发放
		{
			get;set;
		}

		string _出生年月
		{
			get;set;
		}

		string _籍贯
		{
			get;set;
		}

		string _合同时间1
		{
			get;set;
		}

		string _合同时间2
		{
			get;set;
		}

		string _试用工资
		{
			get;set;
		}

		string _试用工资到期日期
		{
			get;set;
		}

		string _房间号
		{
			get;set;
		}

		string _联系方式
		{
			get;set;
		}

		string _受教育程度
		{
			get;set;
		}

		string _是否在职
		{
			get;set;
		}

		string _离厂时间
		{
			get;set;
		}

		string _离职原因
		{
			get;set;
		}

		string _照片
		{
			get;set;
		}

		string _民族
		{
			get;set;
		}

		string _政治面貌
		{
			get;set;
		}

		string _手机号码
		{
			get;set;
		}

		string _职称
		{
			get;set;
		}

		string _床号
		{
			get;set;
		}

		string _铺号
		{
			get;set;
		}

		string _暂住证期限
		{
			get;set;
		}

		string _暂住址
		{
			get;set;
		}

		string _宿舍
		{
			get;set;
		}

		string _工种
		{
			get;set;
		}

		string _工资类型
		{
			get;set;
		}

		string _基本工资
		{
			get;set;
		}

		string _是否已办卡
		{
			get;set;
		}

		string _离厂时段
		{
			get;set;
		}

		string _离职记录日期
		{
			get;set;
		}

		string _是否入银行卡
		{
			get;set;
		}

		string _入银行卡备注
		{
			get;set;
		}

		string _合同号
		{
			get;set;
		}

		string _暂住证
		{
			get;set;
		}

		string _工伤保险
		{
			get;set;
		}

		string _餐卡号
		{
			get;set;
		}

		string _养老保险
		{
			get;set;
		}

		string _入厂审核人
		{
			get;set;
		}

		string _离厂审核人
		{
			get;set;
		}

		string _打印厂牌次数
		{
			get;set;
		}

		string _档案号
		{
			get;set;
		}

		string _家庭电话
		{
			get;set;
		}

		string _行政人员否
		{
			get;set;
		}

		string _紧急联络人
		{
			get;set;
		}

		string _紧急电话
		{
			get;set;
		}

		string _爱好
		{
			get;set;
		}

		string _毕业院校
		{
			get;set;
		}

		string _亲友姓名
		{
			get;set;
		}

		string _亲友电话
		{
			get;set;
		}

		string _身体状况
		{
			get;set;
		}

		/// <summary>
		/// _年龄 is a separate string beside _出生年月, and nothing here keeps the two consistent.
		/// </summary>
		string _年龄
		{
			get;set;
		}

		string _序号
		{
			get;set;
		}

		string _领取物品
		{
			get;set;
		}

		string _入住日期
		{
			get;set;
		}

		string _搬出日期
		{
			get;set;
		}

		string _身份证复印件
		{
			get;set;
		}

		string _有入职表格
		{
			get;set;
		}

		string _有照片
		{
			get;set;
		}

		string _有身份证复印件
		{
			get;set;
		}

		string _工资等级
		{
			get;set;
		}

		string _计件项目号
		{
			get;set;
		}

		string _计件项目名称
		{
			get;set;
		}

		string _电话
		{
			get;set;
		}

		string _段别
		{
			get;set;
		}

		string _月天数
		{
			get;set;
		}

		string _完成人数
		{
			get;set;
		}

		string _备注
		{
			get;set;
		}

		string _选择
		{
			get;set;
		}

		/// <summary>
		/// Continues the TEMP series that starts after F_DELFLAG.
		/// </summary>
		string TEMP6
		{
			get;set;
		}

		string TEMP7
		{
			get;set;
		}

		string TEMP8
		{
			get;set;
		}

	}
}
