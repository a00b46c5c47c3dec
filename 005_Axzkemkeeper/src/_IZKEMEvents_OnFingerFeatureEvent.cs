/*
 * Holds the score passed to a finger-feature callback in a public field.
 */
using zkemkeeper;

namespace Axzkemkeeper
{
  public class _IZKEMEvents_OnFingerFeatureEvent
  {
    public int score;

    public _IZKEMEvents_OnFingerFeatureEvent(int score)
    {
      this.score = score;
    }
  }
}
