using salary.business.bi;
using humanresource.business;
using humanresource.business.bi;
using etier.business.common;
using etier.db;
using etier.business;

namespace salary.business.bo
{
	/// <summary>
	/// EvaluationAccountBO 的摘要说明。
	/// </summary>
	public class EvaluationAccountBO : DefaultEvaluationAccountBO, EvaluationAccountBI
	{
	}

}
