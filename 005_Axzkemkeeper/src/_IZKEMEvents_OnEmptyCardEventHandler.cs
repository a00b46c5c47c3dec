/*
 * Delegate signature for empty-card handlers, taking sender and event data.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnEmptyCardEventHandler(object sender, _IZKEMEvents_OnEmptyCardEvent e);
}
