/*
 * Turns database commands into readable text for debugging and logging. WriteParams and
 * WriteParamsAsString list each parameter after the command text, handling strings and longs,
 * string arrays, and object arrays that wrap a byte array. WriteSQL substitutes parameter values
 * into the SQL text itself, so the statement reads as a single string. None of these methods
 * modify the command.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;

namespace SPF.Utilities
{
    public class SQLUtilities
    {
        public static string ConvertData(string pstrName)
        {
            return pstrName;
        }

        public static void WriteParams(System.Data.IDbCommand value)
        {
            System.Diagnostics.Debug.WriteLine(value.CommandText);
            foreach (System.Data.IDbDataParameter Parameter in value.Parameters)
            {
                // Strings and longs print directly and a string[] shows only its first element.
                // Any other Value must be an object[] whose first item is a byte[], otherwise the
                // casts throw; a null Value throws at GetType.
                if (Parameter.Value is string || Parameter.Value is long)
                {
                    System.Diagnostics.Debug.WriteLine(Parameter.ParameterName + " " + Conversions.ToString(Parameter.Value));
                }
                else if (Operators.CompareString(Parameter.Value.GetType().Name, "String[]", false) == 0)
                {
                    System.Diagnostics.Debug.WriteLine(Parameter.ParameterName + " " + ((string[])(Parameter.Value))[0]);
                }
                else
                {
                    byte[] values = (byte[])((object[])Parameter.Value)[0];
                    string s = Parameter.ParameterName + " ";
                    unchecked
                    {
                        // Bytes are joined as decimal numbers with no separator, so {1, 23} and
                        // {12, 3} both print as "123".
                        foreach (byte valueInner in values)
                        {
                            s = s + Conversions.ToString(valueInner);
                        }

                    }

                    System.Diagnostics.Debug.WriteLine(s);
                }
            }
        }

        public static string WriteParamsAsString(System.Data.IDbCommand value)
        {
            string results = value.CommandText;
            foreach (System.Data.IDbDataParameter Parameter in value.Parameters)
            {
                if (Parameter.Value is string || Parameter.Value is long)
                {
                    // Parameters are appended tab-separated on one line, whereas WriteParams
                    // writes one line per parameter.
                    results = results + "\t" + Parameter.ParameterName + " " + Conversions.ToString(Parameter.Value);
                }
                else if (Operators.CompareString(Parameter.Value.GetType().Name, "String[]", false) == 0)
                {
                    results = results + "\t" + Parameter.ParameterName + " " + ((string[])(Parameter.Value))[0];
                }
                else
                {
                    // This branch appends only the byte digits after the tab, without the
                    // parameter name.
                    byte[] values = (byte[])((object[])Parameter.Value)[0];
                    results += "\t";
                    unchecked
                    {
                        foreach (byte valueInner in values)
                        {
                            results = results + Conversions.ToString(valueInner);
                        }

                    }
                }
            }

            return results;
        }

        public static string WriteSQL(System.Data.IDbCommand value)
        {
            // An index of -1 turns off picking a single element out of array values.
            return WriteSQL(value, -1);
        }
        /// <summary>
        /// Example: "SELECT * FROM t WHERE a = :p1" with p1 = "x" becomes "SELECT * FROM t WHERE a
        /// = 'x' ", trailing space included.
        /// </summary>
        public static string WriteSQL(System.Data.IDbCommand value, int pintParamArrayIndexOfInterest)
        {
            string[] SplitArray;
            // The trailing space lets a parameter at the very end of the text still match the
            // name-plus-delimiter search.
            string strSQL = value.CommandText + " ";
            foreach (System.Data.IDbDataParameter dp in value.Parameters)
            {
                string ParamName = dp.ParameterName;
                // Names given without a prefix are treated as colon style, so "p1" is searched as
                // ":p1".
                if (!(dp.ParameterName.StartsWith("@") || dp.ParameterName.StartsWith(":")))
                    ParamName = ":" + ParamName;
                // Matching the name together with a following delimiter keeps ":p1" from also
                // replacing the start of ":p10".
                SplitArray = new string[] { ",", ")", " ", "\n", "\r" };
                //take each of the different deiliminators so that we can find out the end of the param part.
                foreach (string strDeiliminator in SplitArray)
                {
                    if (strSQL.Contains(ParamName + strDeiliminator))
                    {
                        // DBNull becomes an empty quoted literal, so ":p1," turns into "'',".
                        if (dp.Value.GetType() == typeof(System.DBNull))
                            strSQL = strSQL.Replace(ParamName + strDeiliminator, "''" + strDeiliminator);
                        else if (dp.Value is object[] && pintParamArrayIndexOfInterest > -1)
                        {
                            // With an index of interest, only that element of the array value is
                            // quoted in; an index past the array's end throws.
                            string strValue = null;
                            if (((object[])dp.Value)[pintParamArrayIndexOfInterest] != null) strValue = ((object[])dp.Value)[pintParamArrayIndexOfInterest].ToString();
                            strSQL = strSQL.Replace(ParamName + strDeiliminator, "'" + strValue + "'" + strDeiliminator);
                        }
                        else if (dp.Value is object[] && ((object[])dp.Value).Length == 1)
                        {
                            string strValue = null;
                            if (((object[])dp.Value)[0] != null) strValue = ((object[])dp.Value)[0].ToString();
                            strSQL = strSQL.Replace(ParamName + strDeiliminator, "'" + strValue + "'" + strDeiliminator);
                        }
                        else if (dp.Value is object[])
                        {
                            // Multi-element arrays keep the parameter name and append the items
                            // unquoted in parentheses, so ":ids" holding {1, 2} before ")" becomes
                            // ":ids(1,2))".
                            string strCSV = "";
                            bool blnFirstRec = true;

                            for (int i = 0, loopTo = (((object[])dp.Value).Length - 1); i <= loopTo; i++)
                            {
                                if (blnFirstRec == false)
                                {
                                    strCSV = strCSV + ",";
                                }
                                else
                                {
                                    blnFirstRec = false;
                                }

                                if (((object[])dp.Value)[i] != null) strCSV = strCSV + ((object[])dp.Value)[i].ToString();
                            }

                            strSQL = strSQL.Replace(ParamName + strDeiliminator, ParamName + "(" + strCSV + ")" + strDeiliminator);
                        }
                        else
                            strSQL = strSQL.Replace(ParamName + strDeiliminator, "'" + Conversions.ToString(dp.Value) + "'" + strDeiliminator);
                        // Stops trying further delimiters once no occurrence of the name remains;
                        // the array-list branch keeps the name, so it tries every delimiter.
                        if (strSQL.IndexOf(ParamName) == -1)
                            break;
                    }
                }
            }

            return strSQL;
        }
    }
}
