/*
 * Delegate signature for key-press handlers, taking sender and event data.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnKeyPressEventHandler(object sender, _IZKEMEvents_OnKeyPressEvent e);
}
