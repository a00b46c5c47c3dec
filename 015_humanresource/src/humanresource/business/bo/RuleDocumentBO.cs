using etier;
using etier.db;
using etier.business;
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
