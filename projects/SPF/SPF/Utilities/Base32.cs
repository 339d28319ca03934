/*
 * Converts between decimal values and base-36 strings that use the digits 0-9 and the uppercase
 * letters A-Z. ConvertFrom weights each character by a power of 36, which RaiseToThePower
 * computes. ConvertTo turns a number back into a string by repeated division.
 */
using System;
using Microsoft.VisualBasic;


namespace SPF.Utilities
{
    public class Base32
    {

        /// <summary>
        /// Reads the string most significant digit first. intPower starts at length minus one and
        /// drops by one per character. Example: "1Z" gives 1*36 + 35*1 = 71.
        /// </summary>
        public static decimal ConvertFrom(string arg)
        {
            int intDecVal = 0;
            decimal decResult = 0;

            int intPower = arg.Length - 1;
            foreach (char chrValue in arg)
            {
                if (char.IsDigit(chrValue))
                    intDecVal = int.Parse(chrValue.ToString());
                else
                    intDecVal = Convert.ToInt32(chrValue) - 55;

                decimal decMultiplier = RaiseToThePower(36, intPower);
                decimal decAdder = decimal.Multiply(decMultiplier, intDecVal);
                decResult = decimal.Add(decResult, decAdder);

                intPower -= 1;
            }
            return decResult;
        }

        /// <summary>
        /// Raises the number to the power of the second argument
        /// </summary>
        /// <param name="pintX">Number to be raised (as to be multiplied)</param>
        /// <param name="pintY">Power to be raised to</param>
        /// <returns>pintX ^ pintY</returns>
        private static decimal RaiseToThePower(decimal pintX, decimal pintY)
        {
            decimal intCounter = 0;
            decimal decReturnVal = 0;

            // A zero base returns 0 straight away, even when the exponent is zero.
            if (decimal.Compare(pintX,0) == 0)
                return 0;

            decReturnVal = 1;
            // Multiplies by the base once per step from 1 up to pintY. An exponent of 0 or less
            // leaves the result at 1.
            for (intCounter = 1; intCounter <= pintY; intCounter += 1)
            {
                decReturnVal = decimal.Multiply(decReturnVal, pintX);
            }
            return decReturnVal;
        }

        /// <summary>
        /// Converts the base 10 (decimal) to base 36.
        /// </summary>
        /// <param name="arg">The arg.</param>
        /// <returns></returns>
        public static string ConvertTo(decimal arg)
        {
            string strResult = string.Empty;
            decimal decTemp = arg;
            // The do-while always runs at least once, so an input of 0 yields "0" rather than an
            // empty string. Each pass takes off the lowest base-36 digit and puts it in front. For
            // 71, the remainder 35 gives 'Z', then 1 remains, giving "1Z".
            do
            {
                int intRemainder = 0;
                intRemainder = Convert.ToInt32(decimal.Remainder(decTemp, 36));
                decTemp = decimal.Truncate(decimal.Divide(decTemp, 36));

                if (intRemainder >= 10)
                    strResult = Convert.ToChar(intRemainder + 55).ToString() + strResult;
                else
                    strResult = intRemainder.ToString() + strResult;
            } while (decimal.Compare(decTemp,0) != 0);

            return strResult;
        }
    }
}
