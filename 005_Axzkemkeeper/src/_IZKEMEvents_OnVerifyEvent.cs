/*
 * Holds the userID passed to a verify callback in a public field.
 */
using zkemkeeper;

namespace Axzkemkeeper
{
  public class _IZKEMEvents_OnVerifyEvent
  {
    public int userID;

    public _IZKEMEvents_OnVerifyEvent(int userID)
    {
      this.userID = userID;
    }
  }
}
