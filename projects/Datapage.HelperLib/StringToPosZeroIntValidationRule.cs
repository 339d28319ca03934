/*
 * Passes a bound value whose text contains only digits, with an optional leading plus sign.
 * Otherwise it fails with an error message read from the application resources when the rule is
 * created. The second Validate overload, which has no culture parameter, gives the same result for
 * calls from code.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Class : StringToPosZeroIntValidationRule
    /// </summary>
    public class StringToPosZeroIntValidationRule : ValidationRule
    {
        /// <summary>
        /// エラー表示文字列
        /// </summary>
        private string _errorMessage = DPApplication.GetAppResource("strErrorInputNumber");
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// ValidationRule メソッド定義
        /// </summary>
        /// <param name="value">入力値</param>
        /// <param name="cultureInfo">カルチャー情報</param>
        /// <returns>エラーの有無が格納されたValidationResult</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            //エラーチェック結果用の変数を準備
            ValidationResult result = new ValidationResult(true, null);

            string checkString = (value ?? string.Empty).ToString();

            if (checkString == null)
                checkString = string.Empty;

            if (!isPosZeroNum(checkString))   //非負の整数かどうか判断
            {
                result = new ValidationResult(false, this.ErrorMessage);
            }
            return result;
        }

        /// <summary>
        /// This overload is not an override, so bindings use the culture overload. This one exists
        /// for direct calls.
        /// </summary>
        public ValidationResult Validate(object value)
        {
            //エラーチェック結果用の変数を準備
            ValidationResult result = new ValidationResult(true, null);

            string checkString = (value ?? string.Empty).ToString();

            if (checkString == null)
                checkString = string.Empty;

            if (!isPosZeroNum(checkString))   //非負の整数かどうか判断
            {
                result = new ValidationResult(false, this.ErrorMessage);
            }
            return result;
        }

        private bool isPosZeroNum(string numStr)   //正则表达式判断输入的是非负数(正整数 + 0)
        {
            // \d* may match zero digits, so "", "+" and "0" all pass, along with "007" and "+12".
            // "-1" and "1.5" fail. In .NET, \d also matches decimal digits of other scripts.
            string pattern = @"^([+]?\d*)$";
            Regex rFormat = new Regex(pattern);

            if (rFormat.IsMatch(numStr))
            {
                return true;
            }
            return false;
        }
    }
}
