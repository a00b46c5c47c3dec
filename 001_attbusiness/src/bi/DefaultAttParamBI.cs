using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultAttParamBI Interface ,DefaultAttParam 对象定义接口。
    /// 模块编号：01010101 
	/// </summary>
    public interface DefaultAttParamBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string ATTPARAMID {get;set;}

		//参数类型
		string PARAMTYPE {get;set;}

		//参数名
		string PARAMNAME {get;set;}

		//参数值
		string PARAMVALUE {get;set;}

		//描述
		string DESCRIPTION {get;set;}

		#endregion

    }
}
