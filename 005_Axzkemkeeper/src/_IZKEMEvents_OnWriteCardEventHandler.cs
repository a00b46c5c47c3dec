/*
 * Delegate signature for write-card handlers, taking sender and event data.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnWriteCardEventHandler(object sender, _IZKEMEvents_OnWriteCardEvent e);
}
