using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultChangeAfterDetailBI Interface ,DefaultChangeAfterDetail 对象定义接口。
    /// 模块编号：01010108 
	/// </summary>
    public interface DefaultChangeAfterDetailBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//调班后详细id
		string CHANGEAFTERDETAILID {get;set;}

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
