/*
 * Turns text, bools and WinForms check states into booleans or the integers 1 and 0. Text counts
 * as true only when it matches "TRUE", "+" or "1" regardless of case, and null or any other text
 * gives false; the string overload of ConvertToBooleanAsInteger reuses that test and then the bool
 * overload.
 */
using System;

namespace BELVATEC.Utilities
{
public class BooleanUtilities
	{

		public BooleanUtilities()
		{
		}

        public static bool ConvertToBoolean(string pstrValue)
        {
            if (pstrValue == null) return false;
            // ToUpper lets "true" and "True" match, while "yes", "-", "0" and the empty string all
            // give false; the single | evaluates all three comparisons with no short-circuit.
            if (pstrValue.ToUpper() == "TRUE" | pstrValue.ToUpper() == "+" | pstrValue.ToUpper() == "1")
                return true;
            else
                return false;
        }

        public static int ConvertToBooleanAsInteger(bool pblnValue)
        {
            // Convert.ToInt32 maps true to 1 and false to 0.
            if (pblnValue)
                return Convert.ToInt32(true);
            else
                return Convert.ToInt32(false);
        }

        public static int ConvertToBooleanAsInteger(string pstrValue)
        {
            if (pstrValue == null) return ConvertToBooleanAsInteger(false);
            if (pstrValue.ToUpper() == "TRUE" | pstrValue.ToUpper() == "+" | pstrValue.ToUpper() == "1")
                return ConvertToBooleanAsInteger(true);
            else
                return ConvertToBooleanAsInteger(false);
        }

        public static int ConvertToBooleanAsInteger(System.Windows.Forms.CheckState ptypCheckState)
        {
            int Value = 0;
            // Checked gives 1, Unchecked gives 0 and Indeterminate gives its enum value 2; a value
            // outside the enum keeps the initial 0.
            switch (ptypCheckState)
            {
                case System.Windows.Forms.CheckState.Checked:
                    Value = 1;
                    break;
                case System.Windows.Forms.CheckState.Indeterminate:
                    Value = Convert.ToInt32(System.Windows.Forms.CheckState.Indeterminate);
                    break;
                case System.Windows.Forms.CheckState.Unchecked:
                    Value = Convert.ToInt32(System.Windows.Forms.CheckState.Unchecked);
                    break;
            }
            return Value;
        }

    }

}
