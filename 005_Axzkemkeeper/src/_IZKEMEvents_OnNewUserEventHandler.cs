/*
 * Delegate signature for new-user handlers, taking sender and event data.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnNewUserEventHandler(object sender, _IZKEMEvents_OnNewUserEvent e);
}
