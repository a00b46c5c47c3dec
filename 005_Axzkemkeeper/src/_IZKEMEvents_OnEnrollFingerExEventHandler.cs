/*
 * Delegate signature for handlers of the extended finger-enrollment event.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnEnrollFingerExEventHandler(object sender, _IZKEMEvents_OnEnrollFingerExEvent e);
}
