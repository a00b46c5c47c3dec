/*
 * Holds enrollNumber, actionResult and length from a write-card callback; the constructor copies
 * them in parameter order without checks.
 */
using zkemkeeper;

namespace Axzkemkeeper
{
  public class _IZKEMEvents_OnWriteCardEvent
  {
    public int enrollNumber;
    public int actionResult;
    public int length;

    public _IZKEMEvents_OnWriteCardEvent(int enrollNumber, int actionResult, int length)
    {
      this.enrollNumber = enrollNumber;
      this.actionResult = actionResult;
      this.length = length;
    }
  }
}
