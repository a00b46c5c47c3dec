/*
 * Delegate signature for handlers of the extended attendance-transaction event.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnAttTransactionExEventHandler(object sender, _IZKEMEvents_OnAttTransactionExEvent e);
}
