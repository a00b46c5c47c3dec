/*
 * Empty class that joins the inherited default behaviour to its interface.
 */
namespace hr.business.bo
{
	public class PositionFactorRefBO : DefaultPositionFactorRefBO, hr.business.bi.PositionFactorRefBI
	{
	}
}
