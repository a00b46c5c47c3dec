using etier;
using etier.db;
using etier.businesslogic;
using etier.businessdefaultobject;
using etier.business;
using etier.exceptionhandling;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	///RuleDocument 的摘要说明。
	/// </summary>
	public class RuleDocumentBO : DefaultRuleDocumentBO, RuleDocumentBI
	{


	}
}
