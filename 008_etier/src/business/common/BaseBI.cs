/*
 * Gives each interface that extends it the FireBusinessError event, which stays a single member
 * however many paths inherit it.
 */
namespace etier.business.common
{
	public interface BaseBI
	{
		event BusinessErrorEventHandler FireBusinessError;
	}
}
