#region
using System.Windows.Forms;

using dortabex.data;
using dortabex.configuration;
using salary.business.bi;
using etier.business.business;
using etier.business.common;
using salary.business.common;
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
