/*
 * Passes a bound value whose text has the shape of a signed decimal number in the current UI
 * culture, or equals the culture's text for NaN. A failure returns the resource error message and
 * clears the static Result flag shared by all instances.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Class : StringToDoubleValidationRule
    /// </summary>
    public class StringToDoubleValidationRule : System.Windows.Controls.ValidationRule
    {

        /// <summary>
        /// エラー表示文字列
        /// </summary>
        private string _errorMessage = DPApplication.GetAppResource("strErrorInputNumber");
        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        /// <summary>
        /// Validate in this class only ever clears the flag. Setting it back to true is left to
        /// other code.
        /// </summary>
        private static bool _result = true;
        public static bool Result
        {
            get { return _result; }
            set { _result = value; }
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

            if (!isPosNum(checkString))
            {
                result = new ValidationResult(false, this.ErrorMessage);
                Result = false;
            }

            return result;
        }

        /// <summary>
        /// 正規表現で数値チェック
        /// </summary>
        /// <param name="numStr">チェック対象文字列</param>
        /// <returns>数値の場合true</returns>
        private bool isPosNum(string numStr)
        {
            // double.NaN.ToString() gives the NaN text of the current culture, so the input must
            // equal that exact string.
            if (numStr == double.NaN.ToString())         //对于比较项比较法，无公差数据设定的判断
            {
                return true;
            }

            // The currency decimal separator of CurrentUICulture is spliced into the pattern right
            // after a backslash, which makes it match literally.
            string NumberDecimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.CurrencyDecimalSeparator;
            string StrPattern = @"^([+|-]?\d*\";
            string EndPattern = @"?\d*)$";
            // With "." as the separator the pattern becomes ^([+|-]?\d*\.?\d*)$. Then "-3.5", "12"
            // and ".5" pass, and "1.2.3" and "1e5" fail. The empty string also passes, because
            // every part is optional.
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
