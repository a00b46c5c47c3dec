/*
 * Holds the actionResult of an empty-card callback in one public field.
 */
using zkemkeeper;

namespace Axzkemkeeper
{
  public class _IZKEMEvents_OnEmptyCardEvent
  {
    public int actionResult;

    public _IZKEMEvents_OnEmptyCardEvent(int actionResult)
    {
      this.actionResult = actionResult;
    }
  }
}
