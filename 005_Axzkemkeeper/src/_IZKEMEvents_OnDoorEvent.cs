/*
 * Holds the single eventType value of a door callback.
 */
using zkemkeeper;

namespace Axzkemkeeper
{
  public class _IZKEMEvents_OnDoorEvent
  {
    public int eventType;

    public _IZKEMEvents_OnDoorEvent(int eventType)
    {
      this.eventType = eventType;
    }
  }
}
