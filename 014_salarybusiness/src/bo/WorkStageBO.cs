#region
using System.Windows.Forms;

using salary.business.bi;
using etier.business.common;
#endregion
namespace salary.business.bo
{
	/// <summary>
	/// WorkStageBO 的摘要说明。
	/// </summary>
	public class WorkStageBO:DefaultWorkStageBO,WorkStageBI
    {
    }
}
