/*
 * Delegate signature for HID-number handlers, taking sender and event data.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnHIDNumEventHandler(object sender, _IZKEMEvents_OnHIDNumEvent e);
}
