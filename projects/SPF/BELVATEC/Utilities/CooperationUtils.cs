using System;
namespace BELVATEC.Utilities
{
      #region enumerations
      /// <summary>Enum to tell what kind of access we have for the Model</summary>
      public enum AccessMode
      {
        /// <summary>Print only mode</summary>
          PRINT = 0,
        /// <summary>Read only mode</summary>
          VIEW = 1,
        /// <summary>Edit mode</summary>
          EDIT = 2,
        /// <summary>Complete mode</summary>
          COMPLETE = 3,
        /// <summary>Create mode</summary>
          CREATE = 4
      }
      #endregion
public class ConvertUtils
{
	public ConvertUtils()
	{
	}
	#region Static Methods

    public static string IntToString(int pintInt)
    {
        return pintInt.ToString();

    }
	/// <summary>Parse an integer into a string containing its value converted to base 36.</summary>
	/// <param name="pintInt">Integer to be converted</param>
	public static string IntToBase36(long pintInt)
	{
		return IntToN(pintInt, 36);
	}
	
	/// <summary>Parse a string containing a number in Base 36 into an integer.</summary>
	/// <param name="pstrBase36">String containing the number to be converted</param>
	public static long Base36ToInt(string pstrBase36)
	{
		return NToInt(pstrBase36,36);
	}
	
	/// <summary>Convert an Integer value into a String using the specified numerical base (2 &lt;= base &lt;= 36).</summary>
	/// <param name="pintInt">Integer value to convert</param>
	/// <param name="pintBase">Numerical base to use</param>
	public static string IntToN(long pintInt, int pintBase)
	{
		// Zero returns "0" explicitly, because the loop below produces nothing for zero.
		if(pintInt == 0)
			return ((char)48).ToString();
		
		string _str = "";
		
		for(;pintInt != 0; pintInt /= pintBase)
		{
			// Digits 0 to 9 map to '0' to '9', and 10 to 35 map to 'A' to 'Z'. For example, 255 in
			// base 16 gives 15,15, which is "FF", and 35 in base 36 gives "Z".
			_str = ((char) (pintInt % pintBase + ((pintInt % pintBase < 10) ? 48 : 55))) + _str;
		}
		
		return _str;
	}

	/// <summary>Convert a String value using a specified numerical base into an integer (2 &lt;= base &lt;= 36</summary>
	/// <param name="pstrNumber">String containing the number to convert</param>
	/// <param name="pintBase">Numerical base to use</param>
	public static long NToInt(string pstrNumber, int pintBase)
	{
		// Input is upper-cased and trimmed, so "ff" in base 16 reads as 255. An empty string
		// returns 0, and null throws.
		pstrNumber = pstrNumber.ToUpper().Trim();
			
		long _int = 0;
		int _c = 0;
			
		while(pstrNumber.Length > 0)
		{
			_c = pstrNumber[0];
				
			// Parsing stops at the first character that is not 0-9 or A-Z and returns the value so
			// far. For example, "1Z-9" in base 36 gives 1*36+35 = 71.
			if(48 <= _c && _c <= 57) _int = _int * pintBase + (_c - 48);
				else if(65 <= _c && _c <= 90) _int = _int * pintBase + (_c - 55);
				else return _int;
						
			pstrNumber = pstrNumber.Substring(1);
		}
			
		return _int;
	}
	#endregion

}
}
