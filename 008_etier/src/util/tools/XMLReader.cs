/*
 * A handler delegate whose second argument is the error text itself, not an EventArgs.
 */
using System.Windows.Forms;
namespace etier.util.tools
{
	public delegate void InvalidExpressionEventHandler( object sender, string error );
}
