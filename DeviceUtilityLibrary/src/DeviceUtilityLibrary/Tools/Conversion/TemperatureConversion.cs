/*
 * Converts temperatures between Fahrenheit and Celsius with float arithmetic.
 */
namespace DeviceUtilityLibrary.Tools.Conversion
{
    /// <summary>
    /// Summary description for TemperatureConversion.
    /// </summary>
    public class TemperatureConversion
    {
        public static float ConvertFahrenheitToCelsius(float p_fTempInF)
        {
            // 5f / 9f keeps the ratio in float; 212 gives 100.
            return (5f / 9f) * (p_fTempInF - 32);
        }

        public static float ConvertCelsiusToFahrenheit(float p_fTempInC)
        {
            // The float input makes the division float as well; 37 gives 98.6.
            return (p_fTempInC * 9 / 5 + 32);
        }

    }
}
