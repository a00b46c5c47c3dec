/*
 * Delegate signature for door-event handlers, taking sender and event data.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnDoorEventHandler(object sender, _IZKEMEvents_OnDoorEvent e);
}
