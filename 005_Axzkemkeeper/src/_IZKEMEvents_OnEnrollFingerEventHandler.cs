/*
 * Delegate signature for finger-enrollment handlers, taking sender and event data.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnEnrollFingerEventHandler(object sender, _IZKEMEvents_OnEnrollFingerEvent e);
}
