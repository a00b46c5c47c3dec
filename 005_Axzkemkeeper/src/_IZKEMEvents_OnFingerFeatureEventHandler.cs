/*
 * Delegate signature for finger-feature handlers, taking sender and event data.
 */
using System.Windows.Forms;

namespace Axzkemkeeper
{
  public delegate void _IZKEMEvents_OnFingerFeatureEventHandler(object sender, _IZKEMEvents_OnFingerFeatureEvent e);
}
