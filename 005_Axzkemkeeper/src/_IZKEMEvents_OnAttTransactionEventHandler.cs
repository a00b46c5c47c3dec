/*
 * Delegate signature for attendance-transaction handlers, taking sender and event data.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnAttTransactionEventHandler(object sender, _IZKEMEvents_OnAttTransactionEvent e);
}
