using System.Globalization;

namespace System
{
    /// <summary>
    /// A common fraction such as 7/32, read from text; converts to its decimal value.
    /// </summary>
    public class Fraction
    {
        public Fraction(long plngNumerator, long plngDenominator)
        {
            if (plngDenominator == 0) throw new DivideByZeroException("A fraction's denominator cannot be zero.");
            Numerator = plngNumerator;
            Denominator = plngDenominator;
        }

        public long Numerator { get; }

        public long Denominator { get; }

        /// <summary>
        /// Reads "n/d" or a whole number "n"; anything else throws a FormatException.
        /// </summary>
        public static Fraction Parse(string pstrValue)
        {
            string[] parts = (pstrValue ?? "").Trim().Split('/');
            if (parts.Length > 2) throw new FormatException("'" + pstrValue + "' is not a fraction.");
            long numerator = long.Parse(parts[0].Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
            long denominator = parts.Length == 2 ? long.Parse(parts[1].Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture) : 1;
            return new Fraction(numerator, denominator);
        }

        public static double operator +(int pintWhole, Fraction pobjFraction)
        {
            return pintWhole + (double)pobjFraction;
        }

        public static explicit operator double(Fraction pobjFraction)
        {
            return (double)pobjFraction.Numerator / pobjFraction.Denominator;
        }
    }
}
