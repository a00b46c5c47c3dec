/*
 * Holds dataType, dataLen and a single sbyte dataBuffer; handlers may change dataBuffer, and
 * OnEMData copies it back to its caller.
 */
using zkemkeeper;

namespace Axzkemkeeper
{
  public class _IZKEMEvents_OnEMDataEvent
  {
    public int dataType;
    public int dataLen;
    public sbyte dataBuffer;

    public _IZKEMEvents_OnEMDataEvent(int dataType, int dataLen, sbyte dataBuffer)
    {
      this.dataType = dataType;
      this.dataLen = dataLen;
      this.dataBuffer = dataBuffer;
    }
  }
}
