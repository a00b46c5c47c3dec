namespace humanresource.business.bi
{
	/// <summary>
	/// BusinessInterface for RuleDocument: 规章制度
	/// </summary>
	public interface RuleDocumentBI : DefaultRuleDocumentBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
