namespace salary.business.bi
{
	/// <summary>
	/// BusinessInterface for EvaluationAccount: 考核帐套
	/// </summary>
	public interface EvaluationAccountBI : DefaultEvaluationAccountBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
