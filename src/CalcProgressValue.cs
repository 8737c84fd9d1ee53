/*
 * Turns a count into a 0-to-1 fraction of a maximum and back again, truncating on the way back.
 */
using UnityEngine;

public class CalcProgressValue : MonoBehaviour 
{
  public static float ValueToFloat(int value, int max)
  {
    // Values above max are capped, so ValueToFloat(250, 200) gives 1, not 1.25.
    if (value > max)
    {
      value = max;
    }
    return (float)value / (float)max;
  }

  public static int FloatToValue(float fraction, int max)
  {
    // The cast cuts off decimals, e.g. 0.755 of 200 gives 151.
    return (int)(fraction * max);
  }
}
