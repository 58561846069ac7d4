/*
 * Converts lengths using 0.03937 inches per millimetre, so 1 inch gives about 25.4 mm.
 */
namespace DeviceUtilityLibrary.Tools.Conversion
{
  public class LengthConversion
  {

    public static float ConvertInchToMillimeter(float p_fLengthInch)
    {
      return p_fLengthInch / 0.03937f;
    }

    public static float ConvertMillimeterToInch(float p_fTempMillimeter)
    {
      return p_fTempMillimeter * 0.03937f;
    }

  }
}
