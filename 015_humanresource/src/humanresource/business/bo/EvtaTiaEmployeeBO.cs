using etier.business;
using etier.business.common;
using etier.db;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// Concrete attendance-database employee object; all behaviour comes from
	/// DefaultEvtaTiaEmployeeBO, this type only fixes the name the extension class creates.
	/// </summary>
	public class EvtaTiaEmployeeBO : DefaultEvtaTiaEmployeeBO, EvtaTiaEmployeeBI
	{
		public EvtaTiaEmployeeBO()
		{
		}
	}
}
