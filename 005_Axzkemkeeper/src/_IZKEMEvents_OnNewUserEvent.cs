/*
 * Holds the int enrollNumber reported for a new user in a public field.
 */
using zkemkeeper;

namespace Axzkemkeeper
{
  public class _IZKEMEvents_OnNewUserEvent
  {
    public int enrollNumber;

    public _IZKEMEvents_OnNewUserEvent(int enrollNumber)
    {
      this.enrollNumber = enrollNumber;
    }
  }
}
