/*
 * Turns arbitrary values into numbers or booleans by parsing their text with the invariant
 * culture.
 */
using System;
using System.Globalization;

namespace EvreTix.Common
{
    /// <summary>
    /// 类型转换：不是数字的值为 0（false）
    /// </summary>
    public static class DataConverter
    {
        public static int CLng(object input)
        {
            // Truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
            return (int)CDouble(input);
        }

        public static double CDouble(object input)
        {
            double result;
            // Float style accepts a sign, a decimal point and an exponent but no thousands
            // separator, so 1,000 fails and the result stays 0.
            double.TryParse(Convert.ToString(input, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            return result;
        }

        public static float CFloat(object input)
        {
            return (float)CDouble(input);
        }

        public static bool CBool(object input)
        {
            bool result;
            // The text true or false in any case wins; otherwise any non-zero number is true, so 2
            // is true and abc is false.
            return bool.TryParse(Convert.ToString(input), out result) ? result : CDouble(input) != 0;
        }
    }
}
