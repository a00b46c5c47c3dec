/*
 * Adds no members beyond the inherited DefaultPELevelBO and the PELevelBI interface.
 */
using etier.db;
using etier.util;
using etier.business.common;

namespace salary.business.bo
{
	/// <summary>
	/// 考核级别表的业务逻辑层类。
	/// （备注：如需扩展此BO，请将修改好的文件拷贝至业务逻辑目录render.business.dev.bo）。
	/// </summary>
	public class PELevelBO : DefaultPELevelBO, salary.business.bi.PELevelBI
	{
		public PELevelBO()
		{
		}
	}
}
