using zkemkeeper;

namespace Axzkemkeeper
{
  /// <summary>
  /// Carries one punch of the older callback: int enroll number, validity, state, verify method
  /// and the time in parts, without a work code.
  /// </summary>
  public class _IZKEMEvents_OnAttTransactionEvent
  {
    public int enrollNumber;
    public int isInValid;
    public int attState;
    public int verifyMethod;
    public int year;
    public int month;
    public int day;
    public int hour;
    public int minute;
    public int second;

    public _IZKEMEvents_OnAttTransactionEvent(int enrollNumber, int isInValid, int attState, int verifyMethod, int year, int month, int day, int hour, int minute, int second)
    {
      this.enrollNumber = enrollNumber;
      this.isInValid = isInValid;
      this.attState = attState;
      this.verifyMethod = verifyMethod;
      this.year = year;
      this.month = month;
      this.day = day;
      this.hour = hour;
      this.minute = minute;
      this.second = second;
    }
  }
}
