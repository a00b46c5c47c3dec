/*
 * Delegate signature for template-deletion handlers, taking sender and event data.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnDeleteTemplateEventHandler(object sender, _IZKEMEvents_OnDeleteTemplateEvent e);
}
