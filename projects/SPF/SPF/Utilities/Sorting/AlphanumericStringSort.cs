/*
 * Orders strings chunk by chunk, where a chunk is a run of digits or a single non-digit character,
 * and falls back to length difference when every compared chunk ties. Null and empty strings sort
 * before all others and equal each other.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace SPF.Utilities.Sorting
{
	// Provides an alphanumeric string comparison: runs of digits are compared
	// by their numeric value, all other characters are compared as text.
	public class AlphanumericStringSort : IComparer<string>
	{
		public int Compare(string x, string y)
		{
			if (!(x is string))
				return string.IsNullOrEmpty(y) ? 0 : -1;

			if (!(y is string))
				return string.IsNullOrEmpty(x) ? 0 : 1;

            string strX = x;
            string strY = y;

			if (string.IsNullOrEmpty(strX))
				return string.IsNullOrEmpty(strY) ? 0 : -1;

			if (string.IsNullOrEmpty(strY))
				return 1;
			int intLengthX = strX.Length;
			int intLengthY = strY.Length;
			int intCharPositionX = 0;
			int intCharPositionY = 0;
 			while (intCharPositionX < intLengthX && intCharPositionY < intLengthY) {
				char chrX = strX[intCharPositionX];
				char chrY = strY[intCharPositionY];

				// StringText values are output into these arrays, char by char
				char[] achrX = new char[intLengthX + 1];
				int intCharBufferIndexX = 0;
				char[] achrY = new char[intLengthY + 1];
				int intCharBufferIndexY = 0;

				// Collects one chunk: always the first character, and further characters only
				// while both the current character and the chunk's first character are digits, so
				// a non-digit chunk is one character long.
				do {
					achrX[intCharBufferIndexX] = chrX;
					intCharBufferIndexX = intCharBufferIndexX + 1;
					intCharPositionX = intCharPositionX + 1;
					if (intCharPositionX < intLengthX)
						chrX = strX[intCharPositionX];
					else
						break; 
        } while ((char.IsDigit(chrX) & char.IsDigit(achrX[0])));

				do {
					achrY[intCharBufferIndexY] = chrY;
					intCharBufferIndexY = intCharBufferIndexY + 1;
					intCharPositionY = intCharPositionY + 1;
					if (intCharPositionY < intLengthY)
						chrY = strY[intCharPositionY];
					else
						break; 
        } while ((char.IsDigit(chrY) & char.IsDigit(achrY[0])));


				string strCharBufferX = new string(achrX);
				string strCharBufferY = new string(achrY);

                int intResult = 0;
				if ((char.IsDigit(achrX[0]) & char.IsDigit(achrY[0]))) {
					// Digit runs compare by value, so a9 sorts before a10. A run too long for a
					// long makes Parse throw, and Compare does not catch it.
					long lngInt32A = long.Parse(strCharBufferX);
					long lngInt32B = long.Parse(strCharBufferY);
					intResult = lngInt32A.CompareTo(lngInt32B);
				}
				else {
					intResult = strCharBufferX.CompareTo(strCharBufferY);
				}

				if (intResult != 0)
					return intResult;

			}

			// All chunks tied up to the end of the shorter string, so the longer string sorts
			// later: a01 against a1 gives 3 - 2 = 1.
			return (intLengthX - intLengthY);
		}
	}
}
