/*
 * Holds the int cardNumber from an HID-number callback in one field.
 */
using zkemkeeper;

namespace Axzkemkeeper
{
  public class _IZKEMEvents_OnHIDNumEvent
  {
    public int cardNumber;

    public _IZKEMEvents_OnHIDNumEvent(int cardNumber)
    {
      this.cardNumber = cardNumber;
    }
  }
}
