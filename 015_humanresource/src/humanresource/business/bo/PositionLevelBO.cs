namespace humanresource.business.bo
{
using etier.business;

	/// <summary>
	/// Adds no members of its own.
	/// </summary>
	public class PositionLevelBO : DefaultPositionLevelBO, humanresource.business.bi.PositionLevelBI
	{
	}
}
