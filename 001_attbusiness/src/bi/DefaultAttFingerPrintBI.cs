using etier.business.common;
using att.business.dataset;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Media;


namespace att.business.bi
{
	/// <summary>
    /// DefaultAttFingerPrintBI Interface ,DefaultAttFingerPrint 对象定义接口。
    /// 模块编号：01010114 
	/// </summary>
    public interface DefaultAttFingerPrintBI : etier.business.BusinessInterface, BaseBI
	{
		#region properties
		//属性：

		//ID
		string ATTFINGERPRINTID {get;set;}

		//员工ID
		string EMPLOYEEID {get;set;}

		//10个指纹序号，在设备列表的序号里获取10个手指对应的序号
		string FINGERINDEX {get;set;}

		//指纹特征值
		string TEXTPRINT {get;set;}

		//指纹图像
		string IMAGEPRINT {get;set;}

		//描述
		string DESCRIPTION {get;set;}

		//下载时间
		string DOWNLOADTIME {get;set;}



		#endregion

    }
}
