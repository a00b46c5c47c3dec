namespace salary.business.bi
{
	/// <summary>
	/// BusinessInterface for WorkStage: 工段
	/// </summary>
	public interface WorkStageBI : DefaultWorkStageBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
	}
}
