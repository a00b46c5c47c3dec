/*
 * Holds the int key value of a key-press callback in a public field.
 */
using zkemkeeper;

namespace Axzkemkeeper
{
  public class _IZKEMEvents_OnKeyPressEvent
  {
    public int key;

    public _IZKEMEvents_OnKeyPressEvent(int key)
    {
      this.key = key;
    }
  }
}
