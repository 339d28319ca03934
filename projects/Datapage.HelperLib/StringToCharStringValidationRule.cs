/*
 * Passes a bound value only when its text consists of one or more ASCII letters. On failure it
 * returns an error message loaded from the application resources when the rule is created. A
 * second Validate overload without a culture parameter repeats the same check for calls made from
 * code.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    /// <summary>
    /// Class : StringToCharStringValidationRule
    /// </summary>
    public class StringToCharStringValidationRule : ValidationRule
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

            // A null value has become the empty string by this point, and the letter pattern
            // rejects it.
            if (!isPosZeroNum(checkString))
            {
                result = new ValidationResult(false, this.ErrorMessage);
            }

            return result;
        }

        /// <summary>
        /// This overload is not an override, so WPF bindings always call the culture overload. This
        /// one serves direct calls and gives the same result.
        /// </summary>
        public ValidationResult Validate(object value)
        {
            //エラーチェック結果用の変数を準備
            ValidationResult result = new ValidationResult(true, null);

            string checkString = (value ?? string.Empty).ToString();

            if (checkString == null)
                checkString = string.Empty;

            if (!isPosZeroNum(checkString))
            {
                result = new ValidationResult(false, this.ErrorMessage);
            }

            return result;
        }

        private bool isPosZeroNum(string numStr)   //正则表达式判断输入的是否只有英文字母
        {
            // Both anchors make the whole text count: "Abc" passes, while "Ab1", "a b" and ""
            // fail. Accented letters outside a–z and A–Z also fail.
            string pattern = @"^(([a-z]|[A-Z])+)$";
            Regex rFormat = new Regex(pattern);

            if (rFormat.IsMatch(numStr))
            {
                return true;
            }
            return false;
        }
    }
}
