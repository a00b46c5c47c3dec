/*
 * Delegate signature for alarm handlers, taking sender and alarm data.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnAlarmEventHandler(object sender, _IZKEMEvents_OnAlarmEvent e);
}
