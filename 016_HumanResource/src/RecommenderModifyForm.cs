namespace HumanResource
{
	/// <summary>
	/// 推荐人：the recommender record of the employee RecommendeeID (common.RecordModifyForm on
	/// RecommendBI, looked up by recommendeeid; added when the employee has none).
	/// </summary>
	public class RecommenderModifyForm : HumanResource.common.RecordModifyForm
	{
		public RecommenderModifyForm() : base(humanresource.business.ABusinessFactory.BusinessFactory.RecommendBI, "推荐人")
		{
			this.LookupColumn = "recommendeeid";
		}

		public string RecommendeeID
		{
			get{return this.IDValue;}
			set{this.IDValue = value;}
		}
	}
}
