/*
 * Delegate signature for verify handlers, taking sender and event data.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnVerifyEventHandler(object sender, _IZKEMEvents_OnVerifyEvent e);
}
