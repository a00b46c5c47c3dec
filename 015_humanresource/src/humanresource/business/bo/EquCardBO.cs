/*
 * Binds DefaultEquCardBO to the EquCardBI interface without adding behaviour.
 */
namespace humanresource.business.bo
{
	public class EquCardBO : DefaultEquCardBO, humanresource.business.bi.EquCardBI
	{
		public EquCardBO()
		{
		}
	}
}
