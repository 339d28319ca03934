/*
 * Validates text typed into WPF bindings and writes tabular data to CSV, with a few Win32 and
 * reflection helpers alongside. Each validation rule converts the bound value to a string, with
 * null becoming empty, tests it against a pattern, a range or an outside check, and on failure
 * returns a ValidationResult carrying a message loaded through DPApplication.GetAppResource. Three
 * rules also clear a static Result flag that Validate never sets back to true. The CSV writers
 * build rows in a StringBuilder, with each field quoted, inner quotes doubled and line breaks
 * dropped, and write the text as UTF-8. The Win32 helpers read the native processor architecture
 * and map the screen cursor position into an element's coordinates.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using DPPStrings;
using System.Reflection;
using System.Printing;
using ValidationResult = System.Windows.Controls.ValidationResult;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.ServiceModel;
using CoreviewConverter;
using System.Xml.Linq;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    #region Static class
    /// <summary>
    /// Accepts only strictly positive decimals written with the current UI culture's separator;
    /// ErrorMessage is settable so XAML can replace the resource text.
    /// </summary>
    public class StringToPosDoubleValidationRule : ValidationRule
    {
        private string _errorMessage = DPApplication.GetAppResource("strErrorInputNumber");

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Validate if the string is a number
            ValidationResult result = new ValidationResult(true, null);
            // A null value becomes the empty string, which then fails the pattern rather than
            // passing as "no input".
            string number = (value ?? string.Empty).ToString();
            if (number == null)
            {
                number = string.Empty;
            }
            if (!isPostiveNum(number))
            {
                result = new ValidationResult(false, ErrorMessage);
            }
            return result;
        }

        private bool isPostiveNum(string numStr)
        {
            // Uses the current UI culture's currency separator, not the cultureInfo passed to
            // Validate.
            string cultureStr = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;
            string part1 = @"^([1-9]\d*\";//小数点
            string part2 = @"?\d*|0\";//小数点
            string part3 = @"\d*[1-9]\d*)$";
            // The separator follows each part's trailing backslash, so with "." the pattern is
            // ^([1-9]\d*\.?\d*|0\.\d*[1-9]\d*)$. This accepts "3" and "12.5" through the first
            // branch and "0.05" through the second, and rejects "0", "0.0", "012" and the empty
            // string.
            string REG_EXP = part1 + cultureStr + part2 + cultureStr + part3;
            Regex reg = new Regex(REG_EXP);

            if (reg.IsMatch(numStr))
            {
                return true;
            }
            return false;
        }
    }
    #endregion

    #region Static class EmailAddrValidationRule
    /// <summary>
    /// Accepts email-shaped text; unlike the numeric rules its ErrorMessage has no setter, so the
    /// resource text is always used.
    /// </summary>
    public class EmailAddrValidationRule : ValidationRule
    {
        private string _errorMessage = DPApplication.GetAppResource("strErrorEmailAddr");

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, null);
            string email = (value ?? string.Empty).ToString();
            if (email == null)
            {
                email = string.Empty;
            }
            if (!IsEmail(email))
            {
                result = new ValidationResult(false, ErrorMessage);
            }
            return result;
        }

        /// <summary>
        /// Static, so callers can check an address without creating a rule.
        /// </summary>
        public static bool IsEmail(string inputEmail)
        {
            string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" + @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            Regex reg = new Regex(strRegex);
            if (reg.IsMatch(inputEmail))
            {
                return true;
            }
            return false;
        }
    }
    #endregion

    #region StringToNullableDoubleValidationRule
    public class StringToNullableDoubleValidationRule : ValidationRule
    {
        private string _errorMessage = DPApplication.GetAppResource("strErrorInputNumber");

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }
        /// <summary>
        /// Static, so every instance of this rule shares one flag; Validate only ever sets it to
        /// false, so it stays false after any failure until other code resets it.
        /// </summary>
        public static bool Result
        {
            get { return _result; }
            set { _result = value; }
        }

        private static bool _result = true;
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Validate if the string is a number
            ValidationResult result = new ValidationResult(true, null);
            string number = (value ?? string.Empty).ToString();
            // Empty input and the literal text "null" are accepted without checking, which lets
            // the bound value be cleared.
            if (!string.IsNullOrEmpty(number) && number != "null")
            {
                if (!isPosNum(number))
                {
                    result = new ValidationResult(false, ErrorMessage);
                    Result = false;
                }
            }
            return result;
        }

        private bool isPosNum(string numStr)
        {
            // Every part is optional, with at most one "." regardless of culture and an optional
            // leading sign. So "-3.5", "+.5" and "42" pass, while "1,5" and "1e3" fail.
            string REG_EXP = @"^([+|-]?\d*\.?\d*)$";
            Regex reg = new Regex(REG_EXP);
            if (reg.IsMatch(numStr))
            {
                return true;
            }
            return false;
        }
    }
    #endregion

    #region StringToThicknessValidationRule
    /// <summary>
    /// The accepted format is decided entirely by DPApplication.isThicknessValue; this rule only
    /// wraps its answer and records failures in the shared static Result.
    /// </summary>
    public class StringToThicknessValidationRule : ValidationRule
    {
        private string _errorMessage = DPApplication.GetAppResource("strErrorInputNumber");

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }
        public static bool Result
        {
            get { return _result; }
            set { _result = value; }
        }
        private static bool _result = true;

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            // Validate if the string is a number
            ValidationResult result = new ValidationResult(true, null);
            string number = (value ?? string.Empty).ToString();
            if (number == null)
            {
                number = string.Empty;
            }
            if (!DPApplication.isThicknessValue(number))
            {
                result = new ValidationResult(false, ErrorMessage);
                Result = false;
            }
            return result;
        }
    }
    #endregion

    #region OutOfTolValidationRule
    /// <summary>
    /// Rejects parsed numbers outside [Minimum, Maximum], while text that does not parse as a
    /// number is left valid for other rules to judge.
    /// </summary>
    public class OutOfTolValidationRule : ValidationRule
    {
        private string _errorMessage;
        /// <summary>
        /// Both bounds default to -1, so until they are set every parsed value except -1 fails; for
        /// example "0" fails because 0 &gt; -1.
        /// </summary>
        private double _minimum = -1d;
        private double _maximum = -1d;
        private DataGridCellInfo _cell = default(DataGridCellInfo);

        public DataGridCellInfo Cell
        {
            get { return _cell; }
            set { _cell = value; }
        }
        public double Minimum
        {
            get { return _minimum; }
            set { _minimum = value; }
        }
        public double Maximum
        {
            get { return _maximum; }
            set { _maximum = value; }
        }
        /// <summary>
        /// ErrorMessage has no default and stays null unless assigned, so a failure then carries a
        /// null message.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, null);
            string number = (value ?? string.Empty).ToString();
            // The literal "null" counts as valid, matching the empty-value convention of the
            // nullable-double rule.
            if (number == "null")
            {
                return result;
            }
            double parsedValue;
            // Uses the cultureInfo passed to Validate with NumberStyles.Any, so group separators,
            // currency symbols and exponents are accepted; for example "1,000" under an English
            // culture parses to 1000 before the range test.
            if (double.TryParse(number, System.Globalization.NumberStyles.Any, cultureInfo, out parsedValue))
            {
                if (parsedValue < Minimum || parsedValue > Maximum)
                {
                    result = new ValidationResult(false, ErrorMessage);
                }
            }
            return result;
        }
    }
    #endregion

    #region TimeValidationRule
    /// <summary>
    /// Checks an integer against an inclusive range, 0 to 59 by default, such as the minutes or
    /// seconds of a time.
    /// </summary>
    public class TimeValidationRule : ValidationRule
    {
        private int _minValue;
        private int _maxValue = 59;
        private string _errorMessage = DPApplication.GetAppResource("strErrorMaxNumberMessage");

        public string ErrorMessage
        {
            // Min and max are passed as format arguments 0 and 1, padded with spaces, into the
            // resource text.
            get { return string.Format(_errorMessage, " " + MinValue.ToString() + " ", " " + MaxValue.ToString()); }
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            int time;
            // The value is cast directly, so it must be a string or null. Null, empty or
            // non-integer text fails TryParse and returns the same range message; for example "7"
            // passes, while "60" and "abc" fail.
            if (int.TryParse((string)value, out time))
            {
                if (time < _minValue || time > _maxValue)
                {
                    return new ValidationResult(false, ErrorMessage);
                }
                return new ValidationResult(true, null);
            }
            return new ValidationResult(false, ErrorMessage);
        }

        public int MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }
        public int MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }
    }
    #endregion

    #region TimeFormatValidationRule
    /// <summary>
    /// Requires 24-hour "HH:mm" text; failures also clear the shared static Result flag.
    /// </summary>
    public class TimeFormatValidationRule : ValidationRule
    {
        private string _errorMessage = DPApplication.GetAppResource("strErrTimeFormat");

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }
        public static bool Result
        {
            get { return _result; }
            set { _result = value; }
        }
        private static bool _result = true;

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            ValidationResult result = new ValidationResult(true, null);
            string time = (value ?? string.Empty).ToString();
            if (time == null)
            {
                time = string.Empty;
            }
            if (!IsTimeFormat(time))
            {
                result = new ValidationResult(false, ErrorMessage);
                Result = false;
            }
            return result;
        }

        public static bool IsTimeFormat(string input)
        {
            // The hour must have two digits, 00 to 23, and the minute two digits, 00 to 59. So
            // "09:30" and "23:59" pass, while "9:30", "24:00" and "12:60" fail.
            string strRegex = @"^(0\d{1}|1\d{1}|2[0-3]):([0-5]\d{1})$";
            Regex reg = new Regex(strRegex);
            return reg.IsMatch(input);
        }
    }
    #endregion

}

namespace OS
{
    public class Windows
    {
        #region EnvironmentUtils
        /// <summary>
        /// Fields follow the Win32 SYSTEM_INFO order, so the struct can be filled by
        /// GetNativeSystemInfo through ref.
        /// </summary>
        public struct SYSTEM_INFO
        {
            public ushort wProcessorArchitecture;
            public ushort wReserved;
            public uint dwPageSize;
            public IntPtr lpMinimumApplicationAddress;
            public IntPtr lpMaximumApplicationAddress;
            public UIntPtr dwActiveProcessorMask;
            public uint dwNumberOfProcessors;
            public uint dwProcessorType;
            public uint dwAllocationGranularity;
            public ushort wProcessorLevel;
            public ushort wProcessorRevision;
        }
        public enum Platform
        {
            X86,
            X64,
            Unknown
        }
        public const ushort PROCESSOR_ARCHITECTURE_INTEL = 0;
        public const ushort PROCESSOR_ARCHITECTURE_IA64 = 6;
        public const ushort PROCESSOR_ARCHITECTURE_AMD64 = 9;
        public const ushort PROCESSOR_ARCHITECTURE_UNKNOWN = 0xFFFF;

        [DllImport("kernel32.dll")]
        public static extern void GetNativeSystemInfo(ref SYSTEM_INFO lpSystemInfo);

        /// <summary>
        /// GetNativeSystemInfo reports the machine's architecture even when called from a 32-bit
        /// process under WOW64, so a 32-bit build on 64-bit Windows still gets X64.
        /// </summary>
        public static Platform GetPlatform()
        {
            SYSTEM_INFO si = new SYSTEM_INFO();
            GetNativeSystemInfo(ref si);

            switch (si.wProcessorArchitecture)
            { 
                case PROCESSOR_ARCHITECTURE_INTEL:
                    return Platform.X86;
    
                case PROCESSOR_ARCHITECTURE_AMD64:
                    return Platform.X64;

                // IA64 and any other architecture code fall through to Unknown.
                default:
                    return Platform.Unknown;
            }
        }
        #endregion
    }
}
#region MouseUtilities
namespace OS
{
    public class MouseUtilities
    {
        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(ref Win32Point pt);
        [DllImport("user32.dll")]
        private static extern bool ScreenToClient(IntPtr hwnd, ref Win32Point pt);

        [StructLayout(LayoutKind.Sequential)]
        struct Win32Point
        {
            public Int32 X;
            public Int32 Y;
        };

        /// <summary>
        /// GetCursorPos yields screen pixels, and PointFromScreen turns them into relativeTo's
        /// device-independent coordinates. relativeTo must be connected to a PresentationSource,
        /// such as an element in a shown window, or PointFromScreen throws.
        /// </summary>
        public static System.Windows.Point GetMousePosition(Visual relativeTo)
        {
            Win32Point mouse = new Win32Point();
            GetCursorPos(ref mouse);
            return relativeTo.PointFromScreen(new System.Windows.Point(mouse.X, mouse.Y));
        }
    }
}
#endregion

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    #region InvokeMemberHelper
    /// <summary>
    /// Wraps Type.InvokeMember so callers can read, write or call members chosen by name at run
    /// time; i_obj must not be null, and names are matched exactly.
    /// </summary>
    public class InvokeHelper
    {
        public static bool HasProperty(object i_obj, string i_sPropertyName)
        {
            // A type that declares several properties of this name, such as overloaded indexers,
            // makes GetProperty throw rather than return false.
            PropertyInfo info = i_obj.GetType().GetProperty(i_sPropertyName);
            return info != null;
        }

        public static void SetProperty(object i_obj, string i_sPropertyName, object i_Value)
        {
            object[] args = new object[1];
            args[0] = i_Value;
            i_obj.GetType().InvokeMember(i_sPropertyName, BindingFlags.SetProperty, null, i_obj, args);
        }

        /// <summary>
        /// The extra parameters are index arguments, so indexed properties can be read; an ordinary
        /// property takes none.
        /// </summary>
        public static object GetProperty(object i_obj, string i_sPropertyName, params object[] i_Parameters)
        {
            return i_obj.GetType().InvokeMember(i_sPropertyName, BindingFlags.GetProperty, null, i_obj, i_Parameters);
        }

        /// <summary>
        /// The runtime picks the overload whose parameters fit the supplied arguments and throws if
        /// none or several fit.
        /// </summary>
        public static object CallMethod(object i_obj, string i_sMethodName, params object[] i_Parameters)
        {
            return i_obj.GetType().InvokeMember(i_sMethodName, BindingFlags.InvokeMethod, null, i_obj, i_Parameters);
        }
    }
    #endregion

    #region ExcelCSVHelper
    public static class ExcelCSVHelper
    {
        /// <summary>
        /// Each inner list becomes one CSV line, and rows may differ in length; the shared csvList
        /// is cleared per row so fields do not carry over.
        /// </summary>
        public static void SaveCSVFile(string file, List<List<string>> sourceList)
        {
            StringBuilder strBuilder = new StringBuilder();

            List<string> csvList = new List<string>();

            foreach (List<string> rowList in sourceList)
            {
                csvList.Clear();
                foreach (string s in rowList)
                {
                    csvList.Add(FormatField(s));
                }
                strBuilder.AppendLine(string.Join(",", csvList.ToArray()));
            }

            SaveCSVFile(file, strBuilder);
        }

        /// <summary>
        /// Dimension 0 gives the rows and dimension 1 the columns. For example, a one-row array
        /// holding a"b, null and 7 becomes the line "a""b",,"7".
        /// </summary>
        public static void SaveCSVFile(string file, object[,] outputValues)
        {
            StringBuilder strBuilder = new StringBuilder();

            List<string> csvList = new List<string>();

            for (int i = 0; i < outputValues.GetLength(0); i++)
            {
                csvList.Clear();
                for (int j = 0; j < outputValues.GetLength(1); j++)
                {
                    csvList.Add(FormatField(outputValues[i, j]));
                }
                strBuilder.AppendLine(string.Join(",", csvList.ToArray()));
            }

            SaveCSVFile(file, strBuilder);
        }
        public static void SaveCSVFile(string file, StringBuilder strBuilder)
        {
            // The old file is deleted first because FileMode.OpenOrCreate does not truncate;
            // without it a shorter export would leave the old file's trailing bytes behind.
            if (System.IO.File.Exists(file))
            {
                System.IO.File.Delete(file);
            }

            // Encoding.UTF8 makes StreamWriter begin the file with a UTF-8 byte order mark.
            StreamWriter sw = new StreamWriter(new FileStream(file, FileMode.OpenOrCreate), Encoding.UTF8);
            sw.Write(strBuilder.ToString());
            sw.Close();
        }

        private static string FormatField(object data)
        {
            // Null gives an empty, unquoted field, so it differs from an empty string, which
            // becomes "".
            if (data == null)
            {
                return String.Empty;
            }

            // Carriage returns and line feeds are removed rather than quoted, so each source row
            // stays on exactly one CSV line.
            return String.Format("\"{0}\"", data.ToString().Replace("\"", "\"\"").Replace("\n", "").Replace("\r", ""));
        }
    }
    #endregion

    #region CellFormatInfo
    public class CellFormatInfo
    {
        public int SheetIndex { get; set; }
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public int ColorIndex { get; set; }
    }
    #endregion
    
    #region ExportDataGrid
    public static class ExportDataGrid
    {
        /// <summary>
        /// Asks for a target file, then writes an optional header row and one line per bound item,
        /// deriving each cell from its column's binding rather than from the rendered cells.
        /// </summary>
        public static void Export(DataGrid datagrid)
        {
            // With no ItemsSource the user gets a warning and no dialog is shown.
            if (datagrid.ItemsSource == null)
            {
                MessageBox.Show("NO data to export!", "Warning");
                return;
            }

            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.DefaultExt = "csv";
                dlg.Filter = "CSV Files(*.csv)|*.csv";
                dlg.AddExtension = true;
                dlg.OverwritePrompt = true;
                dlg.CheckPathExists = true;

                // ShowDialog returns null or false on cancel, so nothing is written then.
                if (dlg.ShowDialog() == true)
                {
                    StringBuilder strBuilder = new StringBuilder();
                    List<string> csvList = new List<string>();
                    // Create the header row if required
                    if (datagrid.HeadersVisibility == DataGridHeadersVisibility.Column ||
                        datagrid.HeadersVisibility == DataGridHeadersVisibility.All)
                    {
                        foreach (DataGridColumn column in datagrid.Columns)
                        {
                            // Header.ToString() is used, so a non-text header exports its type
                            // name or ToString text, and a null header throws into the catch
                            // below.
                            csvList.Add(FormatField(column.Header.ToString()));
                        }
                        strBuilder.AppendLine(string.Join(",", csvList.ToArray()));
                    }
                    
                    // Export the content of the DataGrid
                    foreach (object item in datagrid.ItemsSource)
                    {
                        csvList.Clear();
                        foreach (DataGridColumn column in datagrid.Columns)
                        {
                            string bindingPath = "";
                            string bindingValue = "";
                            object propertyValue = null;
                            Binding binding = null;
                            if (column is DataGridBoundColumn)
                            {
                                binding = (column as DataGridBoundColumn).Binding as Binding;
                            }
                            else if (column is DataGridTemplateColumn) // If template column try to find binding path as well
                            {
                                // LoadContent creates a fresh copy of the template, and only its
                                // root element is inspected. The binding is taken from the element
                                // type's static TextProperty field when present, as on a TextBlock
                                // or TextBox, so other template shapes export an empty cell.
                                FrameworkElement elem = (column as DataGridTemplateColumn).CellTemplate.LoadContent() as FrameworkElement;
                                FieldInfo field = elem.GetType().GetField("TextProperty");
                                if (field != null && (field.GetValue(null) != null) && elem.GetBindingExpression((DependencyProperty)(field.GetValue(null))) != null)
                                {
                                    binding = elem.GetBindingExpression((DependencyProperty)(field.GetValue(null))).ParentBinding;
                                }
                            }
                            if (binding != null)
                            {
                                // Binding path set then get the property value
                                if (!string.IsNullOrEmpty(binding.Path.Path))
                                {
                                    // The binding path is looked up as one property name on the
                                    // item, so dotted or indexed paths such as "Address.City" find
                                    // no property and leave the cell empty.
                                    PropertyInfo property = item.GetType().GetProperty(binding.Path.Path);
                                    if (property != null)
                                    {
                                        object value = property.GetValue(item, null);
                                        propertyValue = value;
                                        bindingValue = value != null ? value.ToString() : string.Empty;
                                    }
                                }
                                // Converter assigned try to convert
                                if (binding.Converter != null)
                                {
                                    // With no property value the converter receives the whole
                                    // item. Otherwise it receives the original property value.
                                    if (string.IsNullOrEmpty(bindingValue))
                                    {
                                        // An empty value, whether from no path, no such property,
                                        // or a null or empty property value, sends the whole item
                                        // to the converter. For example, a path "Status" whose
                                        // value is 2 sends 2, while a null Status sends the item
                                        // itself.
                                        bindingValue = binding.Converter.Convert(item, typeof(string), binding.ConverterParameter, binding.ConverterCulture).ToString();
                                    }
                                    else
                                    {
                                        bindingValue = binding.Converter.Convert(propertyValue, typeof(string), binding.ConverterParameter, binding.ConverterCulture).ToString();
                                    }
                                }
                            }
                            csvList.Add(FormatField(bindingValue));
                        }

                        //Write to the csv file
                        strBuilder.AppendLine(string.Join(",", csvList.ToArray()));
                    }

                    // SaveFileDialog.OpenFile opens the chosen file in create mode, truncating any
                    // existing content, so no separate delete is needed as in ExcelCSVHelper.
                    StreamWriter sw = new StreamWriter(dlg.OpenFile(), Encoding.UTF8);
                    sw.Write(strBuilder.ToString());
                    sw.Close();
                    MessageBox.Show("Export successfully!", "Prompt");
                }
            }
            catch(Exception ex)
            {
                // Any failure, such as a converter returning null before ToString, is passed to
                // ExceptionHandler.ThrowException instead of escaping to the caller.
                ExceptionHandler.ThrowException(ex);
            }
        }

        /// <summary>
        /// Unlike ExcelCSVHelper.FormatField, this has no null case, and an empty string still
        /// becomes the quoted field "".
        /// </summary>
        private static string FormatField(string data)
        {
            // Doubles quotes, drops line breaks and wraps the value in quotes.
            return string.Format("\"{0}\"", data.Replace("\"", "\"\"").Replace("\n", "").Replace("\r", ""));
        }
    }
    #endregion
}
