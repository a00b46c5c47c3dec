/*
 * Disables record listing: the query override always reports an error and returns null.
 */
using humanresource.business.bi;
namespace humanresource.business.bo
{
	public class ProductProcedureBO : DefaultProductProcedureBO
	{
		public override System.Data.DataView QueryByCondition(string strWhere)
		{
			this.ProcessException("检索数据集失败","此功能已经升级，请联系管理员！");
			return null;
		}
	}
}
