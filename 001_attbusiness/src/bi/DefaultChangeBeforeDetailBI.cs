using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultChangeBeforeDetailBI Interface ,DefaultChangeBeforeDetail 对象定义接口。
    /// 模块编号：01010109 
	/// </summary>
    public interface DefaultChangeBeforeDetailBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//调班前详细id
		string CHANGEBEFOREDETAILID {get;set;}

		//调班单id
		string ATTCHANGEBILLID {get;set;}

		//起始时间
		string STARTDATE {get;set;}

		//结束时间
		string ENDDATE {get;set;}

		//班次id
		string ATTCLASSID {get;set;}

		//计加班次数
		string COUNTOVERTIME {get;set;}

		//备注
		string DESCRIPTION {get;set;}

		#endregion

    }
}
