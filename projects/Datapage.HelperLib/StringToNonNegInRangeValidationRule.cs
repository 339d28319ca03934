/*
 * Passes a bound value whose text is an unsigned decimal number lying within Min and Max
 * inclusive, 8 to 26 by default. Validate first writes its verdict into the static Result flag and
 * then builds the ValidationResult from that flag. The flag is therefore shared by every instance
 * and holds the outcome of the most recent call. The error message is built from a resource format
 * string with Min and Max inserted.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class StringToNonNegInRangeValidationRule : ValidationRule
    {
        /// <summary>
        /// The format string is read once, when the rule is created. ErrorMessage fills its
        /// placeholders each time it is read.
        /// </summary>
        private string _errorMaxFontSizeMessage = DPApplication.GetAppResource("strErrorMaxNumberMessage");
                
        private int max = 26;
        public int Max
        {
            get { return this.max; }
            set { this.max = value; }
        }

        private int min = 8;
        public int Min
        {
            get { return this.min; }
            set { this.min = value; }
        }

        public string ErrorMessage
        {
            // Fills placeholder 0 with Min and placeholder 1 with Max, padded with spaces. With
            // the defaults the arguments are " 8 " and " 26".
            get { return string.Format(_errorMaxFontSizeMessage, " " + this.min.ToString() + " ", " " + this.max.ToString()); }
        }

        private static bool _result = true;
        public static bool Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            //エラーチェック結果用の変数を準備
            ValidationResult result = new ValidationResult(true, null);

            string checkString = (value ?? string.Empty).ToString();

            if (checkString == null)
                checkString = string.Empty;

            // The pattern check runs first, so text with a minus sign fails before any parsing.
            if (!isPosNum(checkString))
            {
                Result = false;
            }
            else
            {
                double trialOut;
                // The pattern allows empty text or a lone "+", which fails to parse here and so
                // fails validation. Example with the defaults: "12" passes, while "7.5" and "30"
                // fail the bounds.
                if (double.TryParse(checkString, NumberStyles.Any, CultureInfo.CurrentUICulture, out trialOut))
                {
                    if (trialOut > this.max || trialOut < this.min)
                        Result = false;
                    else
                        Result = true;
                }
                else
                {
                    Result = false;
                }
            }

            // The result comes from the static flag set just above, so it reflects this call.
            if (!Result)
            {
                result = new ValidationResult(false, this.ErrorMessage);
            }

            return result;
        }

        private bool isPosNum(string numStr)   //正则表达式判断输入的是非负数
        {
            string NumberDecimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;
            string StrPattern = @"^([+]?\d*\";
            string EndPattern = @"?\d*)$";
            string pattern = StrPattern + NumberDecimalSeparator + EndPattern;
            Regex rFormat = new Regex(pattern);

            if (rFormat.IsMatch(numStr))
            {
                return true;
            }
            return false;
        }
    }

}
