/*
 * Declares only a delegate, whose error detail is a plain string rather than an EventArgs.
 */
namespace etier.util.tools
{
	public delegate void InvalidExpressionEventHandler(object sender, string error);
}
