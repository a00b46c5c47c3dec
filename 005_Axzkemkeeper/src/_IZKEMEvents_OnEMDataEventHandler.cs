/*
 * Delegate signature for EM-data handlers, which may modify e.dataBuffer.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnEMDataEventHandler(object sender, _IZKEMEvents_OnEMDataEvent e);
}
