/*
 * Holds the enrollNumber and fingerIndex reported when a template is deleted, as public, writable
 * fields.
 */
using zkemkeeper;

namespace Axzkemkeeper
{
  public class _IZKEMEvents_OnDeleteTemplateEvent
  {
    public int enrollNumber;
    public int fingerIndex;

    public _IZKEMEvents_OnDeleteTemplateEvent(int enrollNumber, int fingerIndex)
    {
      this.enrollNumber = enrollNumber;
      this.fingerIndex = fingerIndex;
    }
  }
}
