using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultDailyReportItemBI Interface ,DefaultDailyReportItem 对象定义接口。
    /// 模块编号：01010120 
	/// </summary>
    public interface DefaultDailyReportItemBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string DAYREPORTITEMID {get;set;}

		//项目名称
		string ITEMNAME {get;set;}

		//计算公式显示形式
		string DISPLAYFORMULAR {get;set;}

		//计算公式与数据库字段一一对应的形式
		string DBFORMULAR {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		//排序ID
		string ORDERID {get;set;}

		//小数位数
		string DIGIT {get;set;}

		//项目类型
		string ITEMTYPE {get;set;}

		//是否着色
		string HASCOLOR {get;set;}

		//比较方式
		string COMPARATION {get;set;}

		//比较值
		string COMPAREVALUE {get;set;}

		#endregion

    }
}
